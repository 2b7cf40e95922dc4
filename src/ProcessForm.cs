using System;
using System.Windows.Forms;
using Melnotro.DxpAppServer.StatusReport.Collectors;
using System.Diagnostics;
using Ionic.Zip;
using System.IO;
using System.Threading;

namespace Melnotro.DxpAppServer.StatusReport.Classes
{
    /// <summary>
    /// Class for showing process log
    /// </summary>
    public partial class ProcessForm : Form
    {
        /// <summary>
        /// When true, the last log line is still waiting for an " OK", which is added when the next
        /// message arrives.
        /// </summary>
        private bool needOK;
        
        private Thread WorkThread { get; set; }

        /// <summary>
        /// Constructor
        /// </summary>
        public ProcessForm()
        {
            this.InitializeComponent();
            Utils.ConfigureNlog();
        }

        /// <summary>
        /// Logs process
        /// </summary>
        /// <param name="sender"> Object of event </param>
        /// <param name="e"> Contains event data </param>
        internal void OnProcess(object sender, CollectorEventArgs e)
        {
            Action addLogItem = () =>
            {
                if (this.needOK)
                {
                    // The previous line gets its " OK" before the next message is added, so the
                    // order of these two steps matters.
                    this.listBoxLog.Items[this.listBoxLog.Items.Count - 1] = this.listBoxLog.Items[this.listBoxLog.Items.Count - 1] + " OK";
                }
                
                this.listBoxLog.Items.Add(e.Message);
                this.needOK = e.NeedOK;
            };

            // Events come from the work thread, and the list box may only be touched on the UI
            // thread.
            if (this.InvokeRequired)
            {
                // Invoke is synchronous, so the worker waits until the line is in the list before
                // going on.
                this.Invoke(addLogItem);
            }
            else
            {
                addLogItem();
            }
        }

        /// <summary>
        /// Save log to file
        /// </summary>
        internal void SaveToFile()
        {
            // The log file is overwritten on each save, not appended.
            string filePath = Utils.AppLocation(string.Empty) + "logFile.log";
            using (StreamWriter logFile = new StreamWriter(filePath))
            {
                foreach (object log in this.listBoxLog.Items)
                {
                    logFile.WriteLine(log.ToString());
                }
            }
        }

        /// <summary>
        /// Stop collecting data
        /// </summary>
        internal void StopProcess()
        {
            if (this.WorkThread != null)
            {
                // Abort raises a ThreadAbortException in the worker; the form then waits for it to
                // end.
                this.WorkThread.Abort();
                this.listBoxLog.Items.Add("Stopping process...");
                // Disabled while waiting, so a second click cannot start another stop.
                this.buttonClose.Enabled = false;
                this.WaitWorkThread();
            }
        }

        /// <summary>
        /// Close form by 'close' button
        /// </summary>
        /// <param name="sender"> Object of event </param>
        /// <param name="e"> Contains event data </param>
        private void ButtonClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Close form
        /// </summary>
        /// <param name="sender"> Object of event </param>
        /// <param name="e"> Contains event data </param>
        private void ProcessForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // On shutdown, Application.Exit or Task Manager, the form closes without stopping and
            // waiting for the worker.
            if (e.CloseReason == CloseReason.WindowsShutDown ||
                e.CloseReason == CloseReason.ApplicationExitCall ||
                e.CloseReason == CloseReason.TaskManagerClosing)
            {
                return;
            }

            this.StopProcess();
        }

        /// <summary>
        /// Manages wait for thread to be done
        /// </summary>
        private void WaitWorkThread()
        {
            // Polls every 50 ms and pumps messages with DoEvents, so the worker's Invoke calls can
            // still run; a plain Join here would deadlock the first time the worker logs.
            while (this.WorkThread.IsAlive)
            {
                Thread.Sleep(50);   
                Application.DoEvents();
            }
        }

        /// <summary>
        /// Executing collecting information and packing
        /// </summary>
        /// <param name="sender"> Object of event </param>
        /// <param name="e"> Contains event data </param>
        private void ButtonCollect_Click(object sender, EventArgs e)
        {
            this.buttonCollect.Enabled = false;
            this.checkAgree.Enabled = false;
            this.listBoxLog.Items.Clear();
            this.listBoxLog.Items.Add("Start collecting:");

            string zipFile = Utils.TempLogFilePath(true);
            CollectorManager sm = new CollectorManager();
            sm.OnProcess += this.OnProcess;
            sm.RegisterCollector(new IISInfo());
            sm.RegisterCollector(new Vault());
            sm.RegisterCollector(new DataPrivider());
            sm.RegisterCollector(new FrameworkInfo());
            sm.RegisterCollector(new EventLogViewer());
            sm.RegisterCollector(new WindowsCollector());
            this.Show();

            try
            {
                sm.FileName = zipFile;
                this.WorkThread = new System.Threading.Thread(sm.PerformOperation);
                this.WorkThread.Start();
                // Returns only after collection ends or is aborted, so the steps below only run
                // afterwards.
                this.WaitWorkThread();
            }
            catch (Exception ex)
            {
                Utils.ShowExceptionAndSaveLog(ex);
            }

            // Unsubscribed so this manager no longer posts to the form.
            sm.OnProcess -= this.OnProcess;

            // Closing the form stopped the collection, so there is nothing to save.
            if (this.IsDisposed)
            {
                Utils.ClearTempFolder();
                return;
            }

            // Shows a save as dialog.
            SaveFileDialog saveDialog = new SaveFileDialog();
            saveDialog.Filter = "zip files (*.zip)|*.zip";
            saveDialog.FilterIndex = 0;
            saveDialog.DefaultExt = ".zip";
            saveDialog.RestoreDirectory = true;
            if (saveDialog.ShowDialog() == DialogResult.OK)
            {
                string savePath = saveDialog.FileName;
                if (File.Exists(zipFile))
                {
                    File.Copy(zipFile, saveDialog.FileName, true);
                    this.listBoxLog.Items.Add(string.Format("- Status: Saved to {0}", savePath));
                    // The path is quoted so paths with spaces work.
                    string explorerLine = " /select, \"" + savePath + "\"";
                    ProcessStartInfo info = new ProcessStartInfo("explorer.exe", explorerLine);
                    Process.Start(info);
                }
            }
            else
            {
                this.listBoxLog.Items.Add("- Status: Cancelled");
            }

            saveDialog.Dispose();
            
            // The temp folder is cleared whether the archive was saved or not.
            Utils.ClearTempFolder();

            this.checkAgree.Enabled = true;
            // Passing null is harmless, because the handler does not use its arguments.
            this.CheckAgree_CheckedChanged(this.checkAgree, null);

            this.listBoxLog.Items.Add("Done");
        }

        /// <summary>
        /// Switches on\off collect button
        /// </summary>
        /// <param name="sender"> Object of event </param>
        /// <param name="e"> Contains event data </param>
        private void CheckAgree_CheckedChanged(object sender, EventArgs e)
        {
            this.buttonCollect.Enabled = this.checkAgree.Checked;
        }
    }
}
