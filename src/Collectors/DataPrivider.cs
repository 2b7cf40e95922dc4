using System.Data;
using System.Data.Common;
using System.Text;
using Ionic.Zip;

namespace Melnotro.DxpAppServer.StatusReport.Collectors
{
    /// <summary>
    /// Collects the installed data providers
    /// </summary>
    public class DataPrivider : Collector
    {
        /// <summary>
        /// Gets the name shown in the operation log
        /// </summary>
        public override string Name => "data providers";

        /// <summary>
        /// Adds DataProviders.txt to the report
        /// </summary>
        /// <param name="zip"> The report's archive </param>
        public override void Collect(ZipFile zip)
        {
            StringBuilder text = new StringBuilder();
            foreach (DataRow row in DbProviderFactories.GetFactoryClasses().Rows)
            {
                text.AppendLine(row["Name"] + "; " + row["InvariantName"] + "; " + row["AssemblyQualifiedName"]);
            }

            zip.AddEntry("DataProviders.txt", text.ToString());
        }
    }
}
