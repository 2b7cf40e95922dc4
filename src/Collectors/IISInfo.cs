using System.IO;
using System.Text;
using Ionic.Zip;
using Microsoft.Win32;

namespace Melnotro.DxpAppServer.StatusReport.Collectors
{
    /// <summary>
    /// Collects IIS settings and its applicationHost.config
    /// </summary>
    public class IISInfo : Collector
    {
        /// <summary>
        /// Gets the name shown in the operation log
        /// </summary>
        public override string Name => "IIS information";

        /// <summary>
        /// Adds IIS/IIS.txt and IIS/applicationHost.config to the report
        /// </summary>
        /// <param name="zip"> The report's archive </param>
        public override void Collect(ZipFile zip)
        {
            using (RegistryKey key = OpenMachineKey(@"SOFTWARE\Microsoft\InetStp", "IIS is not installed"))
            {
                StringBuilder text = new StringBuilder();
                WriteKeyValues(text, key);
                zip.AddEntry("IIS/IIS.txt", text.ToString());
                string config = Path.Combine(key.GetValue("InstallPath") as string ?? string.Empty, "config", "applicationHost.config");
                if (File.Exists(config))
                {
                    zip.AddEntry("IIS/applicationHost.config", File.ReadAllBytes(config));
                }
            }
        }
    }
}
