// The one short example that does the host's part: it builds the host's objects from the
// stand-in, joins the wizard to them and runs the wizard in a window.
// Arguments, each with a default: protocol (IEC61850), gateway IP (127.0.0.1), IED type
// (REF 610), structure (engineering or project), the relay's answers to F (REF 610) and to
// 000V228 (B). An empty argument leaves that property out.
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Crownwood.DotNetMagic.Controls;
using DRAVEVIO.PCM;
using DRAVEVIO.PCM.Data;
using DRAVEVIO.PCM.Data.EnumTypes;
using DRAVEVIO.PCM.PCMConfigurationWizard;
using DRAVEVIO.PCM.PCMInterfaces;

namespace DRAVEVIO.FI.ConfigurationWizardAvanti.Example
{
    public class Host
    {
        public readonly PCMKernel Kernel = new PCMKernel();
        public readonly DataStructureObject Relay;
        public readonly ConfigurationWizardAvanti Wizard = new ConfigurationWizardAvanti();
        public readonly WizardControl WizardControl;
        public readonly PCMConfigurationWizardControl Control;
        readonly IPCMNavigatorStructureObject nso;

        public Host(params string[] args)
        {
            string[] values = { "IEC61850", "127.0.0.1", "REF 610", "engineering", "REF 610", "B" };
            Array.Copy(args, values, Math.Min(args.Length, values.Length));

            DataStructureObject station = new DataStructureObject(DataStructureObjectType.StationNode, null, DataStructureType.Engineering, DataStructureType.Proj);
            DataStructureObject gateway = new DataStructureObject(DataStructureObjectType.Gateway, station, DataStructureType.Engineering);
            Relay = new DataStructureObject(DataStructureObjectType.IED, gateway, DataStructureType.Engineering, DataStructureType.Proj);
            Set(gateway, "IP", values[1]);
            Set(Relay, "ProtocolName", values[0]);
            Set(Relay, "IEDType", values[2]);
            Set(Relay, "F", values[4]);
            Set(Relay, "000V228", values[5]);

            PCMObjectType relayType = new PCMObjectType();
            relayType.Verbs.Add(new PCMVerb("WizardImport", o => Kernel.Navigator.OutputWindow.AddPane().OutputText("WizardImport generated the configuration of " + o.Caption + " (" + o.Dso.GetPropertyValue("IEDType") + ")")));
            relayType.Verbs.Add(new PCMVerb("Properties", o => Kernel.Navigator.OutputWindow.AddPane().OutputText("Properties of " + o.Caption)));

            foreach (DataStructureType structureType in new[] { DataStructureType.Engineering, DataStructureType.Proj })
            {
                PCMNavigatorStructure structure = new PCMNavigatorStructure(structureType);
                foreach (DataStructureObject dso in new[] { station, gateway, Relay })
                    if (dso.DataStructureTypeCollection.Contains(structureType))
                        structure.Objects.Add(new PCMNavigatorStructureObject(Kernel, structureType, dso, dso.DataStructureObjectType.ToString(), dso == Relay ? relayType : new PCMObjectType()));
                Kernel.Navigator.Structures.Add(structure);
            }
            Kernel.Navigator.ActiveStructure = values[3] == "project" ? DataStructureType.Proj : DataStructureType.Engineering;
            nso = Kernel.Navigator.GetStructure(Kernel.Navigator.ActiveStructure).GetObject(Relay);

            Kernel.PCMDataLocation = Path.Combine(Path.GetTempPath(), "PCMData");
            Kernel.Tools["SCLImport"] = new SCLImportTool();
            Kernel.Tools["SCLHandler"] = new SCLImportTool();
            Kernel.Tools["UMS"] = new PCMUserManagement();

            WizardControl = Wizard.Controls.OfType<WizardControl>().First();
            Control = new PCMConfigurationWizardControl(WizardControl);
            Control.Picture = new Bitmap(64, 32);
        }

        // An empty argument leaves the property out.
        static void Set(DataStructureObject dso, string name, string value)
        {
            if (value != "")
                dso.SetPropertyValue(name, value);
        }

        // Joins the wizard as the host does; the wizard opens on its first page.
        public WizardPage[] Start()
        {
            Wizard.SetWizardControl(Control);
            Wizard.SetTargetObject(nso);
            return Wizard.GetWizardPages();
        }

        [STAThread]
        static void Main(string[] args)
        {
            Host host = new Host(args);
            host.Start();
            Application.Run(host.Wizard);
        }
    }
}
