/*
 * Runs the wizard's generate step against a real FTP server on the loopback address, then checks
 * the downloaded file and the relay object's IEDType. Each test builds its wizard with the
 * WizardTests helpers from the static using, goes online and walks to the generate page. It clicks
 * the generate button inside WhileAnswering, which closes or fills each modal dialog from a timer.
 * A Gateway must be running before that click, and its using block kills the server so that port
 * 21 is free for the next test.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using DRAVEVIO.FI.ConfigurationWizardAvanti.Example;
using Xunit;
using static DRAVEVIO.FI.ConfigurationWizardAvanti.Tests.WizardTests;

namespace DRAVEVIO.FI.ConfigurationWizardAvanti.Tests
{
    public class GatewayTests
    {
        /// <summary>
        /// This is where the tests look for the downloaded file. The third test deletes it first,
        /// so a copy left by an earlier test cannot satisfy its check.
        /// </summary>
        static readonly string Downloaded = Path.Combine(Path.GetTempPath(), "PCMData", "FIConPackImportedCID", "spazc40x.cid");

        [Fact]
        public void ScanDownloadsTheCidAndImportsItIntoTheEngineeringStructure()
        {
            // No dialog may open here, so the scan must log in with this account without asking.
            using (Gateway gateway = new Gateway("dravevio", "<password>", "REU 610"))
            {
                Host host = ShowScanPage();
                List<string> dialogs = WhileAnswering(() => Click(host, "GenerateButton"), form => form.Close());
                host.Wizard.Close();
                Assert.Empty(dialogs);
                Assert.Equal(File.ReadAllText(gateway.Cid), File.ReadAllText(Downloaded));
                Assert.Equal("REU 610", host.Relay.GetPropertyValue("IEDType"));
            }
        }

        [Fact]
        public void RefusedLoginAsksAgainUntilTheProjectStructureImports()
        {
            using (new Gateway("engineer", "secret", "RET 610"))
            {
                Host host = ShowScanPage("IEC61850", "127.0.0.1", "REF 610", "project");
                // With the SCLImport tool removed, the relay's type can only arrive by another
                // route, and the final assertion still expects the served type.
                host.Kernel.Tools.Remove("SCLImport");
                int logins = 0;
                List<string> dialogs = WhileAnswering(() => Click(host, "GenerateButton"), form =>
                {
                    if (form is PasswordDialog)
                    {
                        form.Controls["userNameTextBox"].Text = "engineer";
                        // The first login uses a wrong password and the second the right one. The
                        // expected captions are therefore a login, the error the refused login
                        // opens (closed in the else branch), then a second login.
                        form.Controls["passwordTextBox"].Text = ++logins == 1 ? "wrong" : "secret";
                        // Setting DialogResult on a modal form closes it with that result, just as
                        // pressing OK would.
                        form.DialogResult = DialogResult.OK;
                    }
                    else
                        form.Close();
                });
                host.Wizard.Close();
                Assert.Equal(new[] { "Gateway login", "Read configuration", "Gateway login" }, dialogs);
                Assert.Equal("RET 610", host.Relay.GetPropertyValue("IEDType"));
            }
        }

        [Fact]
        public void MissingOrUnreachableGatewayWarnsAndDownloadsNothing()
        {
            File.Delete(Downloaded);
            // No Gateway runs in this test, so both an empty address and the loopback address must
            // end in one warning and no downloaded file.
            foreach (string ip in new[] { "", "127.0.0.1" })
            {
                Host host = ShowScanPage("IEC61850", ip);
                List<string> dialogs = WhileAnswering(() => Click(host, "GenerateButton"), form => form.Close());
                host.Wizard.Close();
                Assert.Equal(new[] { "Read configuration" }, dialogs);
                Assert.False(File.Exists(Downloaded));
            }
        }

        [Fact]
        public void ImportStopsWithoutIedNameOrImportTool()
        {
            using (Gateway gateway = new Gateway("dravevio", "<password>", "REU 610"))
            {
                Host host = ShowScanPage();
                host.Kernel.Tools.Remove("SCLImport");
                List<string> dialogs = WhileAnswering(() => Click(host, "GenerateButton"), form => form.Close());
                // The second click runs with the import tool restored, but the served file now has
                // no IED element. Both runs show an Import dialog, and the relay keeps the type
                // the Host started with.
                File.WriteAllText(gateway.Cid, "<SCL><Header id=\"GW1\"/></SCL>");
                host.Kernel.Tools["SCLImport"] = new DRAVEVIO.PCM.SCLImportTool();
                dialogs.AddRange(WhileAnswering(() => Click(host, "GenerateButton"), form => form.Close()));
                host.Wizard.Close();
                Assert.Equal(new[] { "Import", "Import" }, dialogs);
                Assert.Equal("REF 610", host.Relay.GetPropertyValue("IEDType"));
            }
        }

        /// <summary>
        /// Opens the wizard with the given Host arguments, selects online and presses Next twice,
        /// which lands on the generate page.
        /// </summary>
        static Host ShowScanPage(params string[] args)
        {
            Host host = Show(args);
            GoOnline(host);
            Walk(host, "NextButton", 2);
            return host;
        }

        // Runs the action while a timer answers each dialog it opens, as a user would; gives the
        // dialogs' captions.
        static List<string> WhileAnswering(Action action, Action<Form> answer)
        {
            List<string> captions = new List<string>();
            // Disposing the timer stops its ticks before the captions are returned.
            using (System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer())
            {
                // Forms timer ticks run on the UI thread and arrive only while a message loop
                // runs, here the one a modal dialog starts inside action. Each dialog is therefore
                // answered after up to about 300 ms.
                timer.Interval = 300;
                timer.Tick += delegate
                {
                    // ToArray takes a snapshot first, because answer may close forms and change
                    // Application.OpenForms during the loop. Only modal, visible forms are picked,
                    // so the wizard form shown with Show is left alone.
                    foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.Modal && f.Visible).ToArray())
                    {
                        captions.Add(form.Text);
                        answer(form);
                    }
                };
                timer.Start();
                action();
            }
            return captions;
        }

        // pyftpdlib on 127.0.0.1, port 21, serving spazc40x.cid with one IED of the given type.
        sealed class Gateway : IDisposable
        {
            public readonly string Cid;
            readonly Process server;

            public Gateway(string user, string password, string iedType)
            {
                // CreateDirectory returns the existing folder if there is one, so all tests share
                // it and each Gateway overwrites the file.
                string folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "gateway")).FullName;
                Cid = Path.Combine(folder, "spazc40x.cid");
                // For iedType "X", the file holds one <IED name="GW1" type="X"/> inside an SCL
                // root in the SCL namespace.
                File.WriteAllText(Cid, "<SCL xmlns=\"http://www.iec.ch/61850/2003/SCL\"><IED name=\"GW1\" type=\"" + iedType + "\"/></SCL>");
                ProcessStartInfo start = new ProcessStartInfo("/usr/bin/python3", "-m pyftpdlib -i 127.0.0.1 -p 21 -u " + user + " -P " + password + " -d " + folder);
                start.UseShellExecute = false;
                // Standard error is redirected and drained asynchronously by an empty handler, so
                // the server's log cannot fill the pipe and stall it.
                start.RedirectStandardError = true;
                server = Process.Start(start);
                server.ErrorDataReceived += delegate { };
                server.BeginErrorReadLine();
                // Polls up to 100 times, 100 ms apart, so the constructor waits at most about 10 s
                // for the port to accept. If it never does, the constructor returns anyway.
                for (int i = 0; i < 100; i++)
                {
                    try
                    {
                        new TcpClient("127.0.0.1", 21).Close();
                        return;
                    }
                    catch (SocketException)
                    {
                        Thread.Sleep(100);
                    }
                }
            }

            public void Dispose()
            {
                // WaitForExit makes sure the server has ended before the next Gateway tries to
                // bind the same port.
                server.Kill();
                server.WaitForExit();
            }
        }
    }
}
