namespace VellaNo.Presentation.Windows
{
    using System.Windows.Forms;

    /// <summary>
    /// Base of the program's windows.
    /// </summary>
    public class tmpltBase : Form
    {
        /// <summary>
        /// The error provider of the window.
        /// </summary>
        protected ErrorProvider errpErrorProvider = new ErrorProvider();

        /// <summary>
        /// Shows a message titled with the window's text.
        /// </summary>
        /// <param name="text">The message.</param>
        /// <param name="buttons">The buttons.</param>
        /// <param name="icon">The icon.</param>
        /// <returns>The answer.</returns>
        public DialogResult ShowMessage(string text, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            return MessageBox.Show(this, text, this.Text, buttons, icon);
        }

        /// <summary>
        /// Shows a message titled with the window's text.
        /// </summary>
        /// <param name="text">The message.</param>
        /// <param name="buttons">The buttons.</param>
        /// <param name="icon">The icon.</param>
        /// <param name="defaultButton">The default button.</param>
        /// <param name="displayHelpButton">Whether a Help button is shown.</param>
        /// <returns>The answer.</returns>
        public DialogResult ShowMessage(string text, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton, bool displayHelpButton)
        {
            return MessageBox.Show(text, this.Text, buttons, icon, defaultButton, 0, displayHelpButton);
        }

        /// <summary>
        /// Validations before the window saves; a window overrides it with its own.
        /// </summary>
        /// <returns>True when the data may be saved.</returns>
        protected virtual bool CommonValidations()
        {
            return true;
        }
    }
}
