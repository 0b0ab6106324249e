/*
 * Downloads a list of install items one after another on a worker thread while showing progress.
 * The constructor fills the to-do list, the Shown handler starts StartDownload on a new thread,
 * and StartDownload starts each asynchronous WebClient download and then blocks on an
 * AutoResetEvent until the completion handler or an error path signals it. A successful completion
 * writes version info for the item at CurrentItemIndex and moves the top to-do entry into the
 * finished list. A failure goes through SkipFailedItem, which drops the top entry and sets
 * DownloadFailed. UI changes made from the worker thread go through Invoke.
 */
using SyroTec.Models;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Net;
using System.Threading;
using System.Windows.Forms;

namespace SyroTec
{
    public partial class frmDownloadProgress : Form
    {
        /// <summary>
        /// Items to download, in order. Both the worker thread and the completion handler use this
        /// list, and the handler indexes it with CurrentItemIndex.
        /// </summary>
        private List<InstallItem> _Items;
        /// <summary>
        /// Index into _Items of the download in progress. StartDownload increments it only after
        /// the event is signalled, so the completion handler reads the matching item.
        /// </summary>
        private int CurrentItemIndex;
        /// <summary>
        /// Set by SkipFailedItem and never cleared, so a single failure makes the final summary
        /// report errors.
        /// </summary>
        private bool DownloadFailed;
        /// <summary>
        /// Signalled once per item, either by the completion handler or by the catch blocks in
        /// DownloadFileAsync. Because it auto-resets, each signal releases exactly one WaitOne in
        /// StartDownload.
        /// </summary>
        AutoResetEvent aResetEvent;
        public frmDownloadProgress()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Lists each item's VisibleName in the same order as _Items. Entries are then removed only
        /// from the top, so entry 0 of lbToDo matches _Items[CurrentItemIndex].
        /// </summary>
        public frmDownloadProgress(List<InstallItem> Items)
        {
            _Items = Items;            
            InitializeComponent();
            CurrentItemIndex = 0;
            // Created unsignalled so the first WaitOne blocks until the first download ends.
            aResetEvent = new AutoResetEvent(false);
            lbToDo.Items.Clear();
            foreach (var i in _Items)
            {
                lbToDo.Items.Add(i.VisibleName);
            }
        }

