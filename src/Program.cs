using System;
using System.Windows.Forms;

namespace Melnotro.DxpAppServer.StatusReport.Classes
{
    /// <summary>
    /// Class for entry point
    /// </summary>
    public static class Program
    {
        /// <summary>
        /// Entry point
        /// </summary>
        [STAThread]
        public static void Main()
        {
            // Both settings must be applied before the first window is created.
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new ProcessForm());
        }
    }
}
