using System;
using System.Collections.Generic;
using System.Threading;
using Ionic.Zip;
using Melnotro.DxpAppServer.StatusReport.Classes;

namespace Melnotro.DxpAppServer.StatusReport.Collectors
{
    /// <summary>
    /// Runs the collectors in order and packs their parts into one archive
    /// </summary>
    public class CollectorManager
    {
        private readonly List<Collector> collectors = new List<Collector>();

        /// <summary>
        /// Raised for each line of the operation log
        /// </summary>
        public event EventHandler<CollectorEventArgs> OnProcess;

        /// <summary>
        /// Gets or sets the path the archive is saved to
        /// </summary>
        public string FileName { get; set; }

        /// <summary>
        /// Adds a collector to run
        /// </summary>
        /// <param name="collector"> The collector </param>
        public void RegisterCollector(Collector collector)
        {
            this.collectors.Add(collector);
        }

        /// <summary>
        /// Collects every part and saves the archive; the work thread's start
        /// </summary>
        public void PerformOperation()
        {
            using (ZipFile zip = new ZipFile())
            {
                foreach (Collector collector in this.collectors)
                {
                    this.Report("- Collecting " + collector.Name + "...", true);
                    try
                    {
                        collector.Collect(zip);
                    }
                    catch (ThreadAbortException)
                    {
                        throw;
                    }
                    catch (Exception ex)
                    {
                        this.Report(ex.Message, false);
                        Utils.ShowExceptionAndSaveLog(ex);
                    }
                }

                this.Report("- Packing...", true);
                zip.Save(this.FileName);
                this.Report("- Status: Collected", false);
            }
        }

        /// <summary>
        /// Raises OnProcess
        /// </summary>
        /// <param name="message"> Line for the operation log </param>
        /// <param name="needOK"> Whether the line waits for an " OK" </param>
        private void Report(string message, bool needOK)
        {
            this.OnProcess?.Invoke(this, new CollectorEventArgs(message, needOK));
        }
    }
}