        private void frmDownloadProgress_Load(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// Runs on the thread started in frmDownloadProgress_Shown. Items are handled strictly one
        /// at a time: each pass starts a download and waits before moving on. For an empty list the
        /// loop is skipped and the success summary appears at once.
        /// </summary>
        public void StartDownload()
        {
            foreach (InstallItem Item in _Items)
            {
                this.Invoke(new Action(() =>
                {
                    lbOperation.Text = "Laster ned:" + Item.FileName;
                }));
                string url;
                // Service items pass both dbVersion and ServiceVersion as query parameters. Every
                // other type passes only dbVersion, to a different script.
                if (Item.Type == VersionType.MelrefenService)
                {
                    url = "http://update.example/MelrefenServer/DownloadServiceEx.php?dbver=" + Item.dbVersion + "&servicever=" + Item.ServiceVersion;
                }
                else
                {
                    url = "http://update.example/MelrefenServer/DownloadMelrefenEx.php?dbver=" + Item.dbVersion;
                }
                // No credentials are passed here, so the credential branch in DownloadFileAsync is
                // not taken.
                DownloadFileAsync(url, System.IO.Path.Combine(Item.LocalPath, Item.FileName), null, null);
                // Without this wait the next download would start and CurrentItemIndex would
                // advance before the completion handler had used it.
                aResetEvent.WaitOne();
                CurrentItemIndex++;
                System.Windows.Forms.Application.DoEvents();
            }
            this.Invoke(new Action(() =>
            {
                lbFinished.Items.Add(DownloadFailed ? "Nedlasting fullført med feil" : "All nedlasting fullført OK");
            }));
            // The summary reflects DownloadFailed across all items, not just the last one.
            System.Windows.Forms.MessageBox.Show(DownloadFailed ? "Nedlasting fullført med feil" : "Nedlasting ferdig");
            // Setting DialogResult on the modal form closes it and returns OK to the ShowDialog
            // call in frmInfo.
            DialogResult = DialogResult.OK;
        }
        /// <summary>
        /// Starts one download and returns immediately. Completion arrives in
        /// _client_DownloadFileCompleted, which receives the file name without extension as
        /// UserState. If starting the download throws, the item is skipped and the event is
        /// signalled here, so StartDownload does not wait on a download that never began.
        /// </summary>
        private void DownloadFileAsync(string url, string _localPath, string _user = null, string _pass = null)
        {
            
            string Filename = System.IO.Path.GetFileNameWithoutExtension(_localPath);
            this.Invoke(new Action(() =>
            {
                lbOperation.Text = "Laster ned " + Filename;
            }));
            using (WebClient _client = new WebClient())
            {
                _client.DownloadProgressChanged += _client_DownloadProgressChanged;
                _client.DownloadFileCompleted += _client_DownloadFileCompleted;
                _client.Proxy = null;
                try
                {
                   
                    // Credentials are set only when both a user and a password are given.
                    if (_user != null && _pass != null)
                    {
                        _client.Credentials = new System.Net.NetworkCredential(_user, _pass);
                    }
                    _client.DownloadFileAsync(new Uri(url), _localPath, Filename);                    
                }
                catch (UriFormatException ex)
                {
                    System.Windows.Forms.MessageBox.Show(ex.Message);
                    SkipFailedItem();
                    aResetEvent.Set();
                }
                catch (Exception ex)
                {
                    System.Windows.Forms.MessageBox.Show(ex.Message);
                    SkipFailedItem();
                    aResetEvent.Set();
                }
            }
        }

        /// <summary>
        /// Runs once per download. On error or cancellation it skips the item and throws into its
        /// own catch, which shows the message. On success it writes version info and moves the top
        /// to-do entry to the finished list. In both cases the finally block releases StartDownload
        /// for the next item.
        /// </summary>
        private void _client_DownloadFileCompleted(object sender, AsyncCompletedEventArgs e)
        {
            WebClient client = (WebClient)sender;                        
            try
            {
                // A failed or cancelled download writes no VersionInfo.xml, so it is not listed
                // as a local setup.
                if (e.Error != null || e.Cancelled)
                {
                    SkipFailedItem();
                    // Cancellation carries no Error, so an OperationCanceledException is created
                    // to give the catch something to show.
                    throw e.Error ?? new OperationCanceledException();
                }
                // This runs before the finally block signals the event, so StartDownload has not
                // yet incremented CurrentItemIndex.
                tools.WriteVersionInfo(_Items[CurrentItemIndex]);
                this.Invoke(new Action(() =>
                {
                    lbOperation.Text = "Nedlasting fullført - " + e.UserState;
                }));
                this.Invoke(new Action(() =>
                {
                    // Entry 0 is the current item because earlier entries were removed from the
                    // top.
                    lbFinished.Items.Add(lbToDo.Items[0].ToString());
                }));
                this.Invoke(new Action(() =>
                {
                    lbToDo.Items.RemoveAt(0);
                }));
                client.DownloadFileCompleted -= _client_DownloadFileCompleted;
                client.DownloadProgressChanged -= _client_DownloadProgressChanged;
                client.Dispose();
                System.Windows.Forms.Application.DoEvents();
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message);
                client.DownloadFileCompleted -= _client_DownloadFileCompleted;
                client.DownloadProgressChanged -= _client_DownloadProgressChanged;
                client.Dispose();
            }
            finally
            {
                aResetEvent.Set();
            }
        }


        /// <summary>
        /// Takes the current item off the to-do list without listing it as finished.
        /// </summary>
        private void SkipFailedItem()
        {
            DownloadFailed = true;
            this.Invoke(new Action(() =>
            {
                // Removes the top entry, which relies on entry 0 being the current item.
                lbToDo.Items.RemoveAt(0);
            }));
        }

        public void _client_DownloadProgressChanged(object sender, DownloadProgressChangedEventArgs e)
        {
            this.Invoke(new Action(() =>
            {
                // ProgressPercentage runs from 0 to 100, which matches the bar's default range.
                pgDownload.Value = e.ProgressPercentage;
            }));
        }

        private void frmDownloadProgress_Activated(object sender, EventArgs e)
        {

        }

        private void frmDownloadProgress_Shown(object sender, EventArgs e)
        {
            // Starting the download in Shown means the form's handle already exists for the
            // worker's Invoke calls.
            Thread downloadThread = new Thread(StartDownload);
            downloadThread.Start();
        }

        private void lbToDo_SelectedIndexChanged(object sender, EventArgs e)
        {

        }
    }
}
