/*
 * Window for upgrading one installed service to a locally stored package chosen from a drop-down.
 * PossibleServices is kept in the same order as the drop-down entries, so a selected index is used
 * directly as an index into it. Whether the choice counts as a version upgrade decides whether the
 * sessions box is editable and whether registry values are written before the upgrade. The upgrade
 * stops the service, optionally empties its folder, copies the package files in and restarts it,
 * reporting each step in a log window.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using SyroTec.Models;

namespace SyroTec
{
    public partial class frmUpgradeService : Form
    {
        /// <summary>
        /// Kept in the same order as the cbNewVersion entries. Every selected index is used
        /// directly against this list, so the two must always be refilled together.
        /// </summary>
        private List<InstallItem> PossibleServices;

        public frmUpgradeService()
        {
            InitializeComponent();
        }

        public frmUpgradeService(string ServiceName, string ServiceFolder, string DataFolder, string CurrentVersion, string DocumentRoot, List<InstallItem> _PossibleServices)
        {
            InitializeComponent();
            tbServiceFolder.Text = ServiceFolder;
            tbDataFolder.Text = DataFolder;
            tbDocumentRoot.Text = DocumentRoot;
            tbCurrentVersion.Text = CurrentVersion;
            // PossibleServices and the service name are set before an item is selected below.
            // Selecting fires cbNewVersion_SelectedIndexChanged, which reads both.
            PossibleServices = _PossibleServices;
            tbServiceName.Text = ServiceName;
            foreach (InstallItem i in _PossibleServices)
            {
                cbNewVersion.Items.Add(i.VisibleName);
            }
            // Selects the last package. With an empty list this gives -1, meaning no selection;
            // the check below then sets -1 explicitly.
            cbNewVersion.SelectedIndex = _PossibleServices.Count - 1;

            if (_PossibleServices.Count == 0)
            {
                cbNewVersion.SelectedIndex = -1;
            }
            // These blocks run after the selection handler and override what it set. Together they
            // enable the sessions box with 2 for any selected package of ServiceVersion 2. The
            // first block covers a version upgrade, where the installed version is not "V.2"; the
            // second covers the case where it is.
            if (isServiceVersionUpgrade())
            {
                tbNumSessions.Enabled = true;
                tbNumSessions.Text = "2";
            }
            if ((!isServiceVersionUpgrade()) && cbNewVersion.SelectedIndex >= 0 && (PossibleServices[cbNewVersion.SelectedIndex].ServiceVersion == 2))
            {
                tbNumSessions.Enabled = true;
                tbNumSessions.Text = "2";
            }
        }

        private void btCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Returns true only when the selected package has ServiceVersion 2 and the installed
        /// service's ServerVersion is anything but "V.2". For example, V.1 to 2 gives true, while
        /// V.2 to 2 and any version to 1 give false. With no entries it returns false before
        /// indexing.
        /// </summary>
        private bool isServiceVersionUpgrade()
        {
            if (cbNewVersion.Items.Count == 0)
                return false;
            InstallItem item = PossibleServices[cbNewVersion.SelectedIndex];
            //Var : 1, ny : 2
            //upgrade
            if (tools.GetServiceParam(tbServiceName.Text).ServerVersion.Equals("V.1") && item.ServiceVersion == 2)
                return true;
            if ((!tools.GetServiceParam(tbServiceName.Text).ServerVersion.Equals("V.2")) && item.ServiceVersion == 2)
                return true;
            return false;
        }

        private void btDoUpgrade_Click(object sender, EventArgs e)
        {
            // With no local packages nothing is selected.
            if (cbNewVersion.SelectedIndex < 0)
            {
                MessageBox.Show(this, "Finner ikke MelrefenService.zip. Avbryter.");
                return;
            }
            InstallItem item = PossibleServices[cbNewVersion.SelectedIndex];
            bool err = false;
            // For a version upgrade, the fields are checked here and the registry values are
            // written only once the confirmation dialog below is answered Yes.
            bool versionUpgrade = isServiceVersionUpgrade();
            if (versionUpgrade)
            {
                if (tbDocumentRoot.Text == string.Empty)
                {
                    MessageBox.Show("Rotkatalog for dokumenter er ikke angitt. Den nye serveren krever at denne er satt. Oppdateringen avbrytes.");
                    err = true;
                    return;
                }
                // An empty sessions field does not stop the upgrade here; it only sets err. After
                // confirmation, the registry write and file copy are then skipped, while the stop
                // and restart steps still run and the log reports an error.
                if (tbNumSessions.Text.Equals(""))
                {
                    err = true;
                }
            }
            if (MessageBox.Show(this, "Servicen blir stoppet, filer kopiert og servicen startet igjen." +
                "\n\nDette medfører at alle brukere blir kastet ut av Melrefen!\n\nFortsette?", "Bekrefte oppdatering",
                MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.Yes)
            {
                if (versionUpgrade && !err)
                {
                    // The key is opened writable. The using block disposes it once the three
                    // string values are set, before the service is stopped.
                    using (var _key = tools.OpenParametersKey(tbServiceName.Text, true))
                    {
                        _key.SetValue("Installversion", "V.2", Microsoft.Win32.RegistryValueKind.String);
                        _key.SetValue("Installdir", tbServiceFolder.Text, Microsoft.Win32.RegistryValueKind.String);
                        _key.SetValue("Numsessions", tbNumSessions.Text, Microsoft.Win32.RegistryValueKind.String);
                    }
                }

                // The log window stays open after a failure, so its steps can be read; the user
                // closes it. On success it is closed and disposed below.
                frmLogg logg = new frmLogg();
                logg.Show();

                //STEG 1 - stoppe servic
                if (tools.CheckServiceStatus(tbServiceName.Text) == "Kjører")
                {
                    logg.AddToLog("Stopper servicen " + tbServiceName.Text);
                    if (tools.StopService(tbServiceName.Text))
                    {
                        logg.AddToLog("Service stoppet ok");
                    }
                    else
                    {
                        logg.AddToLog("Kunne ikke stoppe service!");
                        err = true;
                    }
                }
                else if (tools.CheckServiceStatus(tbServiceName.Text) == "Ukjent")
                {
                    logg.AddToLog("Kunne ikke stoppe service! Ukjent status.");
                    err = true;
                }
                // Files are touched only when stopping succeeded or was not needed. Any status
                // other than "Kjører" or "Ukjent" counts as already stopped.
                if (!err)
                {
                    //STEG 2 - slette nåværende filer
                    string filename = Path.Combine(item.LocalPath, item.FileName);
                    if (File.Exists(filename))
                    {
                        // isServiceVersionUpgrade is evaluated again here, after the registry
                        // write above. Old files are removed only for a version upgrade into a
                        // folder without a data subfolder; otherwise the package is copied into
                        // the folder as it stands.
                        if (isServiceVersionUpgrade() && !Directory.Exists(Path.Combine(tbServiceFolder.Text, "data")))
                        {
                            logg.AddToLog("Sletter gamle filer...");
                            tools.EmptyDirectory(new DirectoryInfo(tbServiceFolder.Text), true);
                        }
                        //STEG 3 - kopiere filer til riktig mappe
                        logg.AddToLog("Starter kopiering av filer...");
                        if (!tools.CopyServiceToFolder(tbServiceFolder.Text, filename))
                        {
                            logg.AddToLog("Feil ved kopiering av filer. Avbryter.");
                            err = true;
                        }
                        else
                        {
                            logg.AddToLog("Kopiering av filer fullført OK");
                        }
                    }
                    else
                    {
                        // The message names MelrefenService.zip, but the path checked is the
                        // selected package's LocalPath plus FileName.
                        logg.AddToLog("Finner ikke MelrefenService.zip. Avbryter.");
                        err = true;
                    }
                }

                //STEP 4 - starte service på nytt hvis den er stoppet
                if (tools.CheckServiceStatus(tbServiceName.Text) == "Stoppet")
                {
                    // This restart step runs even after an error above, so a service stopped in
                    // step 1 is started again when copying failed.
                    logg.AddToLog("Starter service på nytt");
                    if (!tools.StartService(tbServiceName.Text, false))
                    {
                        logg.AddToLog("Klarte ikke starte service på nytt!");
                        err = true;
                    }
                }
                // On success the log is closed and the form closes. On error the log stays
                // open.
                if (!err)
                {
                    logg.AddToLog("Service oppdatert OK");
                    logg.Close();
                    // Mono leaves a form open while a modal one is active, so it is disposed too.
                    logg.Dispose();
                    MessageBox.Show(this, "Service oppdatert OK");
                    Close();
                    return;
                }
                else
                {
                    logg.AddToLog("Det oppstod feil ved oppdatering av service!");
                }
            }
        }

        /// <summary>
        /// Shows frmInfo modally, then rebuilds the package list from the application folder and
        /// refills the drop-down in the same order. With at least one package, selecting the last
        /// entry fires the selection handler, which resets the sessions box.
        /// </summary>
        private void btDownloadServices_Click(object sender, EventArgs e)
        {
            using (frmInfo infoform = new frmInfo())
            {
                infoform.ShowDialog();
            }
            PossibleServices = tools.GetAllLocalServiceSetups(System.Windows.Forms.Application.StartupPath);
            cbNewVersion.Items.Clear();
            foreach (InstallItem i in PossibleServices)
            {
                cbNewVersion.Items.Add(i.VisibleName);
            }
            cbNewVersion.SelectedIndex = PossibleServices.Count - 1;
        }

        private void cbNewVersion_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Re-evaluated on every selection change. A version upgrade enables the sessions box
            // with the default 2; anything else disables and clears it.
            if (isServiceVersionUpgrade())
            {
                tbNumSessions.Enabled = true;
                tbNumSessions.Text = "2";
            }
            else
            {
                tbNumSessions.Enabled = false;
                tbNumSessions.Text = "";
            }
        }
    }
}
