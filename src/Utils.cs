using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using NLog;
using NLog.Config;
using NLog.Targets;

namespace Melnotro.DxpAppServer.StatusReport.Classes
{
    /// <summary>
    /// Helpers for the log, the program's folder and the temporary archive
    /// </summary>
    public static class Utils
    {
        /// <summary>
        /// Configures NLog to write to StatusReport.log beside the program
        /// </summary>
        public static void ConfigureNlog()
        {
            LoggingConfiguration config = new LoggingConfiguration();
            FileTarget file = new FileTarget("file")
            {
                FileName = AppLocation("StatusReport.log"),
                Layout = "${longdate} ${level:uppercase=true} ${message} ${exception:format=tostring}"
            };
            config.AddRuleForAllLevels(file);
            LogManager.Configuration = config;
        }

        /// <summary>
        /// Gets the path of a file beside the program
        /// </summary>
        /// <param name="fileName"> Name of the file </param>
        /// <returns> The program's folder with a trailing separator, then the name </returns>
        public static string AppLocation(string fileName)
        {
            return Path.GetDirectoryName(typeof(Utils).Assembly.Location) + Path.DirectorySeparatorChar + fileName;
        }

        /// <summary>
        /// Gets the path of the report archive in the tool's temp folder
        /// </summary>
        /// <param name="create"> When true, the folder is created </param>
        /// <returns> Path of the archive </returns>
        public static string TempLogFilePath(bool create)
        {
            if (create)
            {
                Directory.CreateDirectory(TempFolder());
            }

            return Path.Combine(TempFolder(), "StatusReport.zip");
        }

        /// <summary>
        /// Deletes the tool's temp folder with all it holds
        /// </summary>
        public static void ClearTempFolder()
        {
            if (Directory.Exists(TempFolder()))
            {
                Directory.Delete(TempFolder(), true);
            }
        }

        /// <summary>
        /// Logs an exception, shows it unless suppressed and saves the operation log
        /// </summary>
        /// <param name="ex"> The exception </param>
        public static void ShowExceptionAndSaveLog(Exception ex)
        {
            LogManager.GetCurrentClassLogger().Error(ex, ex.Message);
            StatusReportException reportException = ex as StatusReportException;
            ProcessForm form = Application.OpenForms.OfType<ProcessForm>().FirstOrDefault();
            Action show = () =>
            {
                if (reportException == null || !reportException.SuppressErrorMessage)
                {
                    MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }

                form?.SaveToFile();
            };

            // Called on the work thread too, where the form's controls may not be touched.
            if (form != null && form.InvokeRequired)
            {
                form.Invoke(show);
            }
            else
            {
                show();
            }
        }

        /// <summary>
        /// Gets the tool's own folder under the user's temp folder
        /// </summary>
        /// <returns> Path of the folder </returns>
        private static string TempFolder()
        {
            return Path.Combine(Path.GetTempPath(), "StatusReport");
        }
    }
}
