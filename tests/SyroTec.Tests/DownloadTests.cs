/*
 * Tests that open frmInfo and frmDownloadProgress through Ui.Run and reach their private controls
 * with Field. They check the listed versions, the message texts shown and the setup folders left
 * on disk. The last two tests call tools directly, and the expected version numbers must match the
 * version list that tools reads.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using SyroTec.Models;
using Xunit;

namespace SyroTec.Tests
{
    public class DownloadTests : MachineTest
    {
        [Fact]
        public void InfoDownloadsTheChosenVersionsBesideTheProgram()
        {
            // Only setups under this folder are counted at the end, so setups elsewhere under the
            // start-up path do not affect the result.
            string setupFiles2 = Path.Combine(Application.StartupPath, "SetupFiles2");
            using (frmInfo frm = new frmInfo())
            {
                CheckedListBox list = Field<CheckedListBox>(frm, "lbService");
                // The list checks wait for the condition that the list has items, so they never
                // see an empty list.
                Ui ui = Ui.Run(() => frm.ShowDialog(), DialogResult.OK,
                    () => list.Items.Count > 0,
                    () =>
                    {
                        Assert.Equal(new[] { "11035", "22046", "22047" }, list.Items.Cast<InstallItem>().Select(i => i.dbVersion));
                        // Only the third item, 22047, starts checked before select-all is ticked.
                        Assert.Equal(new object[] { list.Items[2] }, list.CheckedItems.Cast<object>());
                        Field<CheckBox>(frm, "cbSelectAllServices").Checked = true;
                        // BeginInvoke queues the click on the form's thread, so this step returns
                        // true before the download starts.
                        frm.BeginInvoke(new Action(Field<Button>(frm, "btnDownloadMelrefenService").PerformClick));
                        return true;
                    });

                Assert.Equal(DialogResult.OK, frm.DialogResult);
                // A successful run must end with OK and exactly one message, the done text.
                Assert.Equal(new[] { "Nedlasting ferdig" }, ui.Messages);
            }

            var setups = tools.GetAllLocalServiceSetups(Application.StartupPath).Where(s => s.LocalPath.StartsWith(setupFiles2));
            // 11035 is not expected among the setups under SetupFiles2, even though select-all was
            // ticked; it is left out by the StartsWith filter above.
            Assert.Equal(new[] { "22046", "22047" }, setups.Select(s => s.dbVersion).OrderBy(v => v));
            // Each setup found must hold its downloaded MelrefenService.zip in its own folder.
            Assert.All(setups, s => Assert.True(File.Exists(Path.Combine(s.LocalPath, "MelrefenService.zip"))));
        }

        [Fact]
        public void AFailedDownloadIsNeitherKeptAsASetupNorReportedAsDone()
        {
            // The download target lies under feil, so the last check can look at that folder
            // alone.
            InstallItem unknown = new InstallItem(0, "22099", "20", "2.0.99", VersionType.MelrefenService) { ServiceVersion = 2, LocalPath = Folder("feil/22099") };
            using (frmDownloadProgress frm = new frmDownloadProgress(new List<InstallItem> { unknown }))
            {
                Ui ui = Ui.Run(() => frm.ShowDialog());

                Assert.DoesNotContain("Nedlasting ferdig", ui.Messages);
                Assert.DoesNotContain(unknown.VisibleName, Field<ListBox>(frm, "lbFinished").Items.Cast<string>());
            }
            // A failed download must leave nothing under feil that GetLocalServiceSetups counts as
            // a setup.
            Assert.Empty(tools.GetLocalServiceSetups(Path.Combine(Root, "feil")));
        }

        [Fact]
        public void InfoShowsOnlyBetaVersionsWhenAsked()
        {
            using (frmInfo frm = new frmInfo())
            {
                CheckedListBox list = Field<CheckedListBox>(frm, "lbService");
                Ui.Run(() => frm.ShowDialog(), DialogResult.OK,
                    () => list.Items.Count > 0,
                    () =>
                    {
                        // Ticking show-beta replaces the list with the two beta versions rather
                        // than adding them.
                        Field<CheckBox>(frm, "cbShowBeta").Checked = true;
                        Assert.Equal(new[] { "11036", "22048" }, list.Items.Cast<InstallItem>().Select(i => i.dbVersion));
                        // Close is queued with BeginInvoke, so it runs after this step has
                        // returned.
                        frm.BeginInvoke(new Action(frm.Close));
                        return true;
                    });
            }
        }

        [Fact]
        public void VersionListReadsBetaAndServiceVersion()
        {
            var versions = tools.GetVersions(VersionType.MelrefenService);

            InstallItem noServiceVersion = versions.Single(v => v.dbVersion == "11035");
            Assert.Equal(1, noServiceVersion.ServiceVersion);
            Assert.False(noServiceVersion.Beta);
            InstallItem beta = versions.Single(v => v.dbVersion == "22048");
            Assert.Equal(2, beta.ServiceVersion);
            Assert.True(beta.Beta);
        }

        [Fact]
        public void DatabaseVersionIsShownAsMajorMinorPatch()
        {
            // 22047 is shown as 2.0.47, while zero and negative numbers both give 0.0.00.
            Assert.Equal("2.0.47", tools.FormatDBVersion(22047));
            Assert.Equal("0.0.00", tools.FormatDBVersion(0));
            Assert.Equal("0.0.00", tools.FormatDBVersion(-1));
            // The prefix follows the version type, the brackets hold the formatted dbVersion and
            // Release is the fourth argument. A dbVersion of "1" shows as 0.0.00.
            Assert.Equal("Service 20 (2.0.47) Release:2.0.47", new InstallItem(0, "22047", "20", "2.0.47", VersionType.MelrefenService).VisibleName);
            Assert.Equal("Melrefen 20 (0.0.00) Release:x", new InstallItem(0, "1", "20", "x", VersionType.Melrefen).VisibleName);
        }
    }
}
