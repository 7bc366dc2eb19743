// Plain stand-in of the host program's objects (the host is not rebuilt): kernel, navigator,
// structures, navigator objects, user management and the SCL import tools.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Xml;
using DRAVEVIO.PCM.Data;
using DRAVEVIO.PCM.Data.EnumTypes;
using DRAVEVIO.PCM.PCMInterfaces;

namespace DRAVEVIO.PCM
{
    public class PCMKernel : IPCMKernel
    {
        public readonly Dictionary<string, object> Tools = new Dictionary<string, object>();
        public readonly PCMNavigator Navigator = new PCMNavigator();

        public string PCMDataLocation { get; set; }
        public bool DebugModeEnabled { get; set; }

        IPCMNavigator IPCMKernel.Navigator
        {
            get { return Navigator; }
        }

        public object GetToolDescriptorInstance(string name)
        {
            object tool;
            Tools.TryGetValue(name, out tool);
            return tool;
        }
    }

    public class PCMNavigator : IPCMNavigator
    {
        public readonly List<PCMNavigatorStructure> Structures = new List<PCMNavigatorStructure>();
        readonly PCMOutputWindow outputWindow = new PCMOutputWindow();

        public DataStructureType ActiveStructure { get; set; }

        public PCMOutputWindow OutputWindow
        {
            get { return outputWindow; }
        }

        public IPCMNavigatorStructure[] GetStructures()
        {
            return Structures.ToArray();
        }

        public IPCMNavigatorStructure GetStructure(DataStructureType structureType)
        {
            return Structures.Find(s => s.StructureType == structureType);
        }
    }

    public class PCMNavigatorStructure : IPCMNavigatorStructure
    {
        public readonly List<IPCMNavigatorStructureObject> Objects = new List<IPCMNavigatorStructureObject>();

        public PCMNavigatorStructure(DataStructureType structureType)
        {
            StructureType = structureType;
        }

        public DataStructureType StructureType { get; private set; }

        public IPCMNavigatorStructureObject GetObject(DataStructureObject dso)
        {
            return Objects.Find(o => o.Dso == dso);
        }

        public IPCMNavigatorStructureObject GetObject(Guid guid)
        {
            return Objects.Find(o => o.GuidValue == guid);
        }
    }

    public class PCMNavigatorStructureObject : IPCMNavigatorStructureObject
    {
        public PCMNavigatorStructureObject(IPCMKernel kernel, DataStructureType structureType, DataStructureObject dso, string caption, PCMObjectType objectType)
        {
            Kernel = kernel;
            StructureType = structureType;
            Dso = dso;
            Caption = caption;
            PCMObjectType = objectType;
            GuidValue = Guid.NewGuid();
        }

        public IPCMKernel Kernel { get; private set; }
        public DataStructureObject Dso { get; private set; }
        public string Caption { get; private set; }
        public Guid GuidValue { get; private set; }
        public DataStructureType StructureType { get; private set; }
        public PCMObjectType PCMObjectType { get; private set; }

        public IPCMNavigatorStructureObject GetParent()
        {
            return Kernel.Navigator.GetStructure(StructureType).GetObject(Dso.Parent);
        }
    }

    public class PCMUserManagement : IPCMUserManagement
    {
        public CultureInfo Culture = CultureInfo.CurrentUICulture;
        public bool IEC = true;

        public CultureInfo GetCurrentCulture()
        {
            return Culture;
        }

        public bool UseIEC()
        {
            return IEC;
        }
    }

    // "SCLImport" for the engineering structure and "SCLHandler" for the project structure: both
    // set the object's SCLIedType from the type of the SCL file's first IED.
    public class SCLImportTool : ISCLImport, IPCMSCLHandler
    {
        public void Import(string fileName, string iedName, IPCMNavigatorStructureObject nso)
        {
            ImportSCL(nso, fileName);
        }

        public void ImportSCL(IPCMNavigatorStructureObject nso, string fileName)
        {
            XmlDocument document = new XmlDocument();
            document.Load(fileName);
            XmlElement ied = (XmlElement)document.GetElementsByTagName("IED")[0];
            nso.Dso.SetPropertyValue("SCLIedType", ied.GetAttribute("type"));
        }
    }
}
