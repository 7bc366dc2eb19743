using System.Linq;
using System.Windows.Forms;
using DRAVEVIO.FI.ConfigurationWizardAvanti.Example;
using Xunit;

namespace DRAVEVIO.FI.ConfigurationWizardAvanti.Tests
{
    public class WizardTests
    {
        [Fact]
        public void HostJoinsWizardPagesInOrderUnderTheIedTitle()
        {
            Host host = new Host();
            string[] pages = host.Start().Select(p => p.Name).ToArray();
            Assert.Equal(new[] { "OnlineOfflinePage", "CommunicationPage", "GenerateConfPage", "TestCommunicationPage", "FinishPage" }, pages);
            Assert.Equal("REF 610 Configuration Wizard", host.Control.Title);
        }
    }
}
