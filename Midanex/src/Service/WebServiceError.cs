using System;
using System.Windows.Forms;

namespace Midanex.Service
{
    /// <summary>
    /// Raised by a service call that failed; the message names the operation and the cause.
    /// </summary>
    public class WebServiceError : Exception
    {
        public WebServiceError(string operation, Exception cause)
            : base("The service call " + operation + " failed: " + cause.Message, cause)
        {
        }

        public void ShowMessage()
        {
            MessageBox.Show(Message, "Service error", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
    }
}
