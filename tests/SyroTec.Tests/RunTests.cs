/*
 * Exercises the server admin window, the properties, upgrade and keybuild dialogs, the network
 * reader and the console upgrade against real services on the test machine. Each test installs
 * services from packages with Install, starts some through tools, then opens a form, selects a row
 * with Row and calls private handlers by reflection with Click or Call. Meanwhile Ui.Run answers
 * message boxes and runs step callbacks on a timer. Results are checked in the form's controls and
 * again through tools (registry parameters, service status) or the files in the install folder.
 * Console tests run SyroTec.exe through Run and check its exit code and output.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;
using Microsoft.Win32;
using SyroTec.Models;
using Xunit;

namespace SyroTec.Tests
{
    public class RunTests : MachineTest
    {
        /// <summary>
        /// Finds the list row whose text equals name and selects it; Single throws unless exactly
        /// one row matches, so names within a test must differ. The handlers the tests click
        /// afterwards work on this selection.
        /// </summary>
        static ListViewItem Row(frmMelrefenServerAdmin frm, string name)
        {
            ListViewItem row = Field<ListView>(frm, "lvServers").Items.Cast<ListViewItem>().Single(i => i.Text == name);
            row.Selected = true;
            return row;
        }

        /// <summary>
        /// Wraps Ui.Run with one step that waits for a visible form of type T; the step returns
        /// false while no such form is open or while step declines, so it is retried on the next
        /// timer tick.
        /// </summary>
        static Ui RunWith<T>(Action open, DialogResult answer, Func<T, bool> step) where T : Form
        {
            return Ui.Run(open, answer, () =>
            {
                T form = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible);
                return form != null && step(form);
            });
        }

        [Fact]
        public void ListShowsEachServerWithTheRunningOnesLiveVersion()
        {
            // Install sets the Melrefen port to the message port plus 20000, so port 1730 shows as
            // 21730 in the row; only Liste1 is started.
            Install("Liste1", "22047", 1730);
            Install("Liste2", "22046", 1731);
            Assert.True(tools.StartService("Liste1"));
            using (frmMelrefenServerAdmin frm = new frmMelrefenServerAdmin())
            {
                frm.Show();

                ListViewItem running = Row(frm, "liste1");
                // The first five columns are name, name, Melrefen port, message port and the
                // database folder Install created.
                Assert.Equal(new[] { "liste1", "liste1", "21730", "1730", Path.Combine(Root, "Liste1-db") }, running.SubItems.Cast<ListViewItem.ListViewSubItem>().Take(5).Select(s => s.Text));
                // The running service's version column holds 2.0.47 for the 22047 package, drawn
                // in green.
                Assert.Equal("2.0.47", running.SubItems[5].Text);
                Assert.Equal(Color.Green, running.SubItems[5].ForeColor);
                Assert.Equal("Kjører", running.SubItems[6].Text);
                Assert.Equal("V.2", running.SubItems[7].Text);
                Assert.Equal("Stoppet", Row(frm, "liste2").SubItems[6].Text);
                // Counts running services over all listed ones: one of the two installed here.
                Assert.Equal("Kjørende services: 1/2", Field<Label>(frm, "countlbl").Text);

                // After the click on column 3 the list runs in ascending message-port order (1730
                // before 1731); the assertion compares that order reversed.
                Call(frm, "lvServers_ColumnClick", frm, new ColumnClickEventArgs(3));
                Assert.Equal(new[] { "liste2", "liste1" }, Field<ListView>(frm, "lvServers").Items.Cast<ListViewItem>().Select(i => i.Text).Reverse());
            }
        }

        [Fact]
        public void StartFromTheToolbarAndStopFromTheMenu()
        {
            Install("Start1", "22047", 1735);
            using (frmMelrefenServerAdmin frm = new frmMelrefenServerAdmin())
            {
                frm.Show();
                Row(frm, "start1");
                Assert.True(Field<ToolStripButton>(frm, "btnSrvStart").Enabled);

                // Row is called again after each click instead of reusing the earlier item, so the
                // assertion reads whatever row now carries the name.
                Click(frm, "btnSrvStart_Click");
                Assert.Equal("Kjører", Row(frm, "start1").SubItems[6].Text);
                Assert.Equal("Kjører", tools.CheckServiceStatus("Start1"));
                Assert.True(Field<ToolStripButton>(frm, "btnSrvStopp").Enabled);

                Click(frm, "ctmbtnStopService_Click");
                Assert.Equal("Stoppet", Row(frm, "start1").SubItems[6].Text);
                Assert.Equal("Stoppet", tools.CheckServiceStatus("Start1"));
            }
        }

        [Fact]
        public void PropertiesSaveRestartsTheServiceOnItsNewPort()
        {
            Install("Egen1", "22047", 1740);
            Assert.True(tools.StartService("Egen1"));
            using (frmServiceEgenskaper frm = new frmServiceEgenskaper("Egen1"))
            {
                // ShowDialog blocks this thread, so the step runs from the timer tick inside the
                // modal loop: it checks the loaded values, enters 4 sessions and port 1741, then
                // queues the save.
                Ui ui = Ui.Run(() => frm.ShowDialog(), DialogResult.OK, () =>
                {
                    Assert.Equal("Kjører", Field<Label>(frm, "lblServiceStatus").Text);
                    Assert.Equal("2", Field<TextBox>(frm, "txtNumSessions").Text);
                    Field<TextBox>(frm, "txtNumSessions").Text = "4";
                    Field<TextBox>(frm, "txtMsgPort").Text = "1741";
                    // BeginInvoke queues the click, so the step returns and the save's message
                    // boxes open outside the tick handler.
                    frm.BeginInvoke(new Action(Field<Button>(frm, "btnLagre").PerformClick));
                    return true;
                });

                // Both message boxes are captured in the order they appeared and answered OK.
                Assert.Equal(new[] { "Lagrer og restarter service.", "Restart vellykket" }, ui.Messages);
            }
            // After the dialog closes, the registry parameters hold the new values, and the
            // service answers on port 1741 with version 22047.
            cServers saved = tools.GetServiceParam("Egen1");
            Assert.Equal(4, saved.Numsessions);
            Assert.Equal(1741, saved.MsgPort);
            Assert.Equal(22047, new cNetwork("localhost", 1741).GetServerVersion());
        }

        [Fact]
        public void UpgradeMovesAVersionOneServerToVersionTwo()
        {
            // A service version 1 server on the 11035 package; Setup then downloads the version 2
            // package for 22047 beside the program, which the upgrade dialog offers.
            string folder = Install("Opp1", "11035", 1750, 1);
            Assert.True(tools.StartService("Opp1"));
            Setup("22047");
            using (frmMelrefenServerAdmin frm = new frmMelrefenServerAdmin())
            {
                frm.Show();
                Row(frm, "opp1");

                // The menu handler opens frmUpgradeService; the step clicks its upgrade button,
                // and every confirmation is answered Yes.
                Ui ui = RunWith<frmUpgradeService>(() => Click(frm, "mnuOppdaterService_Click"), DialogResult.Yes, upgrade =>
                {
                    upgrade.BeginInvoke(new Action(Field<Button>(upgrade, "btDoUpgrade").PerformClick));
                    return true;
                });

                Assert.Equal("Service oppdatert OK", ui.Messages.Last());
                Assert.Equal("Kjører", Row(frm, "opp1").SubItems[6].Text);
            }
            // The upgrade keeps the install folder and the session count of 2, while ServerVersion
            // becomes V.2 and dbversion.txt holds 22047.
            cServers upgraded = tools.GetServiceParam("Opp1");
            Assert.Equal("V.2", upgraded.ServerVersion);
            Assert.Equal(folder, upgraded.Installdir);
            Assert.Equal(2, upgraded.Numsessions);
            Assert.Equal("22047", File.ReadAllText(Path.Combine(folder, "dbversion.txt")));
        }

        [Fact]
        public void UpgradeAnsweredNoChangesNothingAndAFailedOneKeepsItsLog()
        {
            Install("Opp2", "11035", 1751, 1);
            Setup("22047");
            // Setup left exactly one package beside the program, so the Single call further down
            // holds.
            List<InstallItem> packages = tools.GetAllLocalServiceSetups(Application.StartupPath);
            using (frmUpgradeService frm = new frmUpgradeService("Opp2", tools.getServicePath("Opp2"), Root, "0", Root, packages))
            {
                // Answering No to the confirmation leaves the service at V.1.
                Ui.Run(() => Click(frm, "btDoUpgrade_Click"), DialogResult.No);
                Assert.Equal("V.1", tools.GetServiceParam("Opp2").ServerVersion);

                // With the package zip deleted, the confirmed upgrade fails and reports into a log
                // window that stays open after the dialog is disposed.
                File.Delete(Path.Combine(packages.Single().LocalPath, "MelrefenService.zip"));
                Ui.Run(() => Click(frm, "btDoUpgrade_Click"), DialogResult.Yes);
            }
            frmLogg logg = Application.OpenForms.OfType<frmLogg>().Single();
            Assert.Equal("Det oppstod feil ved oppdatering av service!", Field<ListBox>(logg, "lbLogg").Items.Cast<string>().Last());
            // Closed here so the log window does not stay open into later tests.
            logg.Close();
        }

        [Fact]
        public void NetworkReadsAStringThatArrivesInPieces()
        {
            // Port 0 lets the system pick a free port, read back from LocalEndpoint.
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            using (cNetwork network = new cNetwork("127.0.0.1", ((IPEndPoint)listener.LocalEndpoint).Port))
            {
                Assert.True(network.Connect());
                using (TcpClient peer = listener.AcceptTcpClient())
                {
                    NetworkStream stream = peer.GetStream();
                    // A four-byte big-endian length of 10 followed by only 5 characters; the other
                    // 5 arrive 300 ms later, so ReadString must keep reading until all 10 bytes
                    // came.
                    stream.Write(new byte[] { 0, 0, 0, 10, (byte)'M', (byte)'e', (byte)'l', (byte)'r', (byte)'e' }, 0, 9);
                    Task later = Task.Delay(300).ContinueWith(t => stream.Write(Encoding.ASCII.GetBytes("fen20"), 0, 5));

                    Assert.Equal("Melrefen20", network.ReadString());
                    // Waits for the delayed write before the peer is disposed.
                    later.Wait();
                }
            }
            listener.Stop();
        }

        [Fact]
        public void KeybuildShowsTheServicesAnswer()
        {
            Install("Key1", "22047", 1760);
            Assert.True(tools.StartService("Key1"));
            // Opens a fresh admin window per call; the step reads the keybuild window's single
            // label and returns false while the text starts with "Starter", so it is retried until
            // the result shows, then closes the window.
            string Keybuild()
            {
                string answer = null;
                using (frmMelrefenServerAdmin frm = new frmMelrefenServerAdmin())
                {
                    frm.Show();
                    Row(frm, "key1");
                    RunWith<frmKeybuild>(() => Click(frm, "ctmbtnKeybuild_Click"), DialogResult.OK, keybuild =>
                    {
                        answer = keybuild.Controls.OfType<Label>().Single().Text;
                        if (answer.StartsWith("Starter"))
                            return false;
                        keybuild.BeginInvoke(new Action(keybuild.Close));
                        return true;
                    });
                }
                return answer;
            }

            Assert.Equal("Keybuild er utført OK", Keybuild());
            // Without its database folder the service's second keybuild reports failure.
            Directory.Delete(Path.Combine(Root, "Key1-db"));
            Assert.Equal("Feil ved keybuild", Keybuild());
        }

        [Fact]
        public void ConsoleUpgradeReplacesTheServersFilesAndStartsItAgain()
        {
            string folder = Install("Konsoll9", "22047", 1770);
            Assert.True(tools.StartService("Konsoll9"));
            // A marker file that survives only if the console upgrade leaves the install folder's
            // old content in place.
            File.WriteAllText(Path.Combine(folder, "gammel.txt"), "");

            // The -o and -nKonsoll9 arguments run the console upgrade of this one service.
            var (exit, output) = Run("-o", "-nKonsoll9");

            Assert.Equal(0, exit);
            Assert.Contains("** FERDIG **", output);
            Assert.False(File.Exists(Path.Combine(folder, "gammel.txt")));
            Assert.True(File.Exists(Path.Combine(folder, "MelrefenService.exe")));
            Assert.Equal("Kjører", tools.CheckServiceStatus("Konsoll9"));
        }

        [Fact]
        public void ConsoleUpgradeWithNoPackageForTheServersVersionLeavesItsFiles()
        {
            // No package has been downloaded beside the program here, so the output reports no
            // package for database version 0 and the service executable stays.
            string folder = Install("Konsoll8", "22047", 1769);

            var (exit, output) = Run("-o", "-nKonsoll8");

            Assert.Equal(0, exit);
            Assert.Contains("INFO: Fant ingen pakke for databaseversjon 0. Avbryter...", output);
            Assert.True(File.Exists(Path.Combine(folder, "MelrefenService.exe")));
        }

        [Fact]
        public void ConsoleUpgradeOfAllTakesTheGivenVersionAndSkipsServersWithoutInstalldir()
        {
            // Alle1 and Alle3 use package 22046 and Alle2 uses 22047; Alle3's Installversion is
            // then overwritten with V.1.
            string chosen = Install("Alle1", "22046", 1771);
            string other = Install("Alle2", "22047", 1772);
            string versionOne = Install("Alle3", "22046", 1773);
            using (RegistryKey key = tools.OpenParametersKey("Alle3", true))
                key.SetValue("Installversion", "V.1");
            foreach (string name in new[] { "Alle1", "Alle2", "Alle3" })
                Assert.True(tools.StartService(name));
            foreach (string folder in new[] { chosen, other, versionOne })
                File.WriteAllText(Path.Combine(folder, "gammel.txt"), "");

            // Only Alle1 loses its marker: Alle2 has a different version, and Alle3 keeps its
            // files while the Installdir message appears in the output.
            var (exit, output) = Run("-o", "-a2.0.46");

            Assert.Equal(0, exit);
            Assert.Contains("INFO: Tjenesten mangler Installdir. Avbryter...", output);
            Assert.False(File.Exists(Path.Combine(chosen, "gammel.txt")));
            Assert.True(File.Exists(Path.Combine(other, "gammel.txt")));
            Assert.True(File.Exists(Path.Combine(versionOne, "gammel.txt")));
            Assert.Equal("Kjører", tools.CheckServiceStatus("Alle1"));
        }

        [Fact]
        public void ButtonsAndCountFollowTheStatus()
        {
            using (frmMelrefenServerAdmin frm = new frmMelrefenServerAdmin())
            {
                frm.Show();
                ListView list = Field<ListView>(frm, "lvServers");
                // Four hand-made rows with the status in columns 0, 1 and 6; the label reads 2/3,
                // so the row with "Ukjent" is left out of the total.
                foreach (string status in new[] { "Kjører", "Kjører", "Stoppet", "Ukjent" })
                    list.Items.Add(new ListViewItem(new[] { status, status, "1", "2", "/db", "0.0.00", status, "V.2", "0" }));
                Call(frm, "updateCountLabel");
                Assert.Equal("Kjørende services: 2/3", Field<Label>(frm, "countlbl").Text);

                ToolStripButton start = Field<ToolStripButton>(frm, "btnSrvStart");
                ToolStripButton stop = Field<ToolStripButton>(frm, "btnSrvStopp");
                // Each tuple is a row index with the expected start and stop state: a running row
                // enables only stop, a stopped row only start, an unknown one neither.
                foreach (var (row, startEnabled, stopEnabled) in new[] { (0, false, true), (2, true, false), (3, false, false) })
                {
                    list.Items[row].Selected = true;
                    Assert.Equal((startEnabled, stopEnabled), (start.Enabled, stop.Enabled));
                }
            }
        }

        [Fact]
        public void UpgradeToVersionTwoIsAVersionUpgradeOnlyFromVersionOne()
        {
            // Tracked so Dispose deletes the registry key written below, though no service is
            // installed under this name.
            Track("Regel1");
            // Combo index 0 is the service version 1 package and index 1 the version 2 package.
            List<InstallItem> packages = new List<InstallItem> { new InstallItem { dbVersion = "11035", ServiceVersion = 1 }, new InstallItem { dbVersion = "22047", ServiceVersion = 2 } };
            // Writes Installversion straight into the service's registry parameters, builds the
            // dialog, picks the package index and calls the private check.
            bool IsVersionUpgrade(string installVersion, int package)
            {
                using (RegistryKey key = Registry.LocalMachine.CreateSubKey(@"SYSTEM\CurrentControlSet\Services\Regel1\Parameters"))
                    key.SetValue("Installversion", installVersion);
                using (frmUpgradeService frm = new frmUpgradeService("Regel1", Root, Root, "0", Root, packages))
                {
                    Field<ComboBox>(frm, "cbNewVersion").SelectedIndex = package;
                    return (bool)Call(frm, "isServiceVersionUpgrade");
                }
            }

            // Only a V.1 server with the version 2 package counts as a version upgrade.
            Assert.True(IsVersionUpgrade("V.1", 1));
            Assert.False(IsVersionUpgrade("V.2", 1));
            Assert.False(IsVersionUpgrade("V.1", 0));
            // With an empty package list, clicking upgrade shows a single message and does nothing
            // else.
            using (frmUpgradeService frm = new frmUpgradeService("Regel1", Root, Root, "0", Root, new List<InstallItem>()))
            {
                Ui ui = Ui.Run(() => Click(frm, "btDoUpgrade_Click"));
                Assert.Equal(new[] { "Finner ikke MelrefenService.zip. Avbryter." }, ui.Messages);
            }
        }
    }
}
