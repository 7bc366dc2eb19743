// Replacement of the DotNetMagic UI library (no registry serves it): the wizard's page collection,
// which places each page in the wizard control's page area.
using System.Collections.ObjectModel;
using System.Windows.Forms;
using Crownwood.DotNetMagic.Controls;

namespace Crownwood.DotNetMagic.Common
{
    public class WizardPageCollection : Collection<WizardPage>
    {
        readonly Control pageArea;

        public WizardPageCollection(Control pageArea)
        {
            this.pageArea = pageArea;
        }

        public void AddRange(WizardPage[] pages)
        {
            foreach (WizardPage page in pages)
                Add(page);
        }

        protected override void InsertItem(int index, WizardPage page)
        {
            page.Dock = DockStyle.Fill;
            page.Visible = false;
            pageArea.Controls.Add(page);
            base.InsertItem(index, page);
        }

        protected override void ClearItems()
        {
            foreach (WizardPage page in this)
                pageArea.Controls.Remove(page);
            base.ClearItems();
        }
    }
}
