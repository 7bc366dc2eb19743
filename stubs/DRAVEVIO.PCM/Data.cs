// Plain stand-in of the host program's data objects (the host is not rebuilt): named properties,
// the structures an object belongs to, and its parent.
using System.Collections.Generic;
using DRAVEVIO.PCM.Data.EnumTypes;

namespace DRAVEVIO.PCM.Data.EnumTypes
{
    public enum DataStructureType { Engineering, Proj }

    public enum DataStructureObjectType { StationNode, Gateway, IED }
}

namespace DRAVEVIO.PCM.Data
{
    public class DataStructureObject
    {
        readonly Dictionary<string, object> properties = new Dictionary<string, object>();

        public DataStructureObject(DataStructureObjectType objectType, DataStructureObject parent, params DataStructureType[] structureTypes)
        {
            DataStructureObjectType = objectType;
            Parent = parent;
            DataStructureTypeCollection = new List<DataStructureType>(structureTypes);
        }

        public DataStructureObjectType DataStructureObjectType { get; private set; }
        public List<DataStructureType> DataStructureTypeCollection { get; private set; }
        public DataStructureObject Parent { get; private set; }

        public bool HasProperty(string name)
        {
            return properties.ContainsKey(name);
        }

        public object GetPropertyValue(string name)
        {
            return properties[name];
        }

        public void SetPropertyValue(string name, object value)
        {
            properties[name] = value;
        }

        // The nearest ancestor that belongs to the given structure.
        public DataStructureObject GetParent(DataStructureType structureType)
        {
            DataStructureObject parent = Parent;
            while (parent != null && !parent.DataStructureTypeCollection.Contains(structureType))
                parent = parent.Parent;
            return parent;
        }
    }
}
