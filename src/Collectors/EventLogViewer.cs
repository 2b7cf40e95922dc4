using System.Diagnostics;
using System.Text;
using Ionic.Zip;

namespace Melnotro.DxpAppServer.StatusReport.Collectors
{
    /// <summary>
    /// Collects the Application and System event logs
    /// </summary>
    public class EventLogViewer : Collector
    {
        /// <summary>
        /// Gets the name shown in the operation log
        /// </summary>
        public override string Name => "event logs";

        /// <summary>
        /// Adds EventLog/&lt;log&gt;.txt for each log to the report
        /// </summary>
        /// <param name="zip"> The report's archive </param>
        public override void Collect(ZipFile zip)
        {
            string missing = null;
            foreach (string logName in new[] { "Application", "System" })
            {
                if (!EventLog.Exists(logName))
                {
                    missing = missing ?? logName;
                    continue;
                }

                StringBuilder text = new StringBuilder();
                using (EventLog log = new EventLog(logName))
                {
                    foreach (EventLogEntry entry in log.Entries)
                    {
                        text.AppendLine(entry.TimeGenerated + "\t" + entry.EntryType + "\t" + entry.Source + "\t" + entry.Message);
                    }
                }

                zip.AddEntry("EventLog/" + logName + ".txt", text.ToString());
            }

            if (missing != null)
            {
                throw NotFound("Event log '" + missing + "' does not exist");
            }
        }
    }
}
