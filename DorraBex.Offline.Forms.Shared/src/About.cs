/*
 * Builds a fixed-size modal About dialog entirely in code: two labels show the product name and
 * the running version taken from SystemOptions.ProductVersion, and a single OK button closes it.
 */
using System.Drawing;
using System.Windows.Forms;
using DorraBex.Shared.Utilities;

namespace DorraBex.Offline.Forms.Shared
{
    /// <summary>
    /// The Help menu's About box: the product and the version that is running.
    /// </summary>
    public class About : Form
    {
        private readonly Label _product = new Label();
        private readonly Label _version = new Label();
        private readonly BriterioButton _btnOk = new BriterioButton();

        public About()
        {
            Text = "About BRITERIO";
            ClientSize = new Size(320, 110);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;

            _product.Location = new Point(12, 12);
            _product.Size = new Size(296, 20);
            _product.Text = "BRITERIO - DorraBex Online Mortgage Application";

            _version.Location = new Point(12, 40);
            _version.Size = new Size(296, 20);
            _version.Text = "Version " + SystemOptions.ProductVersion;

            // The button's right edge is 233 + 75 = 308, which lines up with the labels' right
            // edge of 12 + 296 = 308 and leaves a 12px margin inside the 320px client area.
            _btnOk.Location = new Point(233, 76);
            _btnOk.Size = new Size(75, 24);
            _btnOk.Text = "OK";
            _btnOk.DialogResult = DialogResult.OK;

            Controls.Add(_product);
            Controls.Add(_version);
            Controls.Add(_btnOk);
            // The OK button is both the accept and the cancel button, so Enter and Escape close
            // the dialog with OK.
            AcceptButton = _btnOk;
            CancelButton = _btnOk;
        }
    }
}
