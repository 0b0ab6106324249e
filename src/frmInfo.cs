/*
 * Lets the user choose service versions from a server list and download them. GetVersion fetches
 * an XML list over HTTP and turns each entry into an InstallItem. frmInfo_Shown loads the list
 * when the form opens, and the check button or the beta checkbox reloads it; lbService is filled
 * with either only beta or only non-beta entries, and the last one is checked. The download button
 * builds a folder for each checked item under SetupFiles or SetupFiles2, rejects dbVersion values
 * that would leave that folder, and passes the list to a modal frmDownloadProgress. An OK result
 * from that dialog sets this form's DialogResult to OK as well.
 */
using SyroTec.Models;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Windows.Forms;
using System.Xml;

namespace SyroTec
{
    public partial class frmInfo : Form
    {
        /// <summary>
        /// Reset at the start of each GetVersion call and incremented once per beta entry.
        /// </summary>
        int numberOfBetas = 0;
       
        /// <summary>
        /// Filled in frmInfo_Shown with every fetched version, betas included.
        /// </summary>
        List<InstallItem> InstallServices;
        public frmInfo()
        {
            InitializeComponent();
            InstallServices = new List<InstallItem>();
        }

        
        private void frmInfo_Load(object sender, EventArgs e)
        {
        }
      
