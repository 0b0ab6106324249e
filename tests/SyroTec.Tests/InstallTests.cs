/*
 * Tests for installing, deleting and configuring Melrefen services through the
 * frmNyMelrefenService and frmMelrefenServerAdmin forms and through console parameters. Results
 * are checked by reading back the service key and its Parameters through tools. FillAndInstall
 * builds one step list: fill the form and queue the install click, then the caller's steps, then
 * queue Close. Every test that installs uses a service name and a message port that no other test
 * uses.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Windows.Forms;
using Microsoft.Win32;
using SyroTec.Models;
using Xunit;

namespace SyroTec.Tests
{
    public class InstallTests : MachineTest
    {
        /// <summary>
        /// Gives null when the Parameters key or the value is missing, so an assertion on it fails
        /// on null instead of throwing.
        /// </summary>
        static string Parameter(string service, string name)
        {
            using (RegistryKey key = tools.OpenParametersKey(service, false))
                return key?.GetValue(name)?.ToString();
        }

        static string ImagePath(string service)
        {
            using (RegistryKey key = tools.OpenServiceKey(service))
                return key?.GetValue("ImagePath")?.ToString();
        }

        /// <summary>
        /// The caller's steps sit between the install click and the final Close, so a test can deal
        /// with a window the install opens, such as a frmInfo, before the form closes.
        /// </summary>
        static Ui FillAndInstall(frmNyMelrefenService frm, string folder, string dbPath, string name, params Func<bool>[] then)
        {
            return Ui.Run(() => frm.ShowDialog(), DialogResult.OK, new Func<bool>[] { () =>
            {
                Field<TextBox>(frm, "txtInstallFolder").Text = folder;
                Field<TextBox>(frm, "txtDbPath").Text = dbPath;
                Field<TextBox>(frm, "txtDocPath").Text = Root;
                Field<TextBox>(frm, "txtServerName").Text = name;
                // The session count is filled only when its box is enabled; the 5 that NewServer
                // checks comes from here.
                if (Field<TextBox>(frm, "txtNumSessions").Enabled)
                    Field<TextBox>(frm, "txtNumSessions").Text = "5";
                // Queued with BeginInvoke, so the click runs on the dialog's message loop after
                // this step returns.
                frm.BeginInvoke(new Action(Field<Button>(frm, "btnInstallere").PerformClick));
                return true;
            } }.Concat(then).Concat(new Func<bool>[] { () =>
            {
                frm.BeginInvoke(new Action(frm.Close));
                return true;
            } }).ToArray());
        }

        [Fact]
        public void NewServerInstallsTheChosenPackage()
        {
            Setup("22047");
            string folder = Path.Combine(Root, "ny1");
            Track("NyServer1");
            // These ports are read back below: 21600 as TFServerPort and 1700 as
            // MessageServerPort.
            using (frmNyMelrefenService frm = new frmNyMelrefenService(21600, 1700, tools.GetAllLocalServiceSetups(Application.StartupPath)))
            {
                FillAndInstall(frm, folder, Folder("ny1-db"), "NyServer1");
            }

            Assert.True(File.Exists(Path.Combine(folder, "MelrefenService.exe")));
            Assert.Equal(folder + "/MelrefenService.exe NyServer1", ImagePath("NyServer1"));
            Assert.Equal("21600", Parameter("NyServer1", "TFServerPort"));
            Assert.Equal("1700", Parameter("NyServer1", "MessageServerPort"));
            Assert.Equal("V.2", Parameter("NyServer1", "Installversion"));
            Assert.Equal(folder, Parameter("NyServer1", "Installdir"));
            Assert.Equal("5", Parameter("NyServer1", "Numsessions"));
            // The listed name is expected in lower case, so NyServer1 is looked for as nyserver1.
            Assert.Contains(tools.ListInstalledServers(), s => s.Navn == "nyserver1" && s.MsgPort == 1700);
        }

        [Fact]
        public void NewServerWithAnEmptyOrRelativePathWarnsAndInstallsNothing()
        {
            Setup("22047");
            using (frmNyMelrefenService frm = new frmNyMelrefenService(21601, 1701, tools.GetAllLocalServiceSetups(Application.StartupPath)))
            {
                // relativ/Data is not rooted, so the test expects a warning, an emptied field, no
                // service and no install folder.
                Ui ui = FillAndInstall(frm, Path.Combine(Root, "ny2"), "relativ/Data", "NyServer2");

                Assert.Equal(new[] { "Du må fylle inn alle feltene før du kan gå videre, ugyldige felt blir fjernet" }, ui.Messages);
                Assert.Equal("", Field<TextBox>(frm, "txtDbPath").Text);
            }
            Assert.False(tools.ServiceExists("NyServer2"));
            Assert.False(Directory.Exists(Path.Combine(Root, "ny2")));
        }

        [Fact]
        public void NewServerWithNoVersionsAsksForADownload()
        {
            using (frmNyMelrefenService frm = new frmNyMelrefenService(21602, 1702, new List<InstallItem>()))
            {
                // The extra step returns false while no visible frmInfo is found, and closes the
                // first one that appears.
                Ui ui = FillAndInstall(frm, Path.Combine(Root, "ny3"), Folder("ny3-db"), "NyServer3", () =>
                {
                    frmInfo info = Application.OpenForms.OfType<frmInfo>().FirstOrDefault(f => f.Visible);
                    info?.BeginInvoke(new Action(info.Close));
                    return info != null;
                });

                Assert.Equal(new[] { "Finner ikke MelrefenService.zip" }, ui.Messages);
            }
            Assert.False(tools.ServiceExists("NyServer3"));
        }

        [Fact]
        public void DeleteServerRemovesTheServiceTheSettingsAndTheFolder()
        {
            string folder = Install("Slett1", "22047", 1710);
            // A settings key under CurrentConfig is made so the test can check that deleting the
            // server removes it too.
            Registry.CurrentConfig.CreateSubKey(@"Software\Melrefen\Servers\Slett1").Close();
            Assert.True(tools.StartService("Slett1"));
            int pid = int.Parse(File.ReadAllText(Path.Combine(folder, "MelrefenService.exe.pid")).Split(' ')[0]);
            using (frmMelrefenServerAdmin frm = new frmMelrefenServerAdmin())
            {
                frm.Show();
                ListView list = Field<ListView>(frm, "lvServers");
                // Server names are listed in lower case, so the item is found as slett1.
                list.Items.Cast<ListViewItem>().Single(i => i.Text == "slett1").Selected = true;

                // Yes is passed for the confirmation question whose text is checked just below.
                Ui ui = Ui.Run(() => Click(frm, "btnSlettServer_Click"), DialogResult.Yes);

                Assert.Equal(new[] { "Er du sikker på at du vil slette serveren\nslett1" }, ui.Messages);
                Assert.DoesNotContain(list.Items.Cast<ListViewItem>(), i => i.Text == "slett1");
            }
            Assert.False(tools.ServiceExists("Slett1"));
            Assert.Null(Registry.CurrentConfig.OpenSubKey(@"Software\Melrefen\Servers\Slett1"));
            Assert.False(Directory.Exists(folder));
            // The process named in the pid file must be gone, so deleting must also stop the
            // running service.
            Assert.DoesNotContain(Process.GetProcesses(), p => p.Id == pid);
        }

        [Fact]
        public void ConsoleInstallsTheNewestBetaPackage()
        {
            string folder = Path.Combine(Root, "konsoll1");
            Track("Konsoll1");
            // -c, -p, -s and -f come back as TFServerPort, MessageServerPort, Numsessions and
            // Installdir; -i20 is expected to install 22048, the newest beta, as dbversion.txt
            // shows.
            var (exit, output) = Run("-i20", "-f" + folder, "-d" + Folder("konsoll1-db"), "-t" + Root, "-c23555", "-p1720", "-nKonsoll1", "-s3");

            Assert.Equal(0, exit);
            Assert.Contains("**FERDIG**", output);
            Assert.Equal("22048", File.ReadAllText(Path.Combine(folder, "dbversion.txt")));
            Assert.Equal(folder + "/MelrefenService.exe Konsoll1", ImagePath("Konsoll1"));
            Assert.Equal("23555", Parameter("Konsoll1", "TFServerPort"));
            Assert.Equal("1720", Parameter("Konsoll1", "MessageServerPort"));
            // No log level is passed, so 0 is what gets written when none is given.
            Assert.Equal("0", Parameter("Konsoll1", "Logglevel"));
            Assert.Equal("3", Parameter("Konsoll1", "Numsessions"));
            Assert.Equal(folder, Parameter("Konsoll1", "Installdir"));
        }

        [Fact]
        public void ConsoleInstallRefusesATakenNameOrNoVersion()
        {
            Install("Konsoll2", "22047", 1721);

            // taken reuses Konsoll2, installed just above; noVersion passes no -i. Both are
            // expected to exit with 255.
            var taken = Run("-i20", "-f" + Path.Combine(Root, "konsoll2b"), "-d" + Root, "-t" + Root, "-c23556", "-p1722", "-nKonsoll2");
            var noVersion = Run("-f" + Root, "-nKonsoll3");

            Assert.Equal(255, taken.exit);
            Assert.Contains("Service med samme navn er allerede installert", taken.output);
            Assert.Equal(255, noVersion.exit);
            Assert.Contains("Ingen versjon er valgt", noVersion.output);
        }

        [Fact]
        public void ConsoleParametersTakePercentForSpaceAndAnOptionalVersionAfterA()
        {
            MelrefenServerSettings Parse(params string[] args)
            {
                // GetUninitializedObject skips the SilentSetup constructor, so only
                // ProcessParameters runs on the settings object set here.
                SilentSetup setup = (SilentSetup)FormatterServices.GetUninitializedObject(typeof(SilentSetup));
                setup.InstallSettings = new MelrefenServerSettings();
                Call(setup, "ProcessParameters", new object[] { args });
                return setup.InstallSettings;
            }

            // % stands for a space in values: Min%Server becomes Min Server. The leading
            // SyroTec.exe argument is passed through as well.
            MelrefenServerSettings named = Parse("SyroTec.exe", "-o", "-nMin%Server", "-f/srv/min%mappe");
            // -a alone sets UpgradeAllServices with an empty version, while -a2.0.47 sets it and
            // keeps 2.0.47 as the selected version.
            MelrefenServerSettings all = Parse("-o", "-a");
            MelrefenServerSettings filtered = Parse("-o", "-a2.0.47");

            Assert.Equal("Min Server", named.ServiceName);
            Assert.Equal("/srv/min mappe", named.InstallPath);
            Assert.False(named.UpgradeAllServices);
            Assert.True(all.UpgradeAllServices);
            Assert.Equal("", all.SelectedDatabaseVersion);
            Assert.True(filtered.UpgradeAllServices);
            Assert.Equal("2.0.47", filtered.SelectedDatabaseVersion);
        }

        [Fact]
        public void NewServerAcceptsOnlyRootedLocalPaths()
        {
            using (frmNyMelrefenService frm = new frmNyMelrefenService())
            {
                Assert.True((bool)Call(frm, "validatePath", "/srv/melrefen"));
                // A UNC share is refused just like a relative or empty path.
                Assert.False((bool)Call(frm, "validatePath", @"\\vert\deling"));
                Assert.False((bool)Call(frm, "validatePath", "Data"));
                Assert.False((bool)Call(frm, "validatePath", ""));
            }
        }

        [Fact]
        public void ServicePathIsTheFolderOfTheProgramInImagePath()
        {
            // TrimServicePath drops the program file and the arguments after it. Quotes let the
            // folder hold a space, as in /srv/min mappe.
            Assert.Equal("/srv/s1", tools.TrimServicePath("/srv/s1/MelrefenService.exe Server1"));
            Assert.Equal("/srv/s1", tools.TrimServicePath("\"/srv/s1/MelrefenService.exe\" Server1"));
            Assert.Equal("/srv/min mappe", tools.TrimServicePath("\"/srv/min mappe/MelrefenService.exe\" Server1"));
        }
    }
}
