namespace SyroTec
{
    partial class frmUpgradeService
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
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.tbNumSessions = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.tbServiceName = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.btCancel = new System.Windows.Forms.Button();
            this.btDownloadServices = new System.Windows.Forms.Button();
            this.btDoUpgrade = new System.Windows.Forms.Button();
            this.cbNewVersion = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.tbCurrentVersion = new System.Windows.Forms.TextBox();
            this.tbDataFolder = new System.Windows.Forms.TextBox();
            this.tbServiceFolder = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.tbDocumentRoot = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.tbDocumentRoot);
            this.groupBox1.Controls.Add(this.label7);
            this.groupBox1.Controls.Add(this.tbNumSessions);
            this.groupBox1.Controls.Add(this.label6);
            this.groupBox1.Controls.Add(this.tbServiceName);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this.btCancel);
            this.groupBox1.Controls.Add(this.btDownloadServices);
            this.groupBox1.Controls.Add(this.btDoUpgrade);
            this.groupBox1.Controls.Add(this.cbNewVersion);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.tbCurrentVersion);
            this.groupBox1.Controls.Add(this.tbDataFolder);
            this.groupBox1.Controls.Add(this.tbServiceFolder);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Location = new System.Drawing.Point(12, 13);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(400, 269);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Informasjon om service";
            // 
            // tbNumSessions
            // 
            this.tbNumSessions.Enabled = false;
            this.tbNumSessions.Location = new System.Drawing.Point(109, 150);
            this.tbNumSessions.Name = "tbNumSessions";
            this.tbNumSessions.Size = new System.Drawing.Size(272, 20);
            this.tbNumSessions.TabIndex = 14;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(10, 153);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(78, 13);
            this.label6.TabIndex = 13;
            this.label6.Text = "Antall sesjoner:";
            // 
            // tbServiceName
            // 
            this.tbServiceName.Enabled = false;
            this.tbServiceName.Location = new System.Drawing.Point(109, 21);
            this.tbServiceName.Name = "tbServiceName";
            this.tbServiceName.Size = new System.Drawing.Size(272, 20);
            this.tbServiceName.TabIndex = 12;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(10, 24);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(70, 13);
            this.label5.TabIndex = 11;
            this.label5.Text = "Service-navn";
            // 
            // btCancel
            // 
            this.btCancel.Location = new System.Drawing.Point(143, 222);
            this.btCancel.Name = "btCancel";
            this.btCancel.Size = new System.Drawing.Size(116, 31);
            this.btCancel.TabIndex = 10;
            this.btCancel.Text = "Avbryt";
            this.btCancel.UseVisualStyleBackColor = true;
            this.btCancel.Click += new System.EventHandler(this.btCancel_Click);
            // 
            // btDownloadServices
            // 
            this.btDownloadServices.Image = global::SyroTec.Properties.Resources.DownloadFolder16;
            this.btDownloadServices.Location = new System.Drawing.Point(358, 182);
            this.btDownloadServices.Margin = new System.Windows.Forms.Padding(0);
            this.btDownloadServices.Name = "btDownloadServices";
            this.btDownloadServices.Size = new System.Drawing.Size(23, 23);
            this.btDownloadServices.TabIndex = 9;
            this.btDownloadServices.UseVisualStyleBackColor = true;
            this.btDownloadServices.Click += new System.EventHandler(this.btDownloadServices_Click);
            // 
            // btDoUpgrade
            // 
            this.btDoUpgrade.Location = new System.Drawing.Point(265, 222);
            this.btDoUpgrade.Name = "btDoUpgrade";
            this.btDoUpgrade.Size = new System.Drawing.Size(116, 31);
            this.btDoUpgrade.TabIndex = 8;
            this.btDoUpgrade.Text = "Start oppdatering";
            this.btDoUpgrade.UseVisualStyleBackColor = true;
            this.btDoUpgrade.Click += new System.EventHandler(this.btDoUpgrade_Click);
            // 
            // cbNewVersion
            // 
            this.cbNewVersion.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbNewVersion.FormattingEnabled = true;
            this.cbNewVersion.Location = new System.Drawing.Point(73, 183);
            this.cbNewVersion.Name = "cbNewVersion";
            this.cbNewVersion.Size = new System.Drawing.Size(278, 21);
            this.cbNewVersion.TabIndex = 7;
            this.cbNewVersion.SelectedIndexChanged += new System.EventHandler(this.cbNewVersion_SelectedIndexChanged);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(10, 187);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(57, 13);
            this.label4.TabIndex = 6;
            this.label4.Text = "Ny versjon";
            // 
            // tbCurrentVersion
            // 
            this.tbCurrentVersion.Enabled = false;
            this.tbCurrentVersion.Location = new System.Drawing.Point(109, 123);
            this.tbCurrentVersion.Name = "tbCurrentVersion";
            this.tbCurrentVersion.Size = new System.Drawing.Size(272, 20);
            this.tbCurrentVersion.TabIndex = 5;
            // 
            // tbDataFolder
            // 
            this.tbDataFolder.Enabled = false;
            this.tbDataFolder.Location = new System.Drawing.Point(109, 71);
            this.tbDataFolder.Name = "tbDataFolder";
            this.tbDataFolder.Size = new System.Drawing.Size(272, 20);
            this.tbDataFolder.TabIndex = 4;
            // 
            // tbServiceFolder
            // 
            this.tbServiceFolder.Enabled = false;
            this.tbServiceFolder.Location = new System.Drawing.Point(109, 47);
            this.tbServiceFolder.Name = "tbServiceFolder";
            this.tbServiceFolder.Size = new System.Drawing.Size(272, 20);
            this.tbServiceFolder.TabIndex = 3;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(10, 126);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(92, 13);
            this.label3.TabIndex = 2;
            this.label3.Text = "Gjeldende versjon";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(10, 74);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(80, 13);
            this.label2.TabIndex = 1;
            this.label2.Text = "Service-release";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(10, 50);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(78, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Service-mappe";
            // 
            // tbDocumentRoot
            // 
            this.tbDocumentRoot.Enabled = false;
            this.tbDocumentRoot.Location = new System.Drawing.Point(109, 97);
            this.tbDocumentRoot.Name = "tbDocumentRoot";
            this.tbDocumentRoot.Size = new System.Drawing.Size(272, 20);
            this.tbDocumentRoot.TabIndex = 16;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(10, 100);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(88, 13);
            this.label7.TabIndex = 15;
            this.label7.Text = "Dokumentmappe";
            // 
            // frmUpgradeService
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(424, 294);
            this.Controls.Add(this.groupBox1);
            this.Name = "frmUpgradeService";
            this.Text = "Oppdater Service";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Button btDownloadServices;
        private System.Windows.Forms.Button btDoUpgrade;
        private System.Windows.Forms.ComboBox cbNewVersion;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox tbCurrentVersion;
        private System.Windows.Forms.TextBox tbDataFolder;
        private System.Windows.Forms.TextBox tbServiceFolder;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btCancel;
        private System.Windows.Forms.TextBox tbServiceName;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox tbNumSessions;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox tbDocumentRoot;
        private System.Windows.Forms.Label label7;
    }
}
