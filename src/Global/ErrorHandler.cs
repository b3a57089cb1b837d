namespace VellaNo.Global
{
    using System;
    using System.IO;
    using System.Windows.Forms;

    /// <summary>
    /// Logs the errors of the program.
    /// </summary>
    public static class ErrorHandler
    {
        /// <summary>
        /// Appends the error to the log file in the program's folder and, when asked, shows it.
        /// </summary>
        /// <param name="err">The error.</param>
        /// <param name="source">Where the error came from.</param>
        /// <param name="show">Whether the message is shown to the user.</param>
        /// <param name="owner">The window that shows the message.</param>
        public static void LogError(Exception err, string source, bool show, Form owner)
        {
            File.AppendAllText(
                Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ErrorLog.txt"),
                DateTime.Now.ToString("s") + " " + source + Environment.NewLine + err + Environment.NewLine);
            if (show)
            {
                MessageBox.Show(owner, err.Message, source, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
