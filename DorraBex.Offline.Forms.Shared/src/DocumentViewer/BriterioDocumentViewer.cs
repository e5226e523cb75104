using System;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;

namespace DorraBex.Offline.Forms.Shared.DocumentViewer
{
    /// <summary>
    /// Shows a form's print markup (an XHTML document) in a window from which it can be printed.
    /// </summary>
    public class BriterioDocumentViewer : Form
    {
        private readonly WebBrowser _browser;

        public BriterioDocumentViewer(XmlDocument document)
        {
            // The document must not be null.
            if (document == null)
            {
                throw new ArgumentNullException("document");
            }

            Text = "Print Preview";
            Size = new Size(900, 700);
            StartPosition = FormStartPosition.CenterParent;

            var printButton = new Button { Text = "&Print", Dock = DockStyle.Right, Width = 100 };
            var closeButton = new Button { Text = "&Close", Dock = DockStyle.Right, Width = 100, DialogResult = DialogResult.Cancel };
            var buttonPanel = new Panel { Dock = DockStyle.Bottom, Height = 32, Padding = new Padding(4) };
            // Both buttons dock right, and the one added later is placed at the edge, so Close
            // sits at the far right with Print to its left.
            buttonPanel.Controls.Add(printButton);
            buttonPanel.Controls.Add(closeButton);

            // With navigation off, the browser stays on the document set below. Its context menu
            // is hidden too.
            _browser = new WebBrowser { Dock = DockStyle.Fill, AllowNavigation = false, IsWebBrowserContextMenuEnabled = false };
            // The Fill browser is added before the panel, so the bottom panel docks first and the
            // browser takes the space that is left.
            Controls.Add(_browser);
            Controls.Add(buttonPanel);
            CancelButton = closeButton;

            printButton.Click += (sender, args) => _browser.ShowPrintDialog();
            _browser.DocumentText = document.OuterXml;
        }

        /// <summary>
        /// Shows the document modally over the application.
        /// </summary>
        public static void ShowPrintFormDocument(XmlDocument document)
        {
            // A form shown with ShowDialog isn't disposed when it closes, so the using block
            // disposes it.
            using (var viewer = new BriterioDocumentViewer(document))
            {
                viewer.ShowDialog();
            }
        }
    }
}
