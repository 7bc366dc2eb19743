// Plain stand-in of the host program's interfaces (the host is not rebuilt): only the members that
// the plug-in and the example call.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using Crownwood.DotNetMagic.Controls;
using DRAVEVIO.PCM.Data;
using DRAVEVIO.PCM.Data.EnumTypes;

namespace DRAVEVIO.PCM.PCMInterfaces
{
    public interface IPCMConfigurationWizard
    {
        void SetTargetObject(IPCMNavigatorStructureObject nso);
        WizardPage[] GetWizardPages();
        void SetWizardControl(IPCMConfigurationWizardControl wizardControl);
    }

    public interface IPCMConfigurationWizardControl
    {
        event CancelEventHandler NextClick;
        event CancelEventHandler BackClick;
        event EventHandler FinishClick;
        Status ShowFinishButton { get; set; }
        Status ShowBackButton { get; set; }
        Status EnableBackButton { get; set; }
        Status ShowNextButton { get; set; }
        Status EnableNextButton { get; set; }
        string Title { get; set; }
        Image Picture { get; set; }
    }

    public interface IPCMNavigatorStructureObject
    {
        IPCMKernel Kernel { get; }
        DataStructureObject Dso { get; }
        string Caption { get; }
        Guid GuidValue { get; }
        DataStructureType StructureType { get; }
        PCMObjectType PCMObjectType { get; }
        IPCMNavigatorStructureObject GetParent();
    }

    public interface IPCMKernel
    {
        string PCMDataLocation { get; }
        IPCMNavigator Navigator { get; }
        bool DebugModeEnabled { get; }
        object GetToolDescriptorInstance(string name);
    }

    public interface IPCMNavigator
    {
        DataStructureType ActiveStructure { get; }
        PCMOutputWindow OutputWindow { get; }
        IPCMNavigatorStructure[] GetStructures();
        IPCMNavigatorStructure GetStructure(DataStructureType structureType);
    }

    public interface IPCMNavigatorStructure
    {
        DataStructureType StructureType { get; }
        IPCMNavigatorStructureObject GetObject(DataStructureObject dso);
        IPCMNavigatorStructureObject GetObject(Guid guid);
    }

    public interface ISCLImport
    {
        void Import(string fileName, string iedName, IPCMNavigatorStructureObject nso);
    }

    public interface IPCMSCLHandler
    {
        void ImportSCL(IPCMNavigatorStructureObject nso, string fileName);
    }

    public interface IPCMUserManagement
    {
        CultureInfo GetCurrentCulture();
    }

    public class PCMObjectType
    {
        public readonly PCMVerbCollection Verbs = new PCMVerbCollection();

        public PCMVerbCollection GetVerbs(IPCMNavigatorStructureObject nso)
        {
            return Verbs;
        }
    }

    public class PCMVerbCollection : List<PCMVerb>
    {
    }

    public class PCMVerb
    {
        readonly Action<IPCMNavigatorStructureObject> click;

        public PCMVerb(string text, Action<IPCMNavigatorStructureObject> click)
        {
            Text = text;
            this.click = click;
        }

        public string Text { get; private set; }

        public void PerformClick(IPCMNavigatorStructureObject nso)
        {
            click(nso);
        }
    }

    // The host's output window; here its panes write to the console.
    public class PCMOutputWindow
    {
        public PCMOutputPane AddPane()
        {
            return new PCMOutputPane();
        }
    }

    public class PCMOutputPane
    {
        public void OutputText(string text)
        {
            Console.WriteLine(text);
        }
    }
}

namespace DRAVEVIO.PCM.PCMInterfaces.Communication
{
    public enum ParameterJobStatus { PARAMETER_READ_OK, COMMUNICATION_ERROR }

    public enum ParameterJobControl { PARAMETER_FORCE_READ }

    public enum FileJobStatus { }

    public class PCMFileDescription
    {
    }

    public class PCMParameterDescription
    {
        public PCMParameterDescription(string name)
        {
            Name = name;
        }

        public string Name { get; private set; }
        public object Value { get; set; }
    }

    public delegate void PCMParameterJobReadyEvent(ParameterJobStatus status, PCMParameterDescription[] descriptions);

    public delegate void PCMParameterJobStatusEvent(ParameterJobStatus status, PCMParameterDescription[] descriptions, int count, int totalCount);
}
