using System;

namespace Melnotro.DxpAppServer.StatusReport.Collectors
{
    /// <summary>
    /// Data of a message from the collecting process
    /// </summary>
    public class CollectorEventArgs : EventArgs
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="message"> Line for the operation log </param>
        /// <param name="needOK"> Whether the line waits for an " OK" </param>
        public CollectorEventArgs(string message, bool needOK)
        {
            this.Message = message;
            this.NeedOK = needOK;
        }

        /// <summary>
        /// Gets the line for the operation log
        /// </summary>
        public string Message { get; private set; }

        /// <summary>
        /// Gets a value indicating whether the line waits for an " OK"
        /// </summary>
        public bool NeedOK { get; private set; }
    }
}
