namespace SyroTec
{
    partial class frmDownloadProgress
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
            this.lbToDo = new System.Windows.Forms.ListBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.pgDownload = new System.Windows.Forms.ProgressBar();
            this.lbOperation = new System.Windows.Forms.Label();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.lbFinished = new System.Windows.Forms.ListBox();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.lbToDo);
            this.groupBox1.Location = new System.Drawing.Point(13, 13);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(467, 148);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Gjenstår å laste ned";
            // 
            // lbToDo
            // 
            this.lbToDo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbToDo.FormattingEnabled = true;
            this.lbToDo.Location = new System.Drawing.Point(3, 16);
            this.lbToDo.Name = "lbToDo";
            this.lbToDo.Size = new System.Drawing.Size(461, 129);
            this.lbToDo.TabIndex = 0;
            this.lbToDo.SelectedIndexChanged += new System.EventHandler(this.lbToDo_SelectedIndexChanged);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.pgDownload);
            this.groupBox2.Controls.Add(this.lbOperation);
            this.groupBox2.Location = new System.Drawing.Point(13, 168);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(464, 92);
            this.groupBox2.TabIndex = 1;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Framdrift";
            // 
            // pgDownload
            // 
            this.pgDownload.Location = new System.Drawing.Point(9, 49);
            this.pgDownload.Name = "pgDownload";
            this.pgDownload.Size = new System.Drawing.Size(436, 23);
            this.pgDownload.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
            this.pgDownload.TabIndex = 1;
            // 
            // lbOperation
            // 
            this.lbOperation.AutoSize = true;
            this.lbOperation.Location = new System.Drawing.Point(6, 16);
            this.lbOperation.Name = "lbOperation";
            this.lbOperation.Size = new System.Drawing.Size(35, 13);
            this.lbOperation.TabIndex = 0;
            this.lbOperation.Text = "label1";
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.lbFinished);
            this.groupBox3.Location = new System.Drawing.Point(13, 267);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(464, 128);
            this.groupBox3.TabIndex = 2;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Utført";
            // 
            // lbFinished
            // 
            this.lbFinished.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbFinished.FormattingEnabled = true;
            this.lbFinished.Location = new System.Drawing.Point(3, 16);
            this.lbFinished.Name = "lbFinished";
            this.lbFinished.Size = new System.Drawing.Size(458, 109);
            this.lbFinished.TabIndex = 0;
            // 
            // frmDownloadProgress
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(491, 407);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Name = "frmDownloadProgress";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Nedlasting";
            this.Activated += new System.EventHandler(this.frmDownloadProgress_Activated);
            this.Load += new System.EventHandler(this.frmDownloadProgress_Load);
            this.Shown += new System.EventHandler(this.frmDownloadProgress_Shown);
            this.groupBox1.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.ListBox lbToDo;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.ProgressBar pgDownload;
        private System.Windows.Forms.Label lbOperation;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.ListBox lbFinished;
    }
}
