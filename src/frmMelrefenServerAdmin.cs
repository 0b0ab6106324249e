/*
 * Shows the locally installed services of this server kind in a details list and lets the user
 * install, delete, start, stop, upgrade and edit them, and start a keybuild. Service data comes
 * from tools.ListInstalledServers, and every action that changes a service ends by calling
 * FillDatagrid with a fresh list. FillDatagrid rebuilds all rows, selects the first one and
 * recounts running services, so several handlers then reselect the row at its earlier index. The
 * handlers read values back from fixed subitem positions: 0 is the name, 3 the message port, 4 the
 * db path and 6 the status text. Deletion runs InstallUtil, then removes a registry key and the
 * install folder.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using System.ServiceProcess;
using SyroTec.Models;

using System.Linq;
using VAkos;

namespace SyroTec
{

	public class frmMelrefenServerAdmin : System.Windows.Forms.Form
	{
		/// <summary>
		/// Replaced by a new instance for every row in FillDatagrid, built for localhost on that
		/// row's message port, so only the last row's instance is kept.
		/// </summary>
		private cNetwork network;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.StatusStrip statusStrip1;
		private System.Windows.Forms.ToolStrip mnuMain;
		private System.Windows.Forms.ToolStripButton btnNyServer;
		private System.Windows.Forms.ToolStripButton btnSlettServer;
		private System.Windows.Forms.ListView lvServers;
		private System.Windows.Forms.ColumnHeader ServerNavn;
		private System.Windows.Forms.ColumnHeader ServerPort;
		private System.Windows.Forms.ColumnHeader MsgPort;
		private System.Windows.Forms.ColumnHeader DbPath;
		private System.Windows.Forms.ToolStripStatusLabel lblStatus;
		private System.Windows.Forms.ToolStripButton btnOppdatere;
		private System.Windows.Forms.ColumnHeader Status;
		private System.Windows.Forms.ToolStripButton btnHjelp;
		private System.ServiceProcess.ServiceController serviceController1;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
		private System.Windows.Forms.ToolStripStatusLabel lblVersion;
		private System.Windows.Forms.ToolStripButton btnSrvStart;
		private System.Windows.Forms.ToolStripButton btnSrvStopp;
		private System.Windows.Forms.ImageList imageList1;
		private System.Windows.Forms.ColumnHeader img;
		private System.Windows.Forms.ContextMenuStrip MainContextMenu;
		private System.Windows.Forms.ToolStripMenuItem ctmbtnStartService;
		private System.Windows.Forms.ToolStripMenuItem ctmbtnStopService;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
		private System.Windows.Forms.ToolStripMenuItem ctmbtnEgenskaper;
		private System.Windows.Forms.ColumnHeader DbVer;
		private System.Windows.Forms.ToolStripMenuItem ctmbtnKeybuild;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
		private System.Windows.Forms.ToolStripMenuItem mnuOppdaterService;
		private System.Windows.Forms.ColumnHeader ServerVer;
		private System.Windows.Forms.Label countlbl;
		private System.Windows.Forms.ColumnHeader PreviewLevel;
		
		#region Konstruktør o.l.

		public frmMelrefenServerAdmin()
		{
			InitializeComponent();
			lblVersion.Text = Application.ProductVersion.Substring(0, 3) + "  ";
		}

		/// <summary>
		/// Rebuilds every row from data, with nine subitems that match the nine columns in order:
		/// item text name, name, TfPort, MsgPort, DbPath, db version, status, server version,
		/// preview level.
		/// </summary>
		private void FillDatagrid(List<cServers> data)
		{
			lvServers.Items.Clear();
			foreach (cServers row in data)
			{
				ListViewItem item = new ListViewItem(row.Navn);
				item.ImageIndex = 0;
				item.SubItems.Add(row.Navn);
				item.SubItems.Add(row.TfPort.ToString());
				item.SubItems.Add(row.MsgPort.ToString());
				item.SubItems.Add(row.DbPath);

				//check if service is running, then get the db version
				ListViewItem.ListViewSubItem subItem = new ListViewItem.ListViewSubItem();
				// Created even for rows whose server is never queried below.
				network = new cNetwork("localhost", row.MsgPort);

				// Only a running "V.2" server is asked for its live database version, which also
				// overwrites row.DbVersion; any other row shows the DbVersion it came with.
				if (row.ServiceStatus.Equals("Kjører") && row.ServerVersion.Equals("V.2"))
				{
					subItem.ForeColor = Color.Green;
					row.DbVersion = network.GetServerVersion();
					subItem.Text = tools.FormatDBVersion(row.DbVersion);
				}
				subItem.Text = tools.FormatDBVersion(row.DbVersion);
				item.SubItems.Add(subItem);
				item.SubItems.Add(row.ServiceStatus);
				item.SubItems.Add(row.ServerVersion);
				item.SubItems.Add(row.PreviewLevel.ToString());

				// Without this the item's own style overrides the subitems, and the green colour
				// set on the version cell would not show.
				item.UseItemStyleForSubItems = false;

				lvServers.Items.Add(item);
			}

			if (lvServers.Items.Count > 0)
			{
				// Selecting a row raises SelectedIndexChanged, which sets the start and stop
				// buttons from that row's status.
				lvServers.Items[0].Selected = true;
			}

			updateCountLabel();
		}

		
		/// <summary>
		/// Returns InstallUtil's exit code, where 0 means success, or -1 after showing the error.
		/// The call blocks the UI thread until the tool exits.
		/// </summary>
		private int UninstallService(string ServiceName)
		{
			try
			{
				using (Process exeProcess = new Process())
				{
					string svrPath = tools.getServicePath(ServiceName);

					exeProcess.StartInfo.FileName = tools._RuntimePath + "Installutil";
					// Quotes are stripped from the name and path so they cannot end the quoted
					// arguments early; a null path gives "\MelrefenService.exe".
					exeProcess.StartInfo.Arguments =
						string.Format("/name=\"{0}\" /LogToConsole=false /u \"{1}\\MelrefenService.exe\"",
							(ServiceName ?? string.Empty).Replace("\"", ""), (svrPath ?? string.Empty).Replace("\"", ""));
					exeProcess.StartInfo.CreateNoWindow = true;
					exeProcess.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
					exeProcess.Start();
					exeProcess.WaitForExit();

					return exeProcess.ExitCode;
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, "Feil ved avinstallering..", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return -1;
			}
		}

		/// <summary>
		/// The install folder and everything in it is deleted only if DeleteKey returned true;
		/// errors are shown in a message box, not thrown.
		/// </summary>
		private void CleanUpService(string ServiceName, string srvPath)
		{
			try
			{
				if (DeleteKey(ServiceName))
				{
					System.IO.Directory.Delete(srvPath, true);
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, "Feil..", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		public bool DeleteKey(string KeyName)
		{
			try
			{
				// Deletes tools._RegRootPath\KeyName under HKEY_CURRENT_CONFIG. With false as the
				// second argument a missing key is not an error, so this still returns true.
				Microsoft.Win32.Registry.CurrentConfig.DeleteSubKey(string.Format("{0}\\{1}", tools._RegRootPath, KeyName), false);
				return true;
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, "Feil..", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#endregion
		#region Eventhandlere.
		private void frmMelrefenServerAdmin_Load(object sender, System.EventArgs e)
		{
			FillDatagrid(tools.ListInstalledServers());
		}

		/// <summary>
		/// Counts rows by the status text in subitem 6. A status other than "Stoppet" or "Kjører"
		/// counts in neither number, so two running, one stopped and one other row gives "2/3".
		/// </summary>
		private void updateCountLabel()
		{
			int countRunning = 0;
			int countStopped = 0;

			foreach(ListViewItem item in lvServers.Items)
			{
				if(item.SubItems[6].Text == "Stoppet")
				{
					countStopped++;
				}
				else if(item.SubItems[6].Text == "Kjører")
				{
					countRunning++;
				}    
			}

			countlbl.Text = string.Format("Kjørende services: {0}/{1}", countRunning, countRunning + countStopped);
		}
		/// <summary>
		/// Suggests ports one above the highest ones already in use, never below 21553 and 1640.
		/// Existing TfPorts 21553 and 21560 give 21561; with no servers the defaults 21552 and 1639
		/// become 21553 and 1640.
		/// </summary>
		private void btnNyServer_Click(object sender, System.EventArgs e)
		{
			//Vi trenger allerede installert lista minst en gang...(Forsøker å liste alle vi har)
			List<InstallItem> AvailableSetups = tools.GetAllLocalServiceSetups(Application.StartupPath);
			
			//portnummer...
			List<cServers> ExistingServers = tools.ListInstalledServers();
			int port = 21552;
			int msgport = 1639; 

			foreach (cServers server in ExistingServers)
			{
				if (server.TfPort > port) port = server.TfPort;
				if (server.MsgPort > msgport) msgport = server.MsgPort;
			}

			port += 1;
			msgport += 1;

			// With no setup packages found, the info dialog is shown first and the folder is
			// scanned again, so the install dialog may still get an empty list.
			if (AvailableSetups.Count() == 0)
			{
				btnHjelp_Click(sender, e);
				AvailableSetups = tools.GetAllLocalServiceSetups(Application.StartupPath);
			}

			using (frmNyMelrefenService frm = new frmNyMelrefenService(port, msgport, AvailableSetups))
			{
				frm.ShowDialog();
			}

			//oppdatere skjema..
			FillDatagrid(tools.ListInstalledServers());
		}

		private void btnSlettServer_Click(object sender, System.EventArgs e)
		{
			//først we are sure...
			if (lvServers.SelectedItems.Count > 0)
			{
				if (MessageBox.Show(this, "Er du sikker på at du vil slette serveren\n" + lvServers.SelectedItems[0].SubItems[0].Text,
				  "Slette Melrefen Server", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
				{
					this.Cursor = Cursors.WaitCursor;
					lblStatus.Text = "Avinstallerer service......";
					string ServiceName = lvServers.SelectedItems[0].SubItems[0].Text;
					// The path is read before uninstalling and the same value is passed to
					// CleanUpService.
					string srvPath = tools.getServicePath(ServiceName);

					// With no known service path, InstallUtil is skipped and only the registry key
					// and folder cleanup runs.
					if (tools.getServicePath(ServiceName) != null)
					{
						// A nonzero exit code skips cleanup, leaving the registry key and folder
						// in place.
						if (UninstallService(ServiceName) == 0)
						{    //oppryddingn...
							// Runs a full collection, waits for pending finalizers, then collects
							// again, so objects waiting for finalization are finished before the
							// folder is deleted.
							GC.Collect();
							GC.WaitForPendingFinalizers();
							GC.Collect();
							lblStatus.Text = "Rydder opp......";
							CleanUpService(ServiceName, srvPath);

						}
					}
					else
					{   //oppryddingn...
						lblStatus.Text = "Rydder opp......";
						CleanUpService(ServiceName, srvPath);
					}
					this.Cursor = Cursors.Default;
					lblStatus.Text = "";
					//oppdatere skjema..
					FillDatagrid(tools.ListInstalledServers());
				}
			}
		}

		private void btnOppdatere_Click(object sender, System.EventArgs e)
		{
			FillDatagrid(tools.ListInstalledServers());
		}

		private void btnHjelp_Click(object sender, System.EventArgs e)
		{
			using (frmInfo frm = new frmInfo())
			{
				frm.ShowDialog();
				if (frm.DialogResult == DialogResult.OK)
				{
					frm.Close();
				}
			}
		}

		/// <summary>
		/// Start is enabled only for "Stoppet" and stop only for "Kjører"; any other status, or no
		/// selection, disables both.
		/// </summary>
		private void lvServers_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (lvServers.SelectedItems.Count > 0)
			{
				if (lvServers.SelectedItems[0].SubItems[6].Text == "Stoppet")
				{
					btnSrvStart.Enabled = true;
					btnSrvStopp.Enabled = false;
				}
				else if (lvServers.SelectedItems[0].SubItems[6].Text == "Kjører")
				{
					btnSrvStart.Enabled = false;
					btnSrvStopp.Enabled = true;
				}
				else
				{
					btnSrvStart.Enabled = false;
					btnSrvStopp.Enabled = false;
				}
			}
			else
			{
				btnSrvStart.Enabled = false;
				btnSrvStopp.Enabled = false;
			}
		}

		/// <summary>
		/// An ArgumentOutOfRangeException is ignored. It comes from SelectedItems[0] when nothing
		/// is selected, or from the old index when the refreshed list is shorter.
		/// </summary>
		private void btnSrvStart_Click(object sender, System.EventArgs e)
		{
			try
			{
				int prevselectedindex = lvServers.SelectedItems[0].Index;
				tools.StartService(lvServers.SelectedItems[0].SubItems[0].Text, false);
				FillDatagrid(tools.ListInstalledServers());
				// FillDatagrid has just selected row 0. MultiSelect is off, so selecting the old
				// index replaces that selection.
				lvServers.Items[prevselectedindex].Selected = true;
			}
			catch (System.ArgumentOutOfRangeException)
			{

			}
			catch (Exception ex)
			{
				MessageBox.Show(this, ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		/// <summary>
		/// Same flow as btnSrvStart_Click, but without its exception handling.
		/// </summary>
		private void btnSrvStopp_Click(object sender, System.EventArgs e)
		{
			int prevselectedindex = lvServers.SelectedItems[0].Index;
			tools.StopService(lvServers.SelectedItems[0].SubItems[0].Text);
			FillDatagrid(tools.ListInstalledServers());
			lvServers.Items[prevselectedindex].Selected = true;
		}

		private void lvServers_MouseDoubleClick(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if (e.Button == System.Windows.Forms.MouseButtons.Left)
			{
				if (lvServers.SelectedItems.Count > 0)
				{
					using (frmServiceEgenskaper frm = new frmServiceEgenskaper(lvServers.SelectedItems[0].SubItems[0].Text))
					{
						//frm is modal
						frm.ShowDialog();
					}
					FillDatagrid(tools.ListInstalledServers());
				}
			}
		}

		private void lvServers_MouseClick(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if (e.Button == System.Windows.Forms.MouseButtons.Right)
			{

				// Items 0 and 1 are the start and stop entries, by their order in
				// InitializeComponent. With any other status their enabled state is left as it was
				// last set.
				if (lvServers.SelectedItems[0].SubItems[6].Text == "Kjører")
				{
					MainContextMenu.Items[0].Enabled = false;
					MainContextMenu.Items[1].Enabled = true;
				}
				else if (lvServers.SelectedItems[0].SubItems[6].Text == "Stoppet")
				{
					MainContextMenu.Items[0].Enabled = true;
					MainContextMenu.Items[1].Enabled = false;
				}
				MainContextMenu.Show(Control.MousePosition);
			}
		}

		private void ctmbtnEgenskaper_Click(object sender, System.EventArgs e)
		{
			if (lvServers.SelectedItems.Count > 0)
			{
				using (frmServiceEgenskaper frm = new frmServiceEgenskaper(lvServers.SelectedItems[0].SubItems[0].Text))
					frm.ShowDialog();
				FillDatagrid(tools.ListInstalledServers());
			}
		}

		private void ctmbtnStartService_Click(object sender, System.EventArgs e)
		{
			int prevselectedindex = lvServers.SelectedItems[0].Index;
			tools.StartService(lvServers.SelectedItems[0].SubItems[0].Text, false);
			FillDatagrid(tools.ListInstalledServers());
			lvServers.Items[prevselectedindex].Selected = true;
		}

		private void ctmbtnStopService_Click(object sender, System.EventArgs e)
		{
			int prevselectedindex = lvServers.SelectedItems[0].Index;
			tools.StopService(lvServers.SelectedItems[0].SubItems[0].Text);
			FillDatagrid(tools.ListInstalledServers());
			lvServers.Items[prevselectedindex].Selected = true;
		}

		private void ctmbtnKeybuild_Click(object sender, System.EventArgs e)
		{
			string ServeraddressOrIp = "localhost";
			if (lvServers.SelectedItems.Count == 1)
			{
				// Subitem 3 is the message port column; Convert.ToInt32 throws a FormatException
				// if that text is not a number.
				int port = System.Convert.ToInt32(lvServers.SelectedItems[0].SubItems[3].Text);
				string dbpath = lvServers.SelectedItems[0].SubItems[4].Text;
				string instpath = tools.getServicePath(lvServers.SelectedItems[0].SubItems[0].Text);

				using (frmKeybuild frm = new frmKeybuild(ServeraddressOrIp, port, dbpath, instpath))
					frm.ShowDialog();
			}
		}

		private void MainContextMenu_Opening(object sender, System.ComponentModel.CancelEventArgs e)
		{
		}

		#endregion

		#region "Oppgraderingsting"

		/// <summary>
		/// Uses the same no-setup fallback as btnNyServer_Click, then passes the service's stored
		/// parameters and the setup list to the upgrade dialog.
		/// </summary>
		private void mnuOppdaterService_Click(object sender, System.EventArgs e)
		{
			List<InstallItem> AvailableSetups = tools.GetAllLocalServiceSetups(Application.StartupPath);

			string svrpath;
			cServers svr;
			if (AvailableSetups.Count() == 0)
			{
				btnHjelp_Click(sender, e);
				AvailableSetups = tools.GetAllLocalServiceSetups(Application.StartupPath);
			}

			if (lvServers.SelectedItems.Count == 1)
			{
				string ServiceName = lvServers.SelectedItems[0].SubItems[0].Text;
				svr = tools.GetServiceParam(ServiceName);
				svrpath = tools.getServicePath(ServiceName);
				using (frmUpgradeService frm = new frmUpgradeService(ServiceName, svrpath, svr.DbPath,
				  svr.DbVersion.ToString(), svr.DocumentRootPath, AvailableSetups))
					frm.ShowDialog();
			}

			//oppdatere skjema..
			int prevselectedindex = lvServers.SelectedItems[0].Index;
			// The index is taken before FillDatagrid rebuilds the rows, and the row at that index
			// is selected again afterwards.
			FillDatagrid(tools.ListInstalledServers());
			lvServers.Items[prevselectedindex].Selected = true;
		}

		private void frmMelrefenServerAdmin_Closing(object sender, System.Windows.Forms.FormClosingEventArgs e)
		{
		}
		#endregion

		/// <summary>
		/// Assigning a sorter sorts the list at once. Each click creates a new comparer, so the
		/// order is always ascending, with no toggle.
		/// </summary>
		private void lvServers_ColumnClick(object sender, ColumnClickEventArgs e)
		{
			// Set the ListViewItemSorter property to a new ListViewItemComparer 
			// object.
			lvServers.ListViewItemSorter = new ListViewItemComparer(e.Column);
		}

		/// <summary>
		/// Layout setup for the window. The order in each AddRange call fixes the column order and
		/// the context menu item indexes that the handlers use.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMelrefenServerAdmin));
			this.statusStrip1 = new System.Windows.Forms.StatusStrip();
			this.lblStatus = new System.Windows.Forms.ToolStripStatusLabel();
			this.lblVersion = new System.Windows.Forms.ToolStripStatusLabel();
			this.mnuMain = new System.Windows.Forms.ToolStrip();
			this.btnNyServer = new System.Windows.Forms.ToolStripButton();
			this.btnSlettServer = new System.Windows.Forms.ToolStripButton();
			this.btnOppdatere = new System.Windows.Forms.ToolStripButton();
			this.btnHjelp = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.btnSrvStart = new System.Windows.Forms.ToolStripButton();
			this.btnSrvStopp = new System.Windows.Forms.ToolStripButton();
			this.lvServers = new System.Windows.Forms.ListView();
			this.img = new System.Windows.Forms.ColumnHeader();
			this.ServerNavn = new System.Windows.Forms.ColumnHeader();
			this.ServerPort = new System.Windows.Forms.ColumnHeader();
			this.MsgPort = new System.Windows.Forms.ColumnHeader();
			this.DbPath = new System.Windows.Forms.ColumnHeader();
			this.DbVer = new System.Windows.Forms.ColumnHeader();
			this.Status = new System.Windows.Forms.ColumnHeader();
			this.ServerVer = new System.Windows.Forms.ColumnHeader();
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.serviceController1 = new System.ServiceProcess.ServiceController();
			this.MainContextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.ctmbtnStartService = new System.Windows.Forms.ToolStripMenuItem();
			this.ctmbtnStopService = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			this.mnuOppdaterService = new System.Windows.Forms.ToolStripMenuItem();
			this.ctmbtnKeybuild = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
			this.ctmbtnEgenskaper = new System.Windows.Forms.ToolStripMenuItem();
			this.countlbl = new System.Windows.Forms.Label();
			this.PreviewLevel = new System.Windows.Forms.ColumnHeader();
			this.statusStrip1.SuspendLayout();
			this.mnuMain.SuspendLayout();
			this.MainContextMenu.SuspendLayout();
			this.SuspendLayout();
			// 
			// statusStrip1
			// 
			this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.lblStatus,
			this.lblVersion});
			this.statusStrip1.Location = new System.Drawing.Point(0, 343);
			this.statusStrip1.Name = "statusStrip1";
			this.statusStrip1.Size = new System.Drawing.Size(786, 22);
			this.statusStrip1.TabIndex = 1;
			this.statusStrip1.Text = "statusStrip1";
			// 
			// lblStatus
			// 
			this.lblStatus.AutoSize = false;
			this.lblStatus.Name = "lblStatus";
			this.lblStatus.Size = new System.Drawing.Size(520, 17);
			this.lblStatus.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblVersion
			// 
			this.lblVersion.AutoSize = false;
			this.lblVersion.BorderStyle = System.Windows.Forms.Border3DStyle.RaisedInner;
			this.lblVersion.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
			this.lblVersion.Name = "lblVersion";
			this.lblVersion.Size = new System.Drawing.Size(251, 17);
			this.lblVersion.Spring = true;
			this.lblVersion.Text = "Version : xx";
			this.lblVersion.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// mnuMain
			// 
			this.mnuMain.AutoSize = false;
			this.mnuMain.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
			this.mnuMain.ImageScalingSize = new System.Drawing.Size(24, 24);
			this.mnuMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.btnNyServer,
			this.btnSlettServer,
			this.btnOppdatere,
			this.btnHjelp,
			this.toolStripSeparator1,
			this.btnSrvStart,
			this.btnSrvStopp});
			this.mnuMain.Location = new System.Drawing.Point(0, 0);
			this.mnuMain.Name = "mnuMain";
			this.mnuMain.Size = new System.Drawing.Size(786, 39);
			this.mnuMain.TabIndex = 2;
			this.mnuMain.Text = "toolStrip1";
			// 
			// btnNyServer
			// 
			this.btnNyServer.Image = ((System.Drawing.Image)(resources.GetObject("btnNyServer.Image")));
			this.btnNyServer.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.btnNyServer.Name = "btnNyServer";
			this.btnNyServer.Size = new System.Drawing.Size(85, 36);
			this.btnNyServer.Text = "Ny Server";
			this.btnNyServer.ToolTipText = "Installere en ny Melrefen server";
			this.btnNyServer.Click += new System.EventHandler(this.btnNyServer_Click);
			// 
			// btnSlettServer
			// 
			this.btnSlettServer.Image = ((System.Drawing.Image)(resources.GetObject("btnSlettServer.Image")));
			this.btnSlettServer.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.btnSlettServer.Name = "btnSlettServer";
			this.btnSlettServer.Size = new System.Drawing.Size(92, 36);
			this.btnSlettServer.Text = "Slett server";
			this.btnSlettServer.Click += new System.EventHandler(this.btnSlettServer_Click);
			// 
			// btnOppdatere
			// 
			this.btnOppdatere.Image = ((System.Drawing.Image)(resources.GetObject("btnOppdatere.Image")));
			this.btnOppdatere.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.btnOppdatere.Name = "btnOppdatere";
			this.btnOppdatere.Size = new System.Drawing.Size(85, 36);
			this.btnOppdatere.Text = "Oppdater";
			this.btnOppdatere.Click += new System.EventHandler(this.btnOppdatere_Click);
			// 
			// btnHjelp
			// 
			this.btnHjelp.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
			this.btnHjelp.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.btnHjelp.Image = ((System.Drawing.Image)(resources.GetObject("btnHjelp.Image")));
			this.btnHjelp.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.btnHjelp.Name = "btnHjelp";
			this.btnHjelp.Padding = new System.Windows.Forms.Padding(0, 0, 10, 0);
			this.btnHjelp.Size = new System.Drawing.Size(38, 36);
			this.btnHjelp.Text = "Vis Informasjon og last ned siste versjon av servicen";
			this.btnHjelp.Click += new System.EventHandler(this.btnHjelp_Click);
			// 
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			this.toolStripSeparator1.Size = new System.Drawing.Size(6, 39);
			// 
			// btnSrvStart
			// 
			this.btnSrvStart.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.btnSrvStart.Enabled = false;
			this.btnSrvStart.Image = ((System.Drawing.Image)(resources.GetObject("btnSrvStart.Image")));
			this.btnSrvStart.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.btnSrvStart.Name = "btnSrvStart";
			this.btnSrvStart.Size = new System.Drawing.Size(28, 36);
			this.btnSrvStart.Text = "Start service";
			this.btnSrvStart.Click += new System.EventHandler(this.btnSrvStart_Click);
			// 
			// btnSrvStopp
			// 
			this.btnSrvStopp.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.btnSrvStopp.Enabled = false;
			this.btnSrvStopp.Image = ((System.Drawing.Image)(resources.GetObject("btnSrvStopp.Image")));
			this.btnSrvStopp.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.btnSrvStopp.Name = "btnSrvStopp";
			this.btnSrvStopp.Size = new System.Drawing.Size(28, 36);
			this.btnSrvStopp.Text = "Stop service";
			this.btnSrvStopp.Click += new System.EventHandler(this.btnSrvStopp_Click);
			// 
			// lvServers
			// 
			this.lvServers.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
			this.img,
			this.ServerNavn,
			this.ServerPort,
			this.MsgPort,
			this.DbPath,
			this.DbVer,
			this.Status,
			this.ServerVer,
			this.PreviewLevel});
			this.lvServers.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lvServers.FullRowSelect = true;
			this.lvServers.HideSelection = false;
			this.lvServers.Location = new System.Drawing.Point(0, 39);
			this.lvServers.MultiSelect = false;
			this.lvServers.Name = "lvServers";
			this.lvServers.ShowGroups = false;
			this.lvServers.Size = new System.Drawing.Size(786, 304);
			this.lvServers.SmallImageList = this.imageList1;
			this.lvServers.TabIndex = 3;
			this.lvServers.UseCompatibleStateImageBehavior = false;
			this.lvServers.View = System.Windows.Forms.View.Details;
			this.lvServers.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.lvServers_ColumnClick);
			this.lvServers.SelectedIndexChanged += new System.EventHandler(this.lvServers_SelectedIndexChanged);
			this.lvServers.MouseClick += new System.Windows.Forms.MouseEventHandler(this.lvServers_MouseClick);
			this.lvServers.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.lvServers_MouseDoubleClick);
			// 
			// img
			// 
			this.img.Text = "";
			this.img.Width = 23;
			// 
			// ServerNavn
			// 
			this.ServerNavn.Text = "ServerNavn";
			this.ServerNavn.Width = 159;
			// 
			// ServerPort
			// 
			this.ServerPort.Text = "TFS-port";
			this.ServerPort.Width = 74;
			// 
			// MsgPort
			// 
			this.MsgPort.Text = "Melrefen port";
			this.MsgPort.Width = 65;
			// 
			// DbPath
			// 
			this.DbPath.Text = "DbPath";
			this.DbPath.Width = 200;
			// 
			// DbVer
			// 
			this.DbVer.Text = "Versjon";
			this.DbVer.Width = 80;
			// 
			// Status
			// 
			this.Status.Text = "Status";
			this.Status.Width = 91;
			// 
			// ServerVer
			// 
			this.ServerVer.Text = "ServerVersjon";
			this.ServerVer.Width = 81;
			// 
			// imageList1
			// 
			this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
			this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
			this.imageList1.Images.SetKeyName(0, "db16.png");
			// 
			// MainContextMenu
			// 
			this.MainContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.ctmbtnStartService,
			this.ctmbtnStopService,
			this.toolStripSeparator2,
			this.mnuOppdaterService,
			this.ctmbtnKeybuild,
			this.toolStripSeparator3,
			this.ctmbtnEgenskaper});
			this.MainContextMenu.Name = "MainContextMenu";
			this.MainContextMenu.Size = new System.Drawing.Size(165, 126);
			this.MainContextMenu.Opening += new System.ComponentModel.CancelEventHandler(this.MainContextMenu_Opening);
			// 
			// ctmbtnStartService
			// 
			this.ctmbtnStartService.Image = ((System.Drawing.Image)(resources.GetObject("ctmbtnStartService.Image")));
			this.ctmbtnStartService.Name = "ctmbtnStartService";
			this.ctmbtnStartService.Size = new System.Drawing.Size(164, 22);
			this.ctmbtnStartService.Text = "Start Service";
			this.ctmbtnStartService.Click += new System.EventHandler(this.ctmbtnStartService_Click);
			// 
			// ctmbtnStopService
			// 
			this.ctmbtnStopService.Image = ((System.Drawing.Image)(resources.GetObject("ctmbtnStopService.Image")));
			this.ctmbtnStopService.Name = "ctmbtnStopService";
			this.ctmbtnStopService.Size = new System.Drawing.Size(164, 22);
			this.ctmbtnStopService.Text = "Stop Service";
			this.ctmbtnStopService.Click += new System.EventHandler(this.ctmbtnStopService_Click);
			// 
			// toolStripSeparator2
			// 
			this.toolStripSeparator2.Name = "toolStripSeparator2";
			this.toolStripSeparator2.Size = new System.Drawing.Size(161, 6);
			// 
			// mnuOppdaterService
			// 
			this.mnuOppdaterService.Name = "mnuOppdaterService";
			this.mnuOppdaterService.Size = new System.Drawing.Size(164, 22);
			this.mnuOppdaterService.Text = "Oppdater Service";
			this.mnuOppdaterService.Click += new System.EventHandler(this.mnuOppdaterService_Click);
			// 
			// ctmbtnKeybuild
			// 
			this.ctmbtnKeybuild.Name = "ctmbtnKeybuild";
			this.ctmbtnKeybuild.Size = new System.Drawing.Size(164, 22);
			this.ctmbtnKeybuild.Text = "Start Keybuild";
			this.ctmbtnKeybuild.Click += new System.EventHandler(this.ctmbtnKeybuild_Click);
			// 
			// toolStripSeparator3
			// 
			this.toolStripSeparator3.Name = "toolStripSeparator3";
			this.toolStripSeparator3.Size = new System.Drawing.Size(161, 6);
			// 
			// ctmbtnEgenskaper
			// 
			this.ctmbtnEgenskaper.Image = ((System.Drawing.Image)(resources.GetObject("ctmbtnEgenskaper.Image")));
			this.ctmbtnEgenskaper.Name = "ctmbtnEgenskaper";
			this.ctmbtnEgenskaper.Size = new System.Drawing.Size(164, 22);
			this.ctmbtnEgenskaper.Text = "Egenskaper";
			this.ctmbtnEgenskaper.Click += new System.EventHandler(this.ctmbtnEgenskaper_Click);
			// 
			// countlbl
			// 
			this.countlbl.AutoSize = true;
			this.countlbl.Location = new System.Drawing.Point(337, 13);
			this.countlbl.Name = "countlbl";
			this.countlbl.Size = new System.Drawing.Size(0, 13);
			this.countlbl.TabIndex = 4;
			// 
			// PreviewLevel
			// 
			this.PreviewLevel.Text = "Preview";
			// 
			// frmMelrefenServerAdmin
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(786, 365);
			this.Controls.Add(this.countlbl);
			this.Controls.Add(this.lvServers);
			this.Controls.Add(this.mnuMain);
			this.Controls.Add(this.statusStrip1);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmMelrefenServerAdmin";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Melrefen Server Admin";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmMelrefenServerAdmin_Closing);
			this.Load += new System.EventHandler(this.frmMelrefenServerAdmin_Load);
			this.statusStrip1.ResumeLayout(false);
			this.statusStrip1.PerformLayout();
			this.mnuMain.ResumeLayout(false);
			this.mnuMain.PerformLayout();
			this.MainContextMenu.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}

	/// <summary>
	/// Compares two ListView rows by the text of one subitem with String.Compare, so numbers sort
	/// as text: a port "10" comes before "9". Casting fails for objects that are not ListViewItem.
	/// </summary>
	public class ListViewItemComparer : IComparer
	{
		/// <summary>
		/// Subitem index to compare; the default 0 compares the item text, which is the service
		/// name.
		/// </summary>
		private int col;
		public ListViewItemComparer()
		{
			col = 0;
		}
		public ListViewItemComparer(int column)
		{
			col = column;
		}
		public int Compare(object x, object y)
		{
			return String.Compare(((ListViewItem)x).SubItems[col].Text, ((ListViewItem)y).SubItems[col].Text);
		}
	}

}
