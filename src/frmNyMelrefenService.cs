/*
 * Collects the settings for a new Windows service instance, installs the service from a locally
 * stored setup, and writes its startup parameters to the registry. The constructor fills in
 * defaults, and the text and selection handlers keep dependent fields in step: the install folder
 * is mirrored into the install path, and the document root is derived from the database path. The
 * install button checks the fields and the package, copies the files, runs Installutil, appends
 * the service name to the service's ImagePath, and then writes the Parameters values.
 * _ServiceVersions and the version combo box share one index, and every handler that depends on
 * the selected version re-checks it through checkSelectedVersionForV_2.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.ServiceProcess;
using System.Threading;
using System.Windows.Forms;
using SyroTec.Models;
using Microsoft.Win32;

namespace SyroTec
{
    /// <summary>
    /// Modal form that installs one named service instance per successful run and then closes
    /// itself.
    /// </summary>
    public class frmNyMelrefenService : Form
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public frmNyMelrefenService()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Constructor taking the local port numbers and the list of available service versions
        /// </summary>
        public frmNyMelrefenService(int TfPort, int MsgPort,List<InstallItem> ServiceVersions)
        {
            InitializeComponent();
            txtMsgPort.Text = MsgPort.ToString();
            txtServerPort.Text = TfPort.ToString();
            _ServiceVersions = ServiceVersions;
            // fillVersionList selects the last entry. When at least one version exists, this
            // raises SelectedIndexChanged, which runs the version check and the folder mirroring
            // before the name and folder defaults below are set.
            fillVersionList(_ServiceVersions); 
            // The number is one more than the count of installed servers, so with two installed
            // the defaults are "MelrefenServer3" and "C:\MelrefenServers\MelrefenServer3".
            txtServerName.Text = "MelrefenServer" + (tools.ListInstalledServers().Count + 1).ToString();
            // Setting this text raises txtInstallFolder_TextChanged, so for a version-2 setup
            // txtInstallPath gets the same default folder.
            txtInstallFolder.Text = @"C:\MelrefenServers\MelrefenServer" + (tools.ListInstalledServers().Count + 1).ToString();
            nudPreviewLevel.Value = 0;
            // When SKW.EXE sits in the current directory, the database defaults to its Data
            // subfolder and the document root to the directory itself. Setting txtDbPath already
            // derives the same document root through txtDbPath_TextChanged.
            if (File.Exists(System.IO.Path.Combine(Directory.GetCurrentDirectory(), "SKW.EXE")))
            {
                txtDbPath.Text = System.IO.Path.Combine(Directory.GetCurrentDirectory(), "Data");
                txtDocPath.Text = Directory.GetCurrentDirectory();
            }
            // Runs once more after all defaults are in place, so the session field and install
            // path match the selected version.
            checkSelectedVersionForV_2();
        }

        /// <summary>
        /// List to carry the list of versions of the service available locally.
        /// </summary>
        private List<InstallItem> _ServiceVersions;

        private void frmNyMelrefenService_Load(object sender, EventArgs e)
        {
            // The index is stored in the registry as the log level, so 0, 1 and 2 match the
            // LoggLevel values Error, Debug and Info.
            cmbLogglevel.SelectedIndex = 0;
        }

        private void btnInstallere_Click(object sender, EventArgs e)
        {
            // The combo box index is used directly on _ServiceVersions, so the items must stay in
            // the order fillVersionList added them. With no versions nothing is selected, and
            // the package is missing.
            InstallItem i = (cbServiceVersion.SelectedIndex < 0) ? null : _ServiceVersions[cbServiceVersion.SelectedIndex];
            // CheckParameters first clears any path that fails validatePath, so a relative or UNC
            // path counts as an empty field here.
            if (CheckParameters())
            {
                // The install only goes ahead when MelrefenService.zip is in the selected item's
                // LocalPath. The copy below uses the item's own FileName in that same folder.
                if (i == null || !File.Exists(String.Format(@"{0}\{1}", i.LocalPath, "MelrefenService.zip")))
                {
                    MessageBox.Show(this, "Finner ikke MelrefenService.zip", "Finner ikke fil", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    using (frmInfo frm = new frmInfo())
                    {
                        frm.ShowDialog();
                    }
                }
                else
                {
                    Cursor = Cursors.WaitCursor;
                    // Installs only when no service with this name exists yet. Otherwise only the
                    // status label changes.
                    if (!tools.ServiceExists(txtServerName.Text))
                    {
                        if (tools.CopyServiceToFolder(txtInstallFolder.Text, System.IO.Path.Combine(i.LocalPath, i.FileName)))
                        {
                            // Installutil's exit code 0 counts as success. InstallService returns
                            // -1 when the process could not be run at all.
                            if (InstallService(txtServerName.Text, txtInstallFolder.Text) == 0)
                            {
                                // Runs after Installutil, which creates the service's registry
                                // entry that holds ImagePath. The Parameters values are written
                                // after that.
                                SetServiceParameter(txtServerName.Text);
                                lblInstallStatus.Text = "Servicen er installert.";
                                WriteRegistrySettings(txtServerName.Text);
                                // Blocks the UI thread for one second before the form closes.
                                Thread.Sleep(1000);
                                Cursor = Cursors.Default;
                                Close();
                            }
                            else
                            {
                                lblInstallStatus.Text = "Servicen ble ikke installert";
                                Cursor = Cursors.Default;
                            }
                        }
                        else
                        {
                            lblInstallStatus.Text = "Feil ved kopiering av filer";
                            Cursor = Cursors.Default;
                        }
                    }
                    else
                    {
                        lblInstallStatus.Text = "Feil ved skriving av registerverdier";
                        Cursor = Cursors.Default;
                    }
                }
            }
            else
            {
                MessageBox.Show("Du må fylle inn alle feltene før du kan gå videre, ugyldige felt blir fjernet","Feil med parametere" ,MessageBoxButtons.OK,MessageBoxIcon.Warning);
                // Clears the invalid paths again so the user sees which fields were dropped.
                removeBadPaths();
            }

        }

        /// <summary>
        /// Choosing a folder changes txtInstallFolder, which for a version-2 setup is also copied
        /// into txtInstallPath.
        /// </summary>
        private void btnInstallFolder_Click(object sender, EventArgs e)
        {
            using (FolderBrowserDialog fbd = new FolderBrowserDialog())
            {
                fbd.Description = "Velg Installasjons mappen for Melrefen servicen";
                fbd.SelectedPath = txtInstallFolder.Text;
                if (fbd.ShowDialog() == DialogResult.OK)
                {
                    txtInstallFolder.Text = fbd.SelectedPath;
                }
            }

        }



        /// <summary>
        /// A chosen folder named Data also sets the document root to its parent through
        /// txtDbPath_TextChanged.
        /// </summary>
        private void btnDbPath_Click(object sender, EventArgs e)
        {
            using (FolderBrowserDialog fbd = new FolderBrowserDialog())
            {
                fbd.Description = "Velg plassering av databasen";
                fbd.SelectedPath = txtDbPath.Text;
                if (fbd.ShowDialog() == DialogResult.OK)
                {
                    txtDbPath.Text = fbd.SelectedPath;
                }
            }
        }


        /// <summary>
        /// Browser to set fhte root directory for selecting dokuments
        /// </summary>
        private void btnDocPath_Click(object sender, EventArgs e)
        {
            using (FolderBrowserDialog fbd = new FolderBrowserDialog())
            {
                fbd.Description = "Velg plassering for dokumenter osv. Dette er normalt Cordelmappen.";
                fbd.SelectedPath = txtDocPath.Text;
                if (fbd.ShowDialog() == DialogResult.OK)
                {
                    txtDocPath.Text = fbd.SelectedPath;
                }
            }

        }

        /// <summary>
        /// Rertrieves the service list once again.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            // Shows frmInfo modally, then reloads the setups from the application's startup folder
            // and refills the combo box, which selects the last entry.
            using (frmInfo fi = new frmInfo())
            {
                fi.ShowDialog();
            }
            _ServiceVersions = tools.GetAllLocalServiceSetups(Application.StartupPath);
            fillVersionList(_ServiceVersions);
        }

        private void cbServiceVersion_SelectedIndexChanged(object sender, EventArgs e)
        {
            checkSelectedVersionForV_2();
            // Mirrors the current install folder again under the newly selected version.
            txtInstallFolder_TextChanged(sender, e);
        }

        private void txtInstallFolder_TextChanged(object sender, EventArgs e)
        {
            if (checkSelectedVersionForV_2())
            {
                txtInstallPath.Text = txtInstallFolder.Text;
            }
        }


        /// <summary>
        /// Example: "D:\Cordel\Data" is a rooted, non-UNC path whose last segment matches DATA
        /// case-insensitively, so the document root becomes "D:\Cordel". With a trailing separator,
        /// "D:\Cordel\Data\", the last segment is empty and nothing changes.
        /// </summary>
        private void txtDbPath_TextChanged(object sender, EventArgs e)
        {
            string localPath = txtDbPath.Text;
            if (validatePath(localPath))
            {
                string[] tmp = localPath.Split(Path.DirectorySeparatorChar);
                localPath = tmp[tmp.Length - 1];
                if (localPath.ToUpper().Equals("DATA"))
                {
                    txtDocPath.Text = Directory.GetParent(txtDbPath.Text).ToString();
                }
            }
        }
        /// <summary>
        /// This function fills the version combo box from the given list.
        /// </summary>
        private void fillVersionList(List<InstallItem> versionList)
        {
            // Items are added in list order so that combo index and list index stay equal. With an
            // empty list, Count - 1 is -1 and nothing is selected.
            cbServiceVersion.Items.Clear();
            foreach (InstallItem item in versionList)
            {
                cbServiceVersion.Items.Add(item.VisibleName);
            }
            cbServiceVersion.SelectedIndex = cbServiceVersion.Items.Count - 1;
        }

        /// <summary>
        /// Reads the setups from the startup folder on every call instead of using
        /// _ServiceVersions, and indexes them with the combo selection. Returns true for a
        /// version-2 setup.
        /// </summary>
        private bool checkSelectedVersionForV_2()
        {
            List<InstallItem> ServiceVersions = tools.GetAllLocalServiceSetups(Application.StartupPath);
            if (ServiceVersions.Count > 0 && ServiceVersions[cbServiceVersion.SelectedIndex].ServiceVersion == 2)
            {
                txtNumSessions.Enabled = true;
                // An empty session count gets the default 2; an entered one is kept.
                if (txtNumSessions.Text == "")
                    txtNumSessions.Text = "2";
                return true;
            }
            else
            {
                // For other versions the session count and install path are cleared and the
                // session field is disabled. txtInstallPath is disabled in the designer, so it is
                // only ever filled by mirroring txtInstallFolder.
                txtNumSessions.Text = "";
                txtInstallPath.Text = "";
                txtNumSessions.Enabled = false;
                return false;
            }
        }
        /// <summary>
        /// Checks only that the text is non-empty. A version-2 setup needs eight fields, including
        /// install path and session count. Other versions need six.
        /// </summary>
        private bool CheckParameters()
        {
            removeBadPaths();
            bool res = true;
            if (checkSelectedVersionForV_2())
            {
                if (txtDbPath.Text == "" | txtInstallFolder.Text == "" | txtMsgPort.Text == "" | txtServerPort.Text == "" | txtServerName.Text == "" | txtDocPath.Text == "" | txtInstallPath.Text == "" | txtNumSessions.Text == "")
                {
                    res = false;
                }
            }
            else if (txtDbPath.Text == "" | txtInstallFolder.Text == "" | txtMsgPort.Text == "" | txtServerPort.Text == "" | txtServerName.Text == "" | txtDocPath.Text == "")
            {
                res = false;
            }
            return res;
        }

        /// <summary>
        /// Checks the four path boxes. Clearing txtDbPath or txtInstallFolder raises their
        /// TextChanged handlers, which leave the other fields unchanged for an empty path.
        /// </summary>
        private void removeBadPaths()
        {
            List<TextBox> list = new List<TextBox>();
            list.Add(txtDbPath);
            list.Add(txtDocPath);
            list.Add(txtInstallFolder);
            list.Add(txtInstallPath);
            foreach (TextBox tb in list)
            {
                if (!validatePath(tb.Text))
                {
                    tb.Text = "";
                }
            }


        }

        /// <summary>
        /// Rejects UNC paths such as \\server\share and relative paths such as "data". "C:\x" and
        /// the drive-less "\x" are both rooted and pass. An empty string is not rooted, so it
        /// fails.
        /// </summary>
        private bool validatePath(string localpath)
        {
            if (localpath.StartsWith(@"\\") | !Path.IsPathRooted(localpath))
            {
                return false;
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// Writes every value as a string, with the log level as its combo index and Preview as the
        /// NumericUpDown's decimal text. On any exception it shows the message and returns false.
        /// </summary>
        private bool WriteRegistrySettings(string serviceName)
        {
            try
            {
                using (RegistryKey rk = tools.CreateParametersKey(serviceName))
                {
                    rk.SetValue("DatabasePath", txtDbPath.Text, RegistryValueKind.String);
                    rk.SetValue("DocumentRootPath", txtDocPath.Text, RegistryValueKind.String);
                    rk.SetValue("TFServerPort", txtServerPort.Text, RegistryValueKind.String);
                    rk.SetValue("MessageServerPort", txtMsgPort.Text, RegistryValueKind.String);
                    rk.SetValue("Logglevel", cmbLogglevel.SelectedIndex.ToString(), RegistryValueKind.String);
                    rk.SetValue("Preview", nudPreviewLevel.Value.ToString(), RegistryValueKind.String);                    
                    rk.SetValue("DbVersion", "0", RegistryValueKind.String);
                    // Uses the kept _ServiceVersions list with the combo index. Only version 2
                    // gets Installdir and Numsessions.
                    if (_ServiceVersions[cbServiceVersion.SelectedIndex].ServiceVersion == 2)
                    {
                        rk.SetValue("Installversion", "V.2", RegistryValueKind.String);
                        rk.SetValue("Installdir", txtInstallPath.Text, RegistryValueKind.String);
                        rk.SetValue("Numsessions", txtNumSessions.Text, RegistryValueKind.String);
                    }
                    else
                    {
                        rk.SetValue("Installversion", "V.1", RegistryValueKind.String);
                    }
                    return true;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Sets the parameter list for the service to start with,
        /// </summary>
        private void SetServiceParameter(string paramNavn)
        {
            // CreateSubKey opens the service's key under HKLM, or creates it if it is missing.
            using (RegistryKey ck = Registry.LocalMachine.CreateSubKey(String.Format(@"{0}\{1}", tools._RegServicesPath, paramNavn)))
            {
                // A missing ImagePath reads as "", so the value would become just a space followed
                // by the name.
                string imgPath = ck.GetValue("ImagePath", "").ToString();
                // This appends the service name as an argument, for example
                // "...\MelrefenService.exe MelrefenServer3". Running it twice would append the name
                // twice.
                ck.SetValue("ImagePath", String.Format(@"{0} {1}", imgPath, paramNavn));
            }
        }
        /// <summary>
        /// Runs Installutil hidden and waits for it to finish, then returns its exit code. Any
        /// exception is shown and mapped to -1.
        /// </summary>
        private int InstallService(string ServiceName, string ServicePath)
        {
            try
            {
                using (System.Diagnostics.Process p = new System.Diagnostics.Process())
                {
                    // The runtime path is joined to "Installutil" without an added separator.
                    p.StartInfo.FileName = tools._RuntimePath + "Installutil";
                    // Double quotes are removed from the name and path so that neither can break
                    // out of its quoted argument.
                    p.StartInfo.Arguments = String.Format("/name=\"{0}\" /LogToConsole=false \"{1}\\MelrefenService.exe\"", ServiceName.Replace("\"", ""), ServicePath.Replace("\"", ""));
                    p.StartInfo.CreateNoWindow = true;
                    p.StartInfo.WindowStyle = System.Diagnostics.ProcessWindowStyle.Hidden;
                    p.Start();
                    p.WaitForExit();
                    return p.ExitCode;
                }
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
                return -1;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out the controls and wires the event handlers. The port texts set here stay only
        /// when the parameterless constructor is used. The other constructor overwrites them.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmNyMelrefenService));
            this.btnInstallere = new System.Windows.Forms.Button();
            this.grpSettings = new System.Windows.Forms.GroupBox();
            this.txtInstallPath = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.txtNumSessions = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.btnDocPath = new System.Windows.Forms.Button();
            this.txtDocPath = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.button1 = new System.Windows.Forms.Button();
            this.label7 = new System.Windows.Forms.Label();
            this.cbServiceVersion = new System.Windows.Forms.ComboBox();
            this.cmbLogglevel = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.btnDbPath = new System.Windows.Forms.Button();
            this.txtDbPath = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.txtMsgPort = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.txtServerPort = new System.Windows.Forms.TextBox();
            this.txtServerName = new System.Windows.Forms.TextBox();
            this.btnInstallFolder = new System.Windows.Forms.Button();
            this.txtInstallFolder = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.lblPath = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.lblInstallStatus = new System.Windows.Forms.Label();
            this.nudPreviewLevel = new System.Windows.Forms.NumericUpDown();
            this.label10 = new System.Windows.Forms.Label();
            this.grpSettings.SuspendLayout();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudPreviewLevel)).BeginInit();
            this.SuspendLayout();
            // 
            // btnInstallere
            // 
            this.btnInstallere.Location = new System.Drawing.Point(235, 21);
            this.btnInstallere.Name = "btnInstallere";
            this.btnInstallere.Size = new System.Drawing.Size(92, 32);
            this.btnInstallere.TabIndex = 0;
            this.btnInstallere.Text = "Installere";
            this.btnInstallere.UseVisualStyleBackColor = true;
            this.btnInstallere.Click += new System.EventHandler(this.btnInstallere_Click);
            // 
            // grpSettings
            // 
            this.grpSettings.Controls.Add(this.label10);
            this.grpSettings.Controls.Add(this.nudPreviewLevel);
            this.grpSettings.Controls.Add(this.txtInstallPath);
            this.grpSettings.Controls.Add(this.label9);
            this.grpSettings.Controls.Add(this.txtNumSessions);
            this.grpSettings.Controls.Add(this.label8);
            this.grpSettings.Controls.Add(this.btnDocPath);
            this.grpSettings.Controls.Add(this.txtDocPath);
            this.grpSettings.Controls.Add(this.label6);
            this.grpSettings.Controls.Add(this.button1);
            this.grpSettings.Controls.Add(this.label7);
            this.grpSettings.Controls.Add(this.cbServiceVersion);
            this.grpSettings.Controls.Add(this.cmbLogglevel);
            this.grpSettings.Controls.Add(this.label4);
            this.grpSettings.Controls.Add(this.btnDbPath);
            this.grpSettings.Controls.Add(this.txtDbPath);
            this.grpSettings.Controls.Add(this.label5);
            this.grpSettings.Controls.Add(this.txtMsgPort);
            this.grpSettings.Controls.Add(this.label1);
            this.grpSettings.Controls.Add(this.txtServerPort);
            this.grpSettings.Controls.Add(this.txtServerName);
            this.grpSettings.Controls.Add(this.btnInstallFolder);
            this.grpSettings.Controls.Add(this.txtInstallFolder);
            this.grpSettings.Controls.Add(this.label3);
            this.grpSettings.Controls.Add(this.label2);
            this.grpSettings.Controls.Add(this.lblPath);
            this.grpSettings.Location = new System.Drawing.Point(12, 12);
            this.grpSettings.Name = "grpSettings";
            this.grpSettings.Size = new System.Drawing.Size(346, 358);
            this.grpSettings.TabIndex = 1;
            this.grpSettings.TabStop = false;
            this.grpSettings.Text = "Melrefen Service Innstillinger";
            // 
            // txtInstallPath
            // 
            this.txtInstallPath.Enabled = false;
            this.txtInstallPath.Location = new System.Drawing.Point(20, 200);
            this.txtInstallPath.Name = "txtInstallPath";
            this.txtInstallPath.Size = new System.Drawing.Size(280, 20);
            this.txtInstallPath.TabIndex = 22;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(20, 183);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(103, 13);
            this.label9.TabIndex = 21;
            this.label9.Text = "Velg installasjons sti:";
            // 
            // txtNumSessions
            // 
            this.txtNumSessions.Location = new System.Drawing.Point(257, 321);
            this.txtNumSessions.Name = "txtNumSessions";
            this.txtNumSessions.Size = new System.Drawing.Size(43, 20);
            this.txtNumSessions.TabIndex = 20;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(166, 324);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(83, 13);
            this.label8.TabIndex = 19;
            this.label8.Text = "Antall sessioner:";
            // 
            // btnDocPath
            // 
            this.btnDocPath.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnDocPath.Location = new System.Drawing.Point(304, 154);
            this.btnDocPath.Name = "btnDocPath";
            this.btnDocPath.Size = new System.Drawing.Size(23, 23);
            this.btnDocPath.TabIndex = 17;
            this.btnDocPath.Text = "..";
            this.btnDocPath.UseVisualStyleBackColor = true;
            this.btnDocPath.Click += new System.EventHandler(this.btnDocPath_Click);
            // 
            // txtDocPath
            // 
            this.txtDocPath.Location = new System.Drawing.Point(20, 156);
            this.txtDocPath.Name = "txtDocPath";
            this.txtDocPath.Size = new System.Drawing.Size(280, 20);
            this.txtDocPath.TabIndex = 16;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(17, 140);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(272, 13);
            this.label6.TabIndex = 18;
            this.label6.Text = "Velg rotkatalog for dokumenter (normalt Cordelmappen) :";
            // 
            // button1
            // 
            this.button1.Image = global::SyroTec.Properties.Resources.DownloadFolder16;
            this.button1.Location = new System.Drawing.Point(304, 35);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(23, 23);
            this.button1.TabIndex = 15;
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(15, 20);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(120, 13);
            this.label7.TabIndex = 14;
            this.label7.Text = "Velg versjon av service:";
            // 
            // cbServiceVersion
            // 
            this.cbServiceVersion.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbServiceVersion.FormattingEnabled = true;
            this.cbServiceVersion.Location = new System.Drawing.Point(18, 36);
            this.cbServiceVersion.Name = "cbServiceVersion";
            this.cbServiceVersion.Size = new System.Drawing.Size(281, 21);
            this.cbServiceVersion.TabIndex = 12;
            this.cbServiceVersion.SelectedIndexChanged += new System.EventHandler(this.cbServiceVersion_SelectedIndexChanged);
            // 
            // cmbLogglevel
            // 
            this.cmbLogglevel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbLogglevel.FormattingEnabled = true;
            this.cmbLogglevel.Items.AddRange(new object[] {
            "Error",
            "Debug",
            "Info"});
            this.cmbLogglevel.Location = new System.Drawing.Point(84, 269);
            this.cmbLogglevel.Name = "cmbLogglevel";
            this.cmbLogglevel.Size = new System.Drawing.Size(72, 21);
            this.cmbLogglevel.TabIndex = 5;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(16, 272);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(62, 13);
            this.label4.TabIndex = 9;
            this.label4.Text = "Logg level :";
            // 
            // btnDbPath
            // 
            this.btnDbPath.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnDbPath.Location = new System.Drawing.Point(304, 114);
            this.btnDbPath.Name = "btnDbPath";
            this.btnDbPath.Size = new System.Drawing.Size(23, 23);
            this.btnDbPath.TabIndex = 3;
            this.btnDbPath.Text = "..";
            this.btnDbPath.UseVisualStyleBackColor = true;
            this.btnDbPath.Click += new System.EventHandler(this.btnDbPath_Click);
            // 
            // txtDbPath
            // 
            this.txtDbPath.Location = new System.Drawing.Point(19, 116);
            this.txtDbPath.Name = "txtDbPath";
            this.txtDbPath.Size = new System.Drawing.Size(280, 20);
            this.txtDbPath.TabIndex = 2;
            this.txtDbPath.TextChanged += new System.EventHandler(this.txtDbPath_TextChanged);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(16, 100);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(94, 13);
            this.label5.TabIndex = 11;
            this.label5.Text = "Velg database sti :";
            // 
            // txtMsgPort
            // 
            this.txtMsgPort.Location = new System.Drawing.Point(257, 294);
            this.txtMsgPort.Name = "txtMsgPort";
            this.txtMsgPort.Size = new System.Drawing.Size(43, 20);
            this.txtMsgPort.TabIndex = 7;
            this.txtMsgPort.Text = "1640";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(184, 297);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(67, 13);
            this.label1.TabIndex = 7;
            this.label1.Text = "Melrefen  port :";
            // 
            // txtServerPort
            // 
            this.txtServerPort.Location = new System.Drawing.Point(257, 269);
            this.txtServerPort.Name = "txtServerPort";
            this.txtServerPort.Size = new System.Drawing.Size(43, 20);
            this.txtServerPort.TabIndex = 6;
            this.txtServerPort.Text = "21553";
            // 
            // txtServerName
            // 
            this.txtServerName.Location = new System.Drawing.Point(99, 240);
            this.txtServerName.Name = "txtServerName";
            this.txtServerName.Size = new System.Drawing.Size(201, 20);
            this.txtServerName.TabIndex = 4;
            // 
            // btnInstallFolder
            // 
            this.btnInstallFolder.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnInstallFolder.Location = new System.Drawing.Point(304, 74);
            this.btnInstallFolder.Name = "btnInstallFolder";
            this.btnInstallFolder.Size = new System.Drawing.Size(23, 23);
            this.btnInstallFolder.TabIndex = 1;
            this.btnInstallFolder.Text = "..";
            this.btnInstallFolder.UseVisualStyleBackColor = true;
            this.btnInstallFolder.Click += new System.EventHandler(this.btnInstallFolder_Click);
            // 
            // txtInstallFolder
            // 
            this.txtInstallFolder.Location = new System.Drawing.Point(18, 76);
            this.txtInstallFolder.Name = "txtInstallFolder";
            this.txtInstallFolder.Size = new System.Drawing.Size(280, 20);
            this.txtInstallFolder.TabIndex = 0;
            this.txtInstallFolder.TextChanged += new System.EventHandler(this.txtInstallFolder_TextChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(186, 272);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(54, 13);
            this.label3.TabIndex = 2;
            this.label3.Text = "TFS port :";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(15, 243);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(76, 13);
            this.label2.TabIndex = 1;
            this.label2.Text = "Service navn :";
            // 
            // lblPath
            // 
            this.lblPath.AutoSize = true;
            this.lblPath.Location = new System.Drawing.Point(16, 60);
            this.lblPath.Name = "lblPath";
            this.lblPath.Size = new System.Drawing.Size(162, 13);
            this.lblPath.TabIndex = 0;
            this.lblPath.Text = "Velg service plassering (mappe) :";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.lblInstallStatus);
            this.groupBox1.Controls.Add(this.btnInstallere);
            this.groupBox1.Location = new System.Drawing.Point(11, 367);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(347, 67);
            this.groupBox1.TabIndex = 2;
            this.groupBox1.TabStop = false;
            // 
            // lblInstallStatus
            // 
            this.lblInstallStatus.Location = new System.Drawing.Point(16, 21);
            this.lblInstallStatus.Name = "lblInstallStatus";
            this.lblInstallStatus.Size = new System.Drawing.Size(197, 32);
            this.lblInstallStatus.TabIndex = 10;
            this.lblInstallStatus.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // nudPreviewLevel
            // 
            this.nudPreviewLevel.Location = new System.Drawing.Point(84, 294);
            this.nudPreviewLevel.Name = "nudPreviewLevel";
            this.nudPreviewLevel.Size = new System.Drawing.Size(72, 20);
            this.nudPreviewLevel.TabIndex = 23;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(17, 297);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(51, 13);
            this.label10.TabIndex = 24;
            this.label10.Text = "Preview :";
            // 
            // frmNyMelrefenService
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(370, 446);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.grpSettings);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmNyMelrefenService";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Ny Melrefen Server";
            this.Load += new System.EventHandler(this.frmNyMelrefenService_Load);
            this.grpSettings.ResumeLayout(false);
            this.grpSettings.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.nudPreviewLevel)).EndInit();
            this.ResumeLayout(false);

        }

        /// <summary>
        /// The member values equal the cmbLogglevel item indexes, which is the number
        /// WriteRegistrySettings stores.
        /// </summary>
        public enum LoggLevel
        {
            Error = 0,
            Debug = 1,
            Info = 2
        }

        /// <summary>
        /// Not assigned in InitializeComponent, so Dispose only disposes it if it is set elsewhere.
        /// </summary>
        private IContainer components;
        private Button btnInstallere;
        private GroupBox grpSettings;
        private ComboBox cmbLogglevel;
        private Label label4;
        private TextBox txtMsgPort;
        private Label label1;
        private TextBox txtServerPort;
        private TextBox txtServerName;
        private Button btnInstallFolder;
        private TextBox txtInstallFolder;
        private Label label3;
        private Label label2;
        private Label lblPath;
        private Button btnDbPath;
        private TextBox txtDbPath;
        private Label label5;
        private GroupBox groupBox1;
        private Label lblInstallStatus;
        private Label label7;
        private ComboBox cbServiceVersion;
        private Button button1;
        private Button btnDocPath;
        private TextBox txtDocPath;
        private Label label6;
        private Label label8;
        private TextBox txtInstallPath;
        private Label label9;
        private TextBox txtNumSessions;
        /// <summary>
        /// Its value is written to the registry as Preview and starts at 0.
        /// </summary>
        private NumericUpDown nudPreviewLevel;
        private Label label10;
    }
}
