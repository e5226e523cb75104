using System.Windows.Forms;

namespace DorraBex.Offline.Forms.Shared.Popup
{
    /// <summary>
    /// The body of the contextual information popup: read-only rich text whose Text is the RTF
    /// shown, and whose height follows its content.
    /// </summary>
    internal class ContextualInfoLayout : RichTextBox
    {
        public ContextualInfoLayout()
        {
            BorderStyle = BorderStyle.None;
            ReadOnly = true;
            ScrollBars = RichTextBoxScrollBars.None;
            TabStop = false;
            Width = 350;
            ContentsResized += (sender, args) => Height = args.NewRectangle.Height + 2;
        }

        /// <summary>
        /// RTF in and out; text that is not RTF is shown as it is.
        /// </summary>
        public new string Text
        {
            get { return Rtf; }
            set
            {
                if (value != null && value.StartsWith(@"{\rtf"))
                    Rtf = value;
                else
                    base.Text = value;
            }
        }
    }
}
