using System;
using System.Windows.Forms;

namespace SELDAZO.UserInfo
{
    /// <summary>
    /// Error messages for the user.
    /// </summary>
    public static class Messages
    {
        /// <summary>
        /// Shows the message with its details below it.
        /// </summary>
        public static void ErrorBox(string message, string details)
        {
            MessageBox.Show(message + Environment.NewLine + Environment.NewLine + details, "Error",
                MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>
        /// Shows the message with the exception's full text below it.
        /// </summary>
        public static void ErrorMemo(string message, Exception exception)
        {
            ErrorBox(message, exception.ToString());
        }
    }
}
