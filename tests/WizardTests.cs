/*
 * Drives the example host's wizard with real WinForms clicks and checks page order, button states,
 * generated output, test communication results, the help file path and the header picture. Show
 * builds a Host from string arguments, starts it and shows its form. Find, Click, GoOnline and
 * Walk then look up controls by Name anywhere in that form, so they depend on the wizard's control
 * names. Tests close the form in finally blocks so a failed assertion leaves nothing open, and
 * GatewayTests reuses these helpers.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Crownwood.DotNetMagic.Controls;
using DRAVEVIO.FI.ConfigurationWizardAvanti.Example;
using DRAVEVIO.PCM;
using Xunit;

namespace DRAVEVIO.FI.ConfigurationWizardAvanti.Tests
{
    public class WizardTests
    {
        /// <summary>
        /// The help and picture tests put files in the folder of the assembly that holds Host, then
        /// delete them.
        /// </summary>
        static readonly string PackagePath = Path.GetDirectoryName(typeof(Host).Assembly.Location);

        [Fact]
        public void HostJoinsWizardPagesInOrderUnderTheIedTitle()
        {
            Host host = new Host();
            // With no arguments, Start gives these five pages in this order, and the title is the
            // default relay type followed by "Configuration Wizard".
            string[] pages = host.Start().Select(p => p.Name).ToArray();
            Assert.Equal(new[] { "OnlineOfflinePage", "CommunicationPage", "GenerateConfPage", "TestCommunicationPage", "FinishPage" }, pages);
            Assert.Equal("REF 610 Configuration Wizard", host.Control.Title);
        }

        [Fact]
        public void OfflineSkipsTestCommunicationBothWays()
        {
            Host host = Show();
            try
            {
                Assert.Equal(Status.No, host.Control.EnableBackButton);
                // Two Nexts reach the generate page, and Finish is still hidden there.
                Assert.Equal(new[] { "CommunicationPage", "GenerateConfPage" }, Walk(host, "NextButton", 2));
                Assert.Equal(Status.No, host.Control.ShowFinishButton);
                // Offline, the next Next skips TestCommunicationPage and shows FinishPage, where
                // Finish appears. Going back skips TestCommunicationPage the same way.
                Assert.Equal(new[] { "FinishPage" }, Walk(host, "NextButton", 1));
                Assert.Equal(Status.Yes, host.Control.ShowFinishButton);
                Assert.Equal(new[] { "GenerateConfPage", "CommunicationPage", "OnlineOfflinePage" }, Walk(host, "BackButton", 3));
                Assert.Equal(Status.No, host.Control.EnableBackButton);
                Assert.Equal(Status.No, host.Control.ShowFinishButton);
            }
            finally
            {
                host.Wizard.Close();
            }
        }

        [Fact]
        public void OnlineVisitsTestCommunicationBothWays()
        {
            Host host = Show();
            try
            {
                GoOnline(host);
                Assert.Equal(new[] { "CommunicationPage", "GenerateConfPage", "TestCommunicationPage" }, Walk(host, "NextButton", 3));
                // Runs the test communication before leaving the page.
                // TestCommunicationIdentifiesTheRelay shows that this enables Next for the default
                // relay.
                Click(host, "testCommButton");
                Assert.Equal(new[] { "FinishPage" }, Walk(host, "NextButton", 1));
                Assert.Equal(new[] { "TestCommunicationPage", "GenerateConfPage", "CommunicationPage", "OnlineOfflinePage" }, Walk(host, "BackButton", 4));
            }
            finally
            {
                host.Wizard.Close();
            }
        }

        [Fact]
        public void GenerateRunsOnlyTheWizardImportVerbs()
        {
            // With "SPA" as the first argument, the generate button reads Generate instead of
            // Import or Scan.
            Host host = Show("SPA");
            TextWriter console = Console.Out;
            StringWriter output = new StringWriter();
            try
            {
                Walk(host, "NextButton", 2);
                Assert.Equal("Generate", Find<Button>(host, "GenerateButton").Text);
                // Next is disabled first, so the later check shows that generating enables it
                // again.
                host.Control.EnableNextButton = Status.No;
                // Console output is captured because the stub output pane writes each line to the
                // console. A single line means only one verb ran.
                Console.SetOut(output);
                Click(host, "GenerateButton");
                Assert.Equal("WizardImport generated the configuration of IED (REF 610)" + Environment.NewLine, output.ToString());
                Assert.Equal(Status.Yes, host.Control.EnableNextButton);
            }
            finally
            {
                // The console is restored in finally so later tests write to the real output
                // again.
                Console.SetOut(console);
                host.Wizard.Close();
            }
        }

        [Fact]
        public void GeneratePageOffersImportOfflineAndScanOnlineForIec61850()
        {
            // Both hosts start with the default arguments and differ only in GoOnline.
            Host offline = Show(), online = Show();
            try
            {
                Walk(offline, "NextButton", 2);
                Assert.Equal("Import", Find<Button>(offline, "GenerateButton").Text);
                GoOnline(online);
                Walk(online, "NextButton", 2);
                Assert.Equal("Scan", Find<Button>(online, "GenerateButton").Text);
            }
            finally
            {
                offline.Wizard.Close();
                online.Wizard.Close();
            }
        }

        [Fact]
        public void TestCommunicationIdentifiesTheRelay()
        {
            Host host = ShowTestCommunication();
            try
            {
                Click(host, "testCommButton");
                Assert.Equal("Scan complete, communication established: REF 610 B", Find<Label>(host, "TestResultLabel").Text);
                Assert.Equal(Status.Yes, host.Control.EnableNextButton);
            }
            finally
            {
                host.Wizard.Close();
            }
        }

        [Fact]
        public void TestCommunicationRejectsOtherTypesAndMissingAnswers()
        {
            // The fifth argument is what the relay reports. For a reported type "X" the label
            // reads "Scan complete, communication established: X B" and Next stays disabled, while
            // an empty value gives "Communication error.".
            Host other = ShowTestCommunication("IEC61850", "127.0.0.1", "REF 610", "engineering", "REX 521");
            Host silent = ShowTestCommunication("IEC61850", "127.0.0.1", "REF 610", "engineering", "");
            try
            {
                Click(other, "testCommButton");
                Assert.Equal("Scan complete, communication established: REX 521 B", Find<Label>(other, "TestResultLabel").Text);
                Assert.Equal(Status.No, other.Control.EnableNextButton);
                Click(silent, "testCommButton");
                Assert.Equal("Communication error.", Find<Label>(silent, "TestResultLabel").Text);
                Assert.Equal(Status.No, silent.Control.EnableNextButton);
            }
            finally
            {
                other.Wizard.Close();
                silent.Wizard.Close();
            }
        }

        [Fact]
        public void HelpFileFollowsLanguageAndStandardWithEnglishIecFallback()
        {
            string help = Path.Combine(PackagePath, "Help");
            // Help files live under Help/<language>/<standard>/. Only the German file is created.
            string german = Path.Combine(help, "de", "IEC", "IED Configuration Wizard RE_ 610 series.chm");
            Directory.CreateDirectory(Path.GetDirectoryName(german));
            File.WriteAllText(german, "");
            try
            {
                Assert.Equal(german, HelpOfModePage("de-DE"));
                // fr-FR has no folder, so the host falls back to the English IEC path even though
                // that file does not exist.
                Assert.Equal(Path.Combine(help, "EN", "IEC", "IED Configuration Wizard RE_ 610 series.chm"), HelpOfModePage("fr-FR"));
            }
            finally
            {
                // Deletes the whole Help folder, including the German file and its folders.
                Directory.Delete(help, true);
            }
        }

        [Fact]
        public void PictureIsTheRelayImageElseTheLogo()
        {
            // An 8×8 red JPEG named after the relay type is saved beside the assembly.
            string image = Path.Combine(PackagePath, "REU 610.jpg");
            using (Bitmap red = new Bitmap(8, 8))
            {
                using (Graphics graphics = Graphics.FromImage(red))
                    graphics.Clear(Color.Red);
                red.Save(image, ImageFormat.Jpeg);
            }
            try
            {
                Host relay = new Host("IEC61850", "127.0.0.1", "REU 610");
                relay.Start();
                // GetPixel(32, 16) would throw on the 8×8 file itself, so the picture must be a
                // larger image built from it. JPEG compression shifts the red a little, hence the
                // range check instead of an exact colour.
                Color pixel = ((Bitmap)relay.Control.Picture).GetPixel(32, 16);
                Assert.True(pixel.R > 200 && pixel.G < 60, pixel.ToString());
                Host other = new Host("IEC61850", "127.0.0.1", "REX 521");
                other.Start();
                // No file exists for this type, so the picture is the fallback logo, which is
                // white at this point.
                Assert.Equal(Color.White.ToArgb(), ((Bitmap)other.Control.Picture).GetPixel(32, 16).ToArgb());
            }
            finally
            {
                File.Delete(image);
            }
        }

        /// <summary>
        /// The culture is set and IEC is turned off on the UMS tool before Start. The return value
        /// is the help file that the first page sets on the wizard control.
        /// </summary>
        static string HelpOfModePage(string culture)
        {
            Host host = new Host();
            PCMUserManagement ums = (PCMUserManagement)host.Kernel.Tools["UMS"];
            ums.Culture = new CultureInfo(culture);
            ums.IEC = false;
            host.Start();
            Assert.Equal("ConfigurationMode.htm", host.Control.Help.GetHelpKeyword(host.WizardControl));
            return host.Control.Help.HelpNamespace;
        }

        internal static Host Show(params string[] args)
        {
            // With no arguments, the Host uses its defaults.
            Host host = new Host(args);
            host.Start();
            host.Wizard.Show();
            return host;
        }

        static Host ShowTestCommunication(params string[] args)
        {
            Host host = Show(args);
            GoOnline(host);
            Walk(host, "NextButton", 3);
            return host;
        }

        internal static T Find<T>(Host host, string name) where T : Control
        {
            // Searching all children finds controls nested in pages and panels. Indexing [0]
            // throws if no control has that name, and the first match wins if several do.
            return (T)host.Wizard.Controls.Find(name, true)[0];
        }

        internal static void Click(Host host, string name)
        {
            // Button.PerformClick raises Click only when the button can be selected, that is
            // visible and enabled, which is why Show displays the form first.
            Find<Button>(host, name).PerformClick();
        }

        internal static void GoOnline(Host host)
        {
            Find<RadioButton>(host, "OnlineRadioButton").PerformClick();
        }

        // Clicks a button of the wizard control, and gives the page shown after each click.
        internal static string[] Walk(Host host, string button, int clicks)
        {
            List<string> pages = new List<string>();
            for (int i = 0; i < clicks; i++)
            {
                Click(host, button);
                // This reads the page after the click. If a handler cancels the move, the same
                // page name repeats.
                pages.Add(host.WizardControl.WizardPages[host.WizardControl.SelectedIndex].Name);
            }
            return pages.ToArray();
        }
    }
}