        /// <summary>
        /// Fetches the list again and refills lbService according to the beta checkbox: checked
        /// shows only betas, unchecked shows only non-betas. If the fetch fails, the method returns
        /// and leaves the current list unchanged.
        /// </summary>
        private void btnCheckMelrefenServiceVersion_Click(object sender, EventArgs e)
        {
            var versions = GetVersion(VersionType.MelrefenService);
            if (versions == null)
                return;
            lbService.Items.Clear();
            for(int i = 0; i<versions.Count();i++)
            {
                if(cbShowBeta.Checked && versions[i].Beta==true)
                {
                    lbService.Items.Add(versions[i]);
                }
                if(!cbShowBeta.Checked && versions[i].Beta == false)
                {
                    lbService.Items.Add(versions[i]);
                }
            }
            // Guards against an empty filter result, where Count-1 would be -1.
            if (lbService.Items.Count > 0)
                lbService.SetItemChecked(lbService.Items.Count-1, true);
        }
        /// <summary>
        /// Returns null when the type has no endpoint, or when any exception occurs, after showing
        /// its message. Otherwise it returns one InstallItem per Service or Melrefen node, in
        /// document order. Child names are matched case-insensitively, unknown children are
        /// ignored, and fields with no matching child keep their defaults.
        /// </summary>
        private List<InstallItem> GetVersion(VersionType vt)
        {
            numberOfBetas = 0;
            List<InstallItem> retVal = new List<InstallItem>();            
            using (WebClient client = new WebClient())
            {
                client.Proxy = null;
                try
                {
                    Stream stream;
                    if (vt == VersionType.MelrefenService)
                    {
                        stream = client.OpenRead("http://update.example/MelrefenServer/GetAvailableServiceVersions.php?ver=2");
                    }
                    else if (vt == VersionType.Melrefen)
                    {
                        stream = client.OpenRead("http://update.example/MelrefenServer/GetAvailableMelrefenVersions.php");
                    }
                    else
                    {
                        return null;
                    }


                    XmlDocument xmlDocument = new XmlDocument();
                    // With no resolver, the document cannot load external entities or DTDs.
                    xmlDocument.XmlResolver = null;
                    // Closes the response stream after loading, even when parsing throws.
                    using (stream)
                    {
                        xmlDocument.Load(stream);
                    }
                    // Service lists are read from /Services/Service and every other list from
                    // /Cordels/Melrefen.
                    foreach (XmlNode Node in (vt == VersionType.MelrefenService ? xmlDocument.SelectNodes("/Services/Service") : xmlDocument.SelectNodes("/Cordels/Melrefen")))
                    {
                        InstallItem ii = new InstallItem();
                        ii.Type = vt;
                        foreach (XmlNode nd in Node.ChildNodes)
                        {
                            switch (nd.Name.ToLower())
                            {
                                case "dbversion":
                                    ii.dbVersion = nd.InnerText;
                                    break;
                                // Both element names fill Release; if a node has both, the later
                                // one wins.
                                case "release":
                                case "version":
                                    ii.Release = nd.InnerText;
                                    break;
                                case "cordelversion":
                                    ii.MelrefenVersion = nd.InnerText;
                                    break;
                                case "beta":
                                    if (nd.InnerText.Length > 0)
                                    {
                                        // The text is parsed as a 16-bit integer, so "0" gives
                                        // false and any other number gives true. Text such as
                                        // "true" throws, and the catch then makes the whole fetch
                                        // return null.
                                        ii.Beta = Convert.ToBoolean(Convert.ToInt16(nd.InnerText));
                                    }
                                    else
                                    {
                                        ii.Beta = false;
                                    }
                                    break;
                                case "serviceversion":
                                    if (nd.InnerText.Length > 0)
                                    {
                                        ii.ServiceVersion = Convert.ToInt32(nd.InnerText);
                                    }
                                    else
                                    {
                                        // An empty value falls back to 1, which later selects the
                                        // SetupFiles folder rather than SetupFiles2.
                                        ii.ServiceVersion = 1;
                                    }
                                    break;

                            }
                        }
                        if(ii.Beta == true)
                        {
                            numberOfBetas++;
                        }
                        retVal.Add(ii);                        
                    }
                    return retVal;
                }
                catch (UriFormatException ex)
                {
                    MessageBox.Show(ex.Message, "Feil", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return null;
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, "Feil", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return null;
                }
            }
        }
        /// <summary>
        /// Builds the target folder for each checked item: SetupFiles2 under the startup folder
        /// when ServiceVersion is 2, otherwise SetupFiles, with dbVersion as a subfolder. Items
        /// that fail the path check are reported and skipped. For example, dbVersion "..\x"
        /// resolves to a sibling of the base folder and is left out. With nothing checked, the
        /// progress form still opens with an empty list.
        /// </summary>
        private void btnDownloadMelrefenService_Click(object sender, EventArgs e)
        {
            List<InstallItem> downloads = new List<InstallItem>();
            foreach (InstallItem Item in lbService.CheckedItems)
            {
                string LocalPath;
                string BaseFolder;
                if (Item.ServiceVersion == 2)
                {
                    BaseFolder = System.IO.Path.Combine(Application.StartupPath, "SetupFiles2");
                }
                else
                {
                    BaseFolder = System.IO.Path.Combine(Application.StartupPath, "SetupFiles");
                }
                LocalPath = System.IO.Path.Combine(BaseFolder, Item.dbVersion);
                if (!IsInsideFolder(BaseFolder, LocalPath))
                {
                    MessageBox.Show("Ugyldig versjon: " + Item.dbVersion, "Feil", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    continue;
                }
                    
                // Runs only for items that passed the path check.
                tools.PrepareLocalPath(LocalPath);
                Item.LocalPath = LocalPath;
                downloads.Add(Item);
            }            
            using (frmDownloadProgress f = new frmDownloadProgress(downloads))
            {
                f.ShowDialog();
                // The progress form sets OK itself after its last item.
                if (f.DialogResult == DialogResult.OK)
                {
                    f.Close();
                    DialogResult = DialogResult.OK;
                }
            }
            
        }
        
        /// <summary>
        /// Resolves both paths to their full form, trims trailing separators, and compares them
        /// case-insensitively. A path counts as inside when it equals the base or starts with the
        /// base plus a separator. The separator matters: "C:\app\SetupFiles2\7" fails against root
        /// "C:\app\SetupFiles" because "C:\app\SetupFiles\" is not a prefix of it.
        /// </summary>
        private static bool IsInsideFolder(string baseFolder, string path)
        {
            string root = Path.GetFullPath(baseFolder).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);
            string full = Path.GetFullPath(path).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);
            return full.Equals(root, StringComparison.OrdinalIgnoreCase)
                || full.StartsWith(root + Path.DirectorySeparatorChar, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Loads the list once when the form appears. Unlike the check button, it also stores every
        /// version in InstallServices with its fetch index. It lists only non-beta entries, and
        /// only while the beta box is unchecked. It then enables the list, the download button and
        /// the select-all box, and hides the check button.
        /// </summary>
        private void frmInfo_Shown(object sender, EventArgs e)
        {
            var versions = GetVersion(VersionType.MelrefenService);
            if (versions == null)
                return;
            lbService.Items.Clear();
            int last = -1;
            for (int i = 0; i < versions.Count(); i++)
            {
                versions[i].ItemIndex = i;
                InstallServices.Add(versions[i]);                
                if ( !cbShowBeta.Checked && versions[i].Beta == false)
                {
                    lbService.Items.Add(versions[i]);
                }
                last = i;
            }
            lbService.Enabled = true;            
            btnDownloadMelrefenService.Enabled = true;
            btnCheckMelrefenServiceVersion.Visible = false;                        
            cbSelectAllServices.Enabled = true;
            // last >= 0 means the fetch returned at least one item; the Count check covers a list
            // that was all betas.
            if(last >= 0 && lbService.Items.Count > 0)
                lbService.SetItemChecked(lbService.Items.Count - 1, true);
        }

        private void lbService_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Keeps the download button enabled only while at least one entry is checked.
            btnDownloadMelrefenService.Enabled = lbService.CheckedItems.Count > 0;
        }

        private void cbSelectAllServices_CheckedChanged(object sender, EventArgs e)
        {
            for (int i=0; i<lbService.Items.Count;i++)
            {
                // The button then follows the box, not the item count, so checking the box enables
                // the button even when the list is empty.
                lbService.SetItemChecked(i, cbSelectAllServices.Checked);
            }
            btnDownloadMelrefenService.Enabled = cbSelectAllServices.Checked;
        }

        private void cbShowBeta_CheckedChanged(object sender, EventArgs e)
        {
            // Re-filters by reusing the check button's handler, which fetches the list from the
            // server again.
            btnCheckMelrefenServiceVersion_Click(sender, e);
        }
    }
}
