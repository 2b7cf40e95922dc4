using System.Text;
using Ionic.Zip;
using Melnotro.DxpAppServer.StatusReport.Classes;
using Microsoft.Win32;

namespace Melnotro.DxpAppServer.StatusReport.Collectors
{
    /// <summary>
    /// A part of the status report
    /// </summary>
    public abstract class Collector
    {
        /// <summary>
        /// Gets the name shown in the operation log
        /// </summary>
        public abstract string Name { get; }

        /// <summary>
        /// Adds the collector's part to the report
        /// </summary>
        /// <param name="zip"> The report's archive </param>
        public abstract void Collect(ZipFile zip);

        /// <summary>
        /// Creates the exception for a part that is not on this machine, shown in the log only
        /// </summary>
        /// <param name="message"> Why the part is missing </param>
        /// <returns> The exception </returns>
        protected static StatusReportException NotFound(string message)
        {
            return new StatusReportException(message) { SuppressErrorMessage = true };
        }

        /// <summary>
        /// Opens a key of HKEY_LOCAL_MACHINE
        /// </summary>
        /// <param name="path"> Path of the key </param>
        /// <param name="missingMessage"> Message when the key does not exist </param>
        /// <returns> The key </returns>
        protected static RegistryKey OpenMachineKey(string path, string missingMessage)
        {
            RegistryKey key = Registry.LocalMachine.OpenSubKey(path);
            if (key == null)
            {
                throw NotFound(missingMessage);
            }

            return key;
        }

        /// <summary>
        /// Writes a registry key's values as "name = value" lines
        /// </summary>
        /// <param name="text"> Where the lines go </param>
        /// <param name="key"> The key </param>
        protected static void WriteKeyValues(StringBuilder text, RegistryKey key)
        {
            foreach (string name in key.GetValueNames())
            {
                text.AppendLine(name + " = " + key.GetValue(name));
            }
        }
    }
}
