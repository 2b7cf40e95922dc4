using System;
using System.Text;
using Ionic.Zip;

namespace Melnotro.DxpAppServer.StatusReport.Collectors
{
    /// <summary>
    /// Collects facts about Windows
    /// </summary>
    public class WindowsCollector : Collector
    {
        /// <summary>
        /// Gets the name shown in the operation log
        /// </summary>
        public override string Name => "Windows information";

        /// <summary>
        /// Adds Windows.txt to the report
        /// </summary>
        /// <param name="zip"> The report's archive </param>
        public override void Collect(ZipFile zip)
        {
            StringBuilder text = new StringBuilder();
            text.AppendLine("OS version = " + Environment.OSVersion);
            text.AppendLine("64-bit OS = " + Environment.Is64BitOperatingSystem);
            text.AppendLine("Machine = " + Environment.MachineName);
            text.AppendLine("User = " + Environment.UserDomainName + "\\" + Environment.UserName);
            text.AppendLine("Processors = " + Environment.ProcessorCount);
            text.AppendLine("System folder = " + Environment.SystemDirectory);
            text.AppendLine("CLR version = " + Environment.Version);
            zip.AddEntry("Windows.txt", text.ToString());
        }
    }
}
