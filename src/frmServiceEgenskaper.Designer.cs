namespace SyroTec
{
	partial class frmServiceEgenskaper
	{
		private System.ComponentModel.IContainer components = null;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmServiceEgenskaper));
			this.grpSettings = new System.Windows.Forms.GroupBox();
			this.txtInstallPath = new System.Windows.Forms.TextBox();
			this.label9 = new System.Windows.Forms.Label();
			this.txtNumSessions = new System.Windows.Forms.TextBox();
			this.label8 = new System.Windows.Forms.Label();
			this.btnGetDocPath = new System.Windows.Forms.Button();
			this.txtDocPath = new System.Windows.Forms.TextBox();
			this.label7 = new System.Windows.Forms.Label();
			this.btnGetDbpath = new System.Windows.Forms.Button();
			this.lblServiceStatus = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.cmbLogglevel = new System.Windows.Forms.ComboBox();
			this.label4 = new System.Windows.Forms.Label();
			this.txtDbPath = new System.Windows.Forms.TextBox();
			this.label5 = new System.Windows.Forms.Label();
			this.txtMsgPort = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.txtServerPort = new System.Windows.Forms.TextBox();
			this.txtServerName = new System.Windows.Forms.TextBox();
			this.txtInstallFolder = new System.Windows.Forms.TextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.lblPath = new System.Windows.Forms.Label();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.btnRestart = new System.Windows.Forms.Button();
			this.btnStartStop = new System.Windows.Forms.Button();
			this.btnAvbryt = new System.Windows.Forms.Button();
			this.btnLagre = new System.Windows.Forms.Button();
			this.label10 = new System.Windows.Forms.Label();
			this.nudPreviewLevel = new System.Windows.Forms.NumericUpDown();
			this.grpSettings.SuspendLayout();
			this.groupBox1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.nudPreviewLevel)).BeginInit();
			this.SuspendLayout();
			// 
			// grpSettings
			// 
			this.grpSettings.Controls.Add(this.nudPreviewLevel);
			this.grpSettings.Controls.Add(this.label10);
			this.grpSettings.Controls.Add(this.txtInstallPath);
			this.grpSettings.Controls.Add(this.label9);
			this.grpSettings.Controls.Add(this.txtNumSessions);
			this.grpSettings.Controls.Add(this.label8);
			this.grpSettings.Controls.Add(this.btnGetDocPath);
			this.grpSettings.Controls.Add(this.txtDocPath);
			this.grpSettings.Controls.Add(this.label7);
			this.grpSettings.Controls.Add(this.btnGetDbpath);
			this.grpSettings.Controls.Add(this.lblServiceStatus);
			this.grpSettings.Controls.Add(this.label6);
			this.grpSettings.Controls.Add(this.cmbLogglevel);
			this.grpSettings.Controls.Add(this.label4);
			this.grpSettings.Controls.Add(this.txtDbPath);
			this.grpSettings.Controls.Add(this.label5);
			this.grpSettings.Controls.Add(this.txtMsgPort);
			this.grpSettings.Controls.Add(this.label1);
			this.grpSettings.Controls.Add(this.txtServerPort);
			this.grpSettings.Controls.Add(this.txtServerName);
			this.grpSettings.Controls.Add(this.txtInstallFolder);
			this.grpSettings.Controls.Add(this.label3);
			this.grpSettings.Controls.Add(this.label2);
			this.grpSettings.Controls.Add(this.lblPath);
			this.grpSettings.Location = new System.Drawing.Point(15, 12);
			this.grpSettings.Name = "grpSettings";
			this.grpSettings.Size = new System.Drawing.Size(344, 336);
			this.grpSettings.TabIndex = 2;
			this.grpSettings.TabStop = false;
			this.grpSettings.Text = "Melrefen Service Innstillinger";
			// 
			// txtInstallPath
			// 
			this.txtInstallPath.Enabled = false;
			this.txtInstallPath.Location = new System.Drawing.Point(24, 185);
			this.txtInstallPath.Name = "txtInstallPath";
			this.txtInstallPath.Size = new System.Drawing.Size(280, 20);
			this.txtInstallPath.TabIndex = 21;
			this.txtInstallPath.TextChanged += new System.EventHandler(this.txtFields_Changed);
			// 
			// label9
			// 
			this.label9.AutoSize = true;
			this.label9.Location = new System.Drawing.Point(22, 169);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(80, 13);
			this.label9.TabIndex = 20;
			this.label9.Text = "Installasjons-sti:";
			// 
			// txtNumSessions
			// 
			this.txtNumSessions.Enabled = false;
			this.txtNumSessions.Location = new System.Drawing.Point(260, 309);
			this.txtNumSessions.Name = "txtNumSessions";
			this.txtNumSessions.Size = new System.Drawing.Size(43, 20);
			this.txtNumSessions.TabIndex = 19;
			this.txtNumSessions.TextChanged += new System.EventHandler(this.txtFields_Changed);
			// 
			// label8
			// 
			this.label8.AutoSize = true;
			this.label8.Location = new System.Drawing.Point(171, 312);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(83, 13);
			this.label8.TabIndex = 18;
			this.label8.Text = "Antall sessioner:";
			// 
			// btnGetDocPath
			// 
			this.btnGetDocPath.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnGetDocPath.Image = ((System.Drawing.Image)(resources.GetObject("btnGetDocPath.Image")));
			this.btnGetDocPath.Location = new System.Drawing.Point(312, 146);
			this.btnGetDocPath.Name = "btnGetDocPath";
			this.btnGetDocPath.Size = new System.Drawing.Size(23, 20);
			this.btnGetDocPath.TabIndex = 17;
			this.btnGetDocPath.UseVisualStyleBackColor = true;
			this.btnGetDocPath.Click += new System.EventHandler(this.btnGetDocPath_Click);
			// 
			// txtDocPath
			// 
			this.txtDocPath.Location = new System.Drawing.Point(25, 146);
			this.txtDocPath.Name = "txtDocPath";
			this.txtDocPath.Size = new System.Drawing.Size(280, 20);
			this.txtDocPath.TabIndex = 15;
			this.txtDocPath.TextChanged += new System.EventHandler(this.txtFields_Changed);
			// 
			// label7
			// 
			this.label7.AutoSize = true;
			this.label7.Location = new System.Drawing.Point(22, 129);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(139, 13);
			this.label7.TabIndex = 16;
			this.label7.Text = "Rotkatalog for dokumenter :";
			// 
			// btnGetDbpath
			// 
			this.btnGetDbpath.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnGetDbpath.Image = ((System.Drawing.Image)(resources.GetObject("btnGetDbpath.Image")));
			this.btnGetDbpath.Location = new System.Drawing.Point(312, 107);
			this.btnGetDbpath.Name = "btnGetDbpath";
			this.btnGetDbpath.Size = new System.Drawing.Size(23, 20);
			this.btnGetDbpath.TabIndex = 14;
			this.btnGetDbpath.UseVisualStyleBackColor = true;
			this.btnGetDbpath.Click += new System.EventHandler(this.btngetDbpath_Click);
			// 
			// lblServiceStatus
			// 
			this.lblServiceStatus.AutoSize = true;
			this.lblServiceStatus.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblServiceStatus.ForeColor = System.Drawing.Color.Blue;
			this.lblServiceStatus.Location = new System.Drawing.Point(219, 14);
			this.lblServiceStatus.Name = "lblServiceStatus";
			this.lblServiceStatus.Size = new System.Drawing.Size(85, 29);
			this.lblServiceStatus.TabIndex = 13;
			this.lblServiceStatus.Text = "Status ";
			// 
			// label6
			// 
			this.label6.AutoSize = true;
			this.label6.Location = new System.Drawing.Point(162, 26);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(43, 13);
			this.label6.TabIndex = 12;
			this.label6.Text = "Status :";
			// 
			// cmbLogglevel
			// 
			this.cmbLogglevel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbLogglevel.FormattingEnabled = true;
			this.cmbLogglevel.Items.AddRange(new object[] {
			"Error",
			"Debug",
			"Info"});
			this.cmbLogglevel.Location = new System.Drawing.Point(89, 257);
			this.cmbLogglevel.Name = "cmbLogglevel";
			this.cmbLogglevel.Size = new System.Drawing.Size(72, 21);
			this.cmbLogglevel.TabIndex = 5;
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(22, 260);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(62, 13);
			this.label4.TabIndex = 9;
			this.label4.Text = "Logg level :";
			// 
			// txtDbPath
			// 
			this.txtDbPath.Location = new System.Drawing.Point(25, 107);
			this.txtDbPath.Name = "txtDbPath";
			this.txtDbPath.Size = new System.Drawing.Size(280, 20);
			this.txtDbPath.TabIndex = 2;
			this.txtDbPath.TextChanged += new System.EventHandler(this.txtFields_Changed);
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.Location = new System.Drawing.Point(22, 90);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(72, 13);
			this.label5.TabIndex = 11;
			this.label5.Text = "Database sti :";
			// 
			// txtMsgPort
			// 
			this.txtMsgPort.Location = new System.Drawing.Point(260, 282);
			this.txtMsgPort.Name = "txtMsgPort";
			this.txtMsgPort.Size = new System.Drawing.Size(43, 20);
			this.txtMsgPort.TabIndex = 7;
			this.txtMsgPort.Text = "1640";
			this.txtMsgPort.TextChanged += new System.EventHandler(this.txtFields_Changed);
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(188, 285);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(67, 13);
			this.label1.TabIndex = 7;
			this.label1.Text = "Melrefen  port :";
			// 
			// txtServerPort
			// 
			this.txtServerPort.Location = new System.Drawing.Point(260, 257);
			this.txtServerPort.Name = "txtServerPort";
			this.txtServerPort.Size = new System.Drawing.Size(43, 20);
			this.txtServerPort.TabIndex = 6;
			this.txtServerPort.Text = "1630";
			this.txtServerPort.TextChanged += new System.EventHandler(this.txtFields_Changed);
			// 
			// txtServerName
			// 
			this.txtServerName.Enabled = false;
			this.txtServerName.Location = new System.Drawing.Point(104, 221);
			this.txtServerName.Name = "txtServerName";
			this.txtServerName.Size = new System.Drawing.Size(201, 20);
			this.txtServerName.TabIndex = 4;
			this.txtServerName.TextChanged += new System.EventHandler(this.txtFields_Changed);
			// 
			// txtInstallFolder
			// 
			this.txtInstallFolder.Enabled = false;
			this.txtInstallFolder.Location = new System.Drawing.Point(24, 67);
			this.txtInstallFolder.Name = "txtInstallFolder";
			this.txtInstallFolder.Size = new System.Drawing.Size(280, 20);
			this.txtInstallFolder.TabIndex = 0;
			this.txtInstallFolder.TextChanged += new System.EventHandler(this.txtFields_Changed);
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(201, 260);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(54, 13);
			this.label3.TabIndex = 2;
			this.label3.Text = "TFS port :";
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label2.Location = new System.Drawing.Point(21, 224);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(76, 13);
			this.label2.TabIndex = 1;
			this.label2.Text = "Service navn :";
			// 
			// lblPath
			// 
			this.lblPath.AutoSize = true;
			this.lblPath.Location = new System.Drawing.Point(21, 50);
			this.lblPath.Name = "lblPath";
			this.lblPath.Size = new System.Drawing.Size(140, 13);
			this.lblPath.TabIndex = 0;
			this.lblPath.Text = "Service plassering (mappe) :";
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.btnRestart);
			this.groupBox1.Controls.Add(this.btnStartStop);
			this.groupBox1.Controls.Add(this.btnAvbryt);
			this.groupBox1.Controls.Add(this.btnLagre);
			this.groupBox1.Location = new System.Drawing.Point(15, 347);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(347, 87);
			this.groupBox1.TabIndex = 3;
			this.groupBox1.TabStop = false;
			// 
			// btnRestart
			// 
			this.btnRestart.Location = new System.Drawing.Point(19, 49);
			this.btnRestart.Name = "btnRestart";
			this.btnRestart.Size = new System.Drawing.Size(80, 30);
			this.btnRestart.TabIndex = 3;
			this.btnRestart.Text = "Restart";
			this.btnRestart.UseVisualStyleBackColor = true;
			this.btnRestart.Click += new System.EventHandler(this.btnRestart_Click);
			// 
			// btnStartStop
			// 
			this.btnStartStop.Location = new System.Drawing.Point(19, 13);
			this.btnStartStop.Name = "btnStartStop";
			this.btnStartStop.Size = new System.Drawing.Size(80, 30);
			this.btnStartStop.TabIndex = 2;
			this.btnStartStop.Text = "Start/Stop";
			this.btnStartStop.UseVisualStyleBackColor = true;
			this.btnStartStop.Click += new System.EventHandler(this.btnStartStop_Click);
			// 
			// btnAvbryt
			// 
			this.btnAvbryt.Image = ((System.Drawing.Image)(resources.GetObject("btnAvbryt.Image")));
			this.btnAvbryt.Location = new System.Drawing.Point(145, 47);
			this.btnAvbryt.Name = "btnAvbryt";
			this.btnAvbryt.Size = new System.Drawing.Size(92, 32);
			this.btnAvbryt.TabIndex = 1;
			this.btnAvbryt.Text = "  Avbryt";
			this.btnAvbryt.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.btnAvbryt.UseVisualStyleBackColor = true;
			this.btnAvbryt.Click += new System.EventHandler(this.btnAvbryt_Click);
			// 
			// btnLagre
			// 
			this.btnLagre.Image = ((System.Drawing.Image)(resources.GetObject("btnLagre.Image")));
			this.btnLagre.Location = new System.Drawing.Point(243, 47);
			this.btnLagre.Name = "btnLagre";
			this.btnLagre.Size = new System.Drawing.Size(92, 32);
			this.btnLagre.TabIndex = 0;
			this.btnLagre.Text = "  Lagre";
			this.btnLagre.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.btnLagre.UseVisualStyleBackColor = true;
			this.btnLagre.Click += new System.EventHandler(this.btnLagre_Click);
			// 
			// label10
			// 
			this.label10.AutoSize = true;
			this.label10.Location = new System.Drawing.Point(22, 285);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(51, 13);
			this.label10.TabIndex = 22;
			this.label10.Text = "Preview :";
			// 
			// nudPreviewLevel
			// 
			this.nudPreviewLevel.Location = new System.Drawing.Point(89, 282);
			this.nudPreviewLevel.Name = "nudPreviewLevel";
			this.nudPreviewLevel.Size = new System.Drawing.Size(72, 20);
			this.nudPreviewLevel.TabIndex = 23;
			// 
			// frmServiceEgenskaper
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(374, 443);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.grpSettings);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmServiceEgenskaper";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Egenskaper";
			this.Load += new System.EventHandler(this.frmServiceEgenskaper_Load);
			this.grpSettings.ResumeLayout(false);
			this.grpSettings.PerformLayout();
			this.groupBox1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.nudPreviewLevel)).EndInit();
			this.ResumeLayout(false);
		}

		private System.Windows.Forms.GroupBox grpSettings;
		private System.Windows.Forms.ComboBox cmbLogglevel;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.TextBox txtDbPath;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.TextBox txtMsgPort;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox txtServerPort;
		private System.Windows.Forms.TextBox txtServerName;
		private System.Windows.Forms.TextBox txtInstallFolder;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label lblPath;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Button btnAvbryt;
		private System.Windows.Forms.Button btnLagre;
		private System.Windows.Forms.Label lblServiceStatus;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Button btnGetDbpath;
		private System.Windows.Forms.Button btnGetDocPath;
		private System.Windows.Forms.TextBox txtDocPath;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.TextBox txtNumSessions;
		private System.Windows.Forms.TextBox txtInstallPath;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.Button btnRestart;
		private System.Windows.Forms.Button btnStartStop;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.NumericUpDown nudPreviewLevel;
	}
}
