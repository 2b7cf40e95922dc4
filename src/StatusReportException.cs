using System;

namespace Melnotro.DxpAppServer.StatusReport.Classes
{
    /// <summary>
    /// Class for exceptions in StatusReport
    /// </summary>
    public class StatusReportException : Exception
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="message"> Exception message </param>
        public StatusReportException(string message)
            : base(message)
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="message"> Exception message </param>
        /// <param name="innerException"> Inner Exception </param>
        public StatusReportException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
        
        /// <summary>
        /// Gets or sets is wee need to show error message
        /// </summary>
        public bool SuppressErrorMessage { get; set; }
    }
}
