using System.IO;
using Ionic.Zip;
using Microsoft.Win32;

namespace Melnotro.DxpAppServer.StatusReport.Collectors
{
    /// <summary>
    /// Collects the Vault server's log and settings files
    /// </summary>
    public class Vault : Collector
    {
        /// <summary>
        /// Gets the name shown in the operation log
        /// </summary>
        public override string Name => "Vault information";

        /// <summary>
        /// Adds every *.log and *.ini file under the install folder to Vault/ in the report
        /// </summary>
        /// <param name="zip"> The report's archive </param>
        public override void Collect(ZipFile zip)
        {
            string installPath;
            using (RegistryKey key = OpenMachineKey(@"SOFTWARE\Melnotro\DxpAppServer", "Vault is not installed"))
            {
                installPath = key.GetValue("InstallPath") as string;
            }

            if (installPath == null || !Directory.Exists(installPath))
            {
                throw NotFound("Vault is not installed");
            }

            foreach (string pattern in new[] { "*.log", "*.ini" })
            {
                foreach (string file in Directory.GetFiles(installPath, pattern, SearchOption.AllDirectories))
                {
                    // Read here, so that a file that can't be read fails this part, not the packing.
                    zip.AddEntry("Vault" + file.Substring(installPath.TrimEnd(Path.DirectorySeparatorChar).Length), File.ReadAllBytes(file));
                }
            }
        }
    }
}
