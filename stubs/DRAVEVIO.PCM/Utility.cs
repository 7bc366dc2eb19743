// Plain stand-in of the host program's exceptions and log (the host is not rebuilt): each reports
// its text to the console.
using System;
using DRAVEVIO.PCM.Utility.Logging;

namespace DRAVEVIO.PCM.Utility.Logging
{
    public enum Category { Failure, Debug }
}

namespace DRAVEVIO.PCM.Utility.Exceptions
{
    public class PCMToolException : Exception
    {
        public PCMToolException(Exception inner) : base(inner.Message, inner)
        {
            Console.WriteLine(Category.Failure + ": " + Message);
        }

        public PCMToolException(string text) : this(text, Category.Failure)
        {
        }

        public PCMToolException(string text, Category category) : base(text)
        {
            Console.WriteLine(category + ": " + text);
        }
    }

    public class PCMToolMessage
    {
        public PCMToolMessage(string text, Category category)
        {
            Console.WriteLine(category + ": " + text);
        }
    }
}
