using System.Text;
using Ionic.Zip;
using Microsoft.Win32;

namespace Melnotro.DxpAppServer.StatusReport.Collectors
{
    /// <summary>
    /// Collects the installed .NET Framework versions
    /// </summary>
    public class FrameworkInfo : Collector
    {
        /// <summary>
        /// Gets the name shown in the operation log
        /// </summary>
        public override string Name => ".NET Framework information";

        /// <summary>
        /// Adds Framework.txt with the setup key and its subkeys to the report
        /// </summary>
        /// <param name="zip"> The report's archive </param>
        public override void Collect(ZipFile zip)
        {
            StringBuilder text = new StringBuilder();
            using (RegistryKey key = OpenMachineKey(@"SOFTWARE\Microsoft\NET Framework Setup\NDP", ".NET Framework setup key not found"))
            {
                WriteKeyTree(text, key);
            }

            zip.AddEntry("Framework.txt", text.ToString());
        }

        /// <summary>
        /// Writes a key's path and values, then those of its subkeys
        /// </summary>
        /// <param name="text"> Where the lines go </param>
        /// <param name="key"> The key </param>
        private static void WriteKeyTree(StringBuilder text, RegistryKey key)
        {
            text.AppendLine(key.Name);
            WriteKeyValues(text, key);
            foreach (string name in key.GetSubKeyNames())
            {
                using (RegistryKey subKey = key.OpenSubKey(name))
                {
                    WriteKeyTree(text, subKey);
                }
            }
        }
    }
}
