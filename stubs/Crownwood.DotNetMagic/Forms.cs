// Replacement of the DotNetMagic UI library (no registry serves it): a dialog filled by a wizard
// control, closed by its Finish and Cancel buttons.
using System.Windows.Forms;
using Crownwood.DotNetMagic.Controls;

namespace Crownwood.DotNetMagic.Forms
{
    public class WizardDialog : Form
    {
        protected WizardControl wizardControl = new WizardControl();

        public WizardDialog()
        {
            // The pages are laid out for a 5x13 font; Mono's default font would scale them up.
            AutoScale = false;
            wizardControl.FinishClick += delegate { Close(); };
            wizardControl.CancelClick += delegate { Close(); };
            Controls.Add(wizardControl);
        }
    }
}
