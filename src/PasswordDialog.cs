/*
 * A modal login form that collects a user name and a masked password. The OK and Cancel buttons
 * close it through their DialogResult, and the caller reads the two boxes afterwards through
 * GetUserName and GetPassword.
 */
using System.Drawing;
using System.Windows.Forms;

namespace DRAVEVIO.FI.ConfigurationWizardAvanti
{
    /// <summary>
    /// Asks for the gateway's FTP user name and password when the built-in login is refused.
    /// </summary>
    public class PasswordDialog : Form
    {
        /// <summary>
        /// These are fields rather than locals so that the getters can still read the boxes after
        /// the form has closed.
        /// </summary>
        private TextBox userNameTextBox = new TextBox();
        private TextBox passwordTextBox = new TextBox();

        public PasswordDialog()
        {
            Label userNameLabel = new Label();
            Label passwordLabel = new Label();
            Button okButton = new Button();
            Button cancelButton = new Button();

            userNameLabel.Text = "User name:";
            userNameLabel.Location = new Point(12, 15);
            // The gateway test looks this box up by this Name through Controls["userNameTextBox"],
            // so renaming it breaks that lookup.
            userNameTextBox.Name = "userNameTextBox";
            userNameTextBox.Location = new Point(100, 12);
            userNameTextBox.Width = 160;
            passwordLabel.Text = "Password:";
            passwordLabel.Location = new Point(12, 45);
            passwordTextBox.Name = "passwordTextBox";
            passwordTextBox.Location = new Point(100, 42);
            passwordTextBox.Width = 160;
            // This only masks what is drawn. Text still holds the typed characters, and
            // GetPassword returns them unchanged.
            passwordTextBox.PasswordChar = '*';
            okButton.Text = "OK";
            // A button with a DialogResult closes a form shown with ShowDialog and sets that
            // result, so no Click handler is needed.
            okButton.DialogResult = DialogResult.OK;
            okButton.Location = new Point(104, 80);
            cancelButton.Text = "Cancel";
            cancelButton.DialogResult = DialogResult.Cancel;
            cancelButton.Location = new Point(185, 80);

            Text = "Gateway login";
            ClientSize = new Size(275, 115);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            // These make Enter act as OK and Escape act as Cancel.
            AcceptButton = okButton;
            CancelButton = cancelButton;
            Controls.AddRange(new Control[] { userNameLabel, userNameTextBox, passwordLabel, passwordTextBox, okButton, cancelButton });
        }

        /// <summary>
        /// The text comes back untrimmed. It is still readable after the dialog is closed, because
        /// closing a modal form hides it instead of disposing it.
        /// </summary>
        public string GetUserName()
        {
            return userNameTextBox.Text;
        }

        public string GetPassword()
        {
            return passwordTextBox.Text;
        }
    }
}
