using System;
using System.Drawing;
using System.Windows.Forms;
using DorraBex.Utilities.Logging;

namespace DorraBex.Offline.Forms.Shared.Exceptions
{
    /// <summary>
    /// Shown for an exception nothing else handled. The user either carries on (OK) or closes the
    /// application (Abort); the exception is logged when the form is made.
    /// </summary>
    public class ErrorHandlerForm : Form
    {
        private readonly Label _message = new Label();
        private readonly TextBox _details = new TextBox();
        private readonly BriterioButton _btnContinue = new BriterioButton();
        private readonly BriterioButton _btnClose = new BriterioButton();

        public ErrorHandlerForm(Exception exception)
        {
            // Logged before any control is built, so the exception is recorded even if building or
            // showing the form fails later.
            Logging.Log.Error(exception.Message, exception);

            Text = "DorraBex Online Error";
            ClientSize = new Size(520, 300);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = false;
            MinimizeBox = false;

            _message.Location = new Point(12, 12);
            _message.Size = new Size(496, 40);
            _message.Text = "An unexpected error has occurred. You may continue, or close BRITERIO; please report the details below to DorraBex support if the problem persists.";

            _details.Location = new Point(12, 56);
            _details.Size = new Size(496, 196);
            _details.Multiline = true;
            _details.ReadOnly = true;
            _details.ScrollBars = ScrollBars.Both;
            _details.WordWrap = false;
            // ToString gives the type, message, stack trace and inner exceptions; word wrap is off
            // so each stack line stays on one row and scrolls sideways.
            _details.Text = exception.ToString();

            _btnContinue.Location = new Point(314, 264);
            _btnContinue.Size = new Size(90, 24);
            _btnContinue.Text = "&Continue";
            _btnContinue.DialogResult = DialogResult.OK;

            _btnClose.Location = new Point(418, 264);
            _btnClose.Size = new Size(90, 24);
            _btnClose.Text = "Close &BRITERIO";
            _btnClose.DialogResult = DialogResult.Abort;

            Controls.Add(_message);
            Controls.Add(_details);
            Controls.Add(_btnContinue);
            Controls.Add(_btnClose);
            // Enter and Escape both mean Continue; only the Close button returns Abort.
            AcceptButton = _btnContinue;
            CancelButton = _btnContinue;
        }
    }
}
