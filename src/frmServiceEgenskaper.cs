/*
 * Lets the user view and edit the settings of the service named in the constructor, then start,
 * stop or restart it. The Load handler fills the controls from tools.GetServiceParam and the
 * service status, and every button handler calls it again to refresh the form. Saving writes the
 * control values as strings under the key from tools.CreateParametersKey. The txtPathsChanged flag
 * tracks edits so the service is restarted only when it is running and a text box changed.
 */
using Microsoft.Win32;
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace SyroTec
{
	public partial class frmServiceEgenskaper : Form
	{
		private string ServiceName;
		/// <summary>
		/// Set by any wired text box's TextChanged, including the port boxes. The log level combo
		/// and preview control have no handler, so changing only them never sets it.
		/// </summary>
		private bool txtPathsChanged;

		public frmServiceEgenskaper(string _srvName)
		{
			ServiceName = _srvName;
			InitializeComponent();
		}

		private void frmServiceEgenskaper_Load(object sender, EventArgs e)
		{
			SyroTec.Models.cServers srv = tools.GetServiceParam(ServiceName);

            // Only "V.2" services show the install directory and enable the session count. Other
            // versions leave them as the designer set them.
            if (srv.ServerVersion.Equals("V.2"))
            {
                txtInstallPath.Text = srv.Installdir;
                txtNumSessions.Enabled = true;
                txtNumSessions.Text = srv.Numsessions.ToString();
            }

			txtServerName.Text = srv.Navn;
            txtInstallFolder.Text = tools.getServicePath(ServiceName);
			txtDbPath.Text = srv.DbPath;
			txtDocPath.Text = srv.DocumentRootPath;

            txtServerPort.Text = srv.TfPort.ToString() ;
            txtMsgPort.Text = srv.MsgPort.ToString();

            lblServiceStatus.Text = tools.CheckServiceStatus(ServiceName);

			// The stored number is an index into the combo items, so 0 is Error, 1 Debug and 2
			// Info.
			cmbLogglevel.SelectedIndex = srv.Logglevel;
			nudPreviewLevel.Value = srv.PreviewLevel;

			// The status string decides the Start/Stop button text, and btnStartStop_Click
			// branches on that text.
			if (lblServiceStatus.Text.Equals("Kjører"))
			{
				btnRestart.Enabled = true;
				btnStartStop.Text = "Stop";
			}
			else
			{
				btnRestart.Enabled = false;
				btnStartStop.Text = "Start";
			}
			// Setting the Text properties above raised txtFields_Changed, so the flag is cleared
			// last. Otherwise every load would count as a user edit.
			txtPathsChanged = false;
		}

		private void btnStartStop_Click(object sender, EventArgs e)
		{
			if (btnStartStop.Text.Equals("Start"))
			{
				tools.StartService(ServiceName, false);
				frmServiceEgenskaper_Load(sender, e);
			}
			else
			{
				tools.StopService(ServiceName);
				frmServiceEgenskaper_Load(sender, e);
			}
		}

		private void btnRestart_Click(object sender, EventArgs e)
		{
			tools.RestartService(ServiceName);
			frmServiceEgenskaper_Load(sender, e);
		}

		private void btnAvbryt_Click(object sender, EventArgs e)
		{
			this.Close();
		}

		private void btnLagre_Click(object sender, EventArgs e)
		{
			using (RegistryKey rk = tools.CreateParametersKey(ServiceName))
			{
				rk.SetValue("DatabasePath", txtDbPath.Text, RegistryValueKind.String);
                rk.SetValue("DocumentRootPath", txtDocPath.Text, RegistryValueKind.String);
				rk.SetValue("TFServerPort", txtServerPort.Text, RegistryValueKind.String);
				rk.SetValue("MessageServerPort", txtMsgPort.Text, RegistryValueKind.String);
				rk.SetValue("Logglevel", cmbLogglevel.SelectedIndex.ToString(), RegistryValueKind.String);
                rk.SetValue("Preview", nudPreviewLevel.Value.ToString(), RegistryValueKind.String);

                // Reads the version again from the service parameters instead of the form, and
                // writes the session count only for "V.2".
                if (tools.GetServiceParam(ServiceName).ServerVersion.Equals("V.2"))
                {
                    rk.SetValue("Installversion", "V.2", RegistryValueKind.String);
                    rk.SetValue("Numsessions", txtNumSessions.Text, RegistryValueKind.String);
                }
                else
                {
                    rk.SetValue("Installversion", "V.1", RegistryValueKind.String);
                }
			}
			// With the service running and a text field edited, the restart reloads the form
			// before closing. Otherwise the form reloads and closes without a restart.
			if (lblServiceStatus.Text == "Kjører" && txtPathsChanged)
			{
				MessageBox.Show(
					this,
					"Lagrer og restarter service.",
					"Starte på nytt",
					MessageBoxButtons.OK,
					MessageBoxIcon.Information);
				btnRestart_Click(sender, e);
				this.Close();
			}
			else
			{
				frmServiceEgenskaper_Load(sender, e);
				this.Close();
			}
		}

		private void txtFields_Changed(object sender, EventArgs e)
		{
			txtPathsChanged = true;
		}

		private void btngetDbpath_Click(object sender, EventArgs e)
		{
			using (FolderBrowserDialog _folderbrowserdialog = new FolderBrowserDialog())
			{
				_folderbrowserdialog.Description = "Velg database mappen (uten ss)";
				_folderbrowserdialog.SelectedPath = txtDbPath.Text;

				if (_folderbrowserdialog.ShowDialog(this) == DialogResult.OK)
				{
					txtDbPath.Text = _folderbrowserdialog.SelectedPath;
				}
			}
		}

        private void btnGetDocPath_Click(object sender, EventArgs e)
        {
            using (FolderBrowserDialog _folderbrowserdialog = new FolderBrowserDialog())
            {
                _folderbrowserdialog.Description = "Velg rotkatalog for dokumenter (normalt Cordelmappen)";
                _folderbrowserdialog.SelectedPath = txtDocPath.Text;

                if (_folderbrowserdialog.ShowDialog(this) == DialogResult.OK)
                {
                    txtDocPath.Text = _folderbrowserdialog.SelectedPath;
                }
            }

        }
    }
}
