// Plain stand-in of the host program's wizard control (the host is not rebuilt): it hands each
// member on to a WizardControl, and shows the help the plug-in sets on F1.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Crownwood.DotNetMagic.Controls;
using DRAVEVIO.PCM.PCMInterfaces;

namespace DRAVEVIO.PCM.PCMConfigurationWizard
{
    public class PCMConfigurationWizardControl : IPCMConfigurationWizardControl
    {
        public readonly HelpProvider Help = new HelpProvider();
        readonly WizardControl wizardControl;

        public PCMConfigurationWizardControl(WizardControl wizardControl)
        {
            this.wizardControl = wizardControl;
        }

        public event CancelEventHandler NextClick
        {
            add { wizardControl.NextClick += value; }
            remove { wizardControl.NextClick -= value; }
        }

        public event CancelEventHandler BackClick
        {
            add { wizardControl.BackClick += value; }
            remove { wizardControl.BackClick -= value; }
        }

        public event EventHandler FinishClick
        {
            add { wizardControl.FinishClick += value; }
            remove { wizardControl.FinishClick -= value; }
        }

        public Status ShowFinishButton
        {
            get { return wizardControl.ShowFinishButton; }
            set { wizardControl.ShowFinishButton = value; }
        }

        public Status ShowBackButton
        {
            get { return wizardControl.ShowBackButton; }
            set { wizardControl.ShowBackButton = value; }
        }

        public Status EnableBackButton
        {
            get { return wizardControl.EnableBackButton; }
            set { wizardControl.EnableBackButton = value; }
        }

        public Status ShowNextButton
        {
            get { return wizardControl.ShowNextButton; }
            set { wizardControl.ShowNextButton = value; }
        }

        public Status EnableNextButton
        {
            get { return wizardControl.EnableNextButton; }
            set { wizardControl.EnableNextButton = value; }
        }

        public string Title
        {
            get { return wizardControl.Title; }
            set { wizardControl.Title = value; }
        }

        public Image Picture
        {
            get { return wizardControl.Picture; }
            set { wizardControl.Picture = value; }
        }

        public void SetWizardControlHelp(string helpFile, HelpNavigator helpNavigator, string helpKeyword)
        {
            Help.HelpNamespace = helpFile;
            Help.SetHelpNavigator(wizardControl, helpNavigator);
            Help.SetHelpKeyword(wizardControl, helpKeyword);
        }

        public void UnsetWizardControlHelp()
        {
            Help.HelpNamespace = null;
            Help.SetShowHelp(wizardControl, false);
        }
    }
}
