// Plain stand-in of the host program's communication layer (the host and the relay are not
// rebuilt): the relay answers each parameter from the target object's property of the same name,
// and the communication wizard gives one plain settings page.
using System.Windows.Forms;
using Crownwood.DotNetMagic.Controls;
using DRAVEVIO.PCM.PCMInterfaces;
using DRAVEVIO.PCM.PCMInterfaces.Communication;

namespace DRAVEVIO.PCM.Communication
{
    public class PCMCommunicationWrapper
    {
        IPCMNavigatorStructureObject nso;

        public int RetryCount { get; set; }
        public int RetryDelay { get; set; }
        public PCMParameterJobReadyEvent PCMParameterJobReadyEventHandler { get; set; }
        public PCMParameterJobStatusEvent PCMParameterJobStatusEventHandler { get; set; }

        public void BeginSession(IPCMNavigatorStructureObject nso, string address, string user, string password)
        {
            this.nso = nso;
        }

        public void EndSession()
        {
            nso = null;
        }

        // A parameter the relay lacks ends the job with COMMUNICATION_ERROR.
        public void StartParameterReadJob(PCMParameterDescription[] descriptions, ParameterJobControl jobControl)
        {
            for (int i = 0; i < descriptions.Length; i++)
            {
                if (!nso.Dso.HasProperty(descriptions[i].Name))
                {
                    PCMParameterJobStatusEventHandler(ParameterJobStatus.COMMUNICATION_ERROR, descriptions, i, descriptions.Length);
                    return;
                }
                descriptions[i].Value = nso.Dso.GetPropertyValue(descriptions[i].Name);
            }
            PCMParameterJobReadyEventHandler(ParameterJobStatus.PARAMETER_READ_OK, descriptions);
        }
    }

    public class CommunicationConfigWizard : IPCMConfigurationWizard
    {
        readonly WizardPage page = new WizardPage();
        readonly Label label = new Label();

        public CommunicationConfigWizard()
        {
            page.Name = "CommunicationPage";
            page.Title = "Communication";
            page.SubTitle = "The protocol the IED is reached with.";
            label.Dock = DockStyle.Fill;
            page.Controls.Add(label);
        }

        public void SetTargetObject(IPCMNavigatorStructureObject nso)
        {
            if (nso.Dso.HasProperty("ProtocolName"))
                label.Text = "Protocol: " + nso.Dso.GetPropertyValue("ProtocolName");
        }

        public WizardPage[] GetWizardPages()
        {
            return new WizardPage[] { page };
        }

        public void SetWizardControl(IPCMConfigurationWizardControl wizardControl)
        {
        }
    }
}
