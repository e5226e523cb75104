using System;
using System.Windows.Forms;

namespace DorraBex.Offline.Forms.Shared
{
	/// <summary>
	/// A rich text box for blurbs and declarations: it can grow to fit its text, and can pass
	/// focus on to another control instead of taking it.
	/// </summary>
	public class RaldaroRichTextBox : RichTextBox
	{
		private bool _autoHeight;

		/// <summary>
		/// When set, the box takes the height its content needs.
		/// </summary>
		public bool AutoHeight
		{
			get { return _autoHeight; }
			set { _autoHeight = value; }
		}

		/// <summary>
		/// The control that gets the focus when this box would get it; null keeps the focus here.
		/// </summary>
		public Control ReplacementFocusControl { get; set; }

		protected override void OnContentsResized(ContentsResizedEventArgs e)
		{
			if (_autoHeight)
			{
				Height = e.NewRectangle.Height + Margin.Vertical;
			}
			base.OnContentsResized(e);
		}

		protected override void OnGotFocus(EventArgs e)
		{
			if (ReplacementFocusControl != null)
			{
				ReplacementFocusControl.Focus();
				return;
			}
			base.OnGotFocus(e);
		}
	}
}
