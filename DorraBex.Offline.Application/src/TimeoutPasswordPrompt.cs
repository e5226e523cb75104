using System.Drawing;
using System.Windows.Forms;
using DorraBex.Offline.Forms.Shared;

namespace DorraBex.Offline.Application
{
    /// <summary>
    /// Asked when the user has been idle too long: the user's password has to be entered again to
    /// carry on (the frame checks it against the offline credentials).
    /// </summary>
    public class TimeoutPasswordPrompt : Form
    {
        private readonly Label _message = new Label();
        private readonly TextBox _password = new TextBox();
        private readonly BriterioButton _btnOk = new BriterioButton();

        public TimeoutPasswordPrompt()
        {
            Text = "DorraBex Online : Session Locked";
            ClientSize = new Size(360, 110);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            ControlBox = false;
            MaximizeBox = false;
            MinimizeBox = false;

            _message.Location = new Point(12, 12);
            _message.Size = new Size(336, 32);
            _message.Text = "BRITERIO has been idle for too long. Please enter your password to continue.";

            _password.Location = new Point(12, 48);
            _password.Size = new Size(336, 20);
            _password.UseSystemPasswordChar = true;

            _btnOk.Location = new Point(273, 78);
            _btnOk.Size = new Size(75, 24);
            _btnOk.Text = "OK";
            _btnOk.DialogResult = DialogResult.OK;

            Controls.Add(_message);
            Controls.Add(_password);
            Controls.Add(_btnOk);
            AcceptButton = _btnOk;
        }

        /// <summary>
        /// The password as entered.
        /// </summary>
        public string UserPassword
        {
            get { return _password.Text; }
        }

        /// <summary>
        /// Tells the user the password was wrong and closes the prompt; the frame then logs out.
        /// </summary>
        public void ShowIncorrectPasswordSupplied()
        {
            BriterioMessageBox.Show("The password supplied was incorrect, you will now be logged out.",
                "DorraBex Online : Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
            Close();
        }
    }
}
