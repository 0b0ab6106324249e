using System.Windows.Forms;

namespace SyroTec
{
    /// <summary>
    /// Log window for the steps of an upgrade, one line for each AddToLog.
    /// </summary>
    public class frmLogg : Form
    {
        private ListBox lbLogg;

        public frmLogg()
        {
            lbLogg = new ListBox();
            lbLogg.Dock = DockStyle.Fill;
            lbLogg.IntegralHeight = false;
            this.Controls.Add(lbLogg);
            this.ClientSize = new System.Drawing.Size(420, 220);
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Logg";
        }

        public void AddToLog(string text)
        {
            lbLogg.Items.Add(text);
            lbLogg.TopIndex = lbLogg.Items.Count - 1;
            Application.DoEvents();
        }
    }
}
