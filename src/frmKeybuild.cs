/*
 * Shows a small fixed dialog that asks a service to run keybuild over a cNetwork connection and
 * turns its reply into a status text. The constructor only builds the controls and hooks Shown.
 * All network work happens in frmKeybuild_Shown on the UI thread, and the Lukk button closes the
 * dialog with DialogResult.OK whatever the outcome.
 */
using System;
using System.Windows.Forms;
using SyroTec.Models;

namespace SyroTec
{
    /// <summary>
    /// Asks the service on its Melrefen port to run keybuild and shows the answer.
    /// </summary>
    public class frmKeybuild : Form
    {
        private string _host;
        private int _port;
        private Label lblStatus;
        private Button btnLukk;

        /// <summary>
        /// host and port are kept for the Shown handler; dbpath only goes into the first status
        /// text.
        /// </summary>
        public frmKeybuild(string host, int port, string dbpath, string instpath)
        {
            _host = host;
            _port = port;
            lblStatus = new Label();
            lblStatus.SetBounds(12, 12, 360, 40);
            lblStatus.Text = "Starter keybuild for " + dbpath + " ...";
            btnLukk = new Button();
            btnLukk.SetBounds(297, 60, 75, 23);
            btnLukk.Text = "Lukk";
            // With DialogResult set, a click closes the modal dialog with OK, and AcceptButton
            // below lets Enter do the same.
            btnLukk.DialogResult = DialogResult.OK;
            this.Controls.Add(lblStatus);
            this.Controls.Add(btnLukk);
            this.AcceptButton = btnLukk;
            this.ClientSize = new System.Drawing.Size(384, 95);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Keybuild";
            // The exchange starts from Shown rather than here, so the starting text is already on
            // screen when the call begins.
            this.Shown += frmKeybuild_Shown;
        }

        private void frmKeybuild_Shown(object sender, EventArgs e)
        {
            // DoEvents lets the label and the wait cursor paint before the synchronous exchange
            // holds the UI thread.
            Cursor = Cursors.WaitCursor;
            Application.DoEvents();
            using (cNetwork network = new cNetwork(_host, _port))
            {
                if (!network.Connect())
                {
                    lblStatus.Text = "Fikk ikke kontakt med servicen på port " + _port;
                }
                else
                {
                    network.SendMessage(cNetwork.MSG_RUN_KEYBUILD);
                    // Only one reply is read, and any value other than the three known codes gives
                    // the unknown-answer text.
                    switch (network.GetMessage())
                    {
                        case cNetwork.MSG_OK:
                            lblStatus.Text = "Keybuild er utført OK";
                            break;
                        case cNetwork.MSG_ERROR_KEYBUILD:
                            lblStatus.Text = "Feil ved keybuild";
                            break;
                        case cNetwork.MSG_ERROR_REVISE_BUSY:
                            lblStatus.Text = "Servicen er opptatt, prøv igjen senere";
                            break;
                        default:
                            lblStatus.Text = "Ukjent svar fra servicen";
                            break;
                    }
                }
            }
            Cursor = Cursors.Default;
        }
    }
}
