using System.Windows.Forms;

namespace DorraBex.Offline.Forms.Shared
{
	/// <summary>
	/// The program's message box: a plain message box that shows the product name when no caption is given.
	/// </summary>
	public static class BriterioMessageBox
	{
		public static DialogResult Show(string text)
		{
			return Show(text, System.Windows.Forms.Application.ProductName);
		}

		public static DialogResult Show(string text, string caption)
		{
			return Show(text, caption, MessageBoxButtons.OK);
		}

		public static DialogResult Show(string text, string caption, MessageBoxButtons buttons)
		{
			return Show(text, caption, buttons, MessageBoxIcon.None);
		}

		public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
		{
			return MessageBox.Show(text, caption, buttons, icon);
		}

		/// <summary>
		/// The program's dialog with its first layout flag (the other two false).
		/// </summary>
		public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, bool layoutFlag1)
		{
			return Show(text, caption, buttons, icon, layoutFlag1, false, false);
		}

		/// <summary>
		/// The program's dialog with its first two layout flags (the third false).
		/// </summary>
		public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, bool layoutFlag1, bool layoutFlag2)
		{
			return Show(text, caption, buttons, icon, layoutFlag1, layoutFlag2, false);
		}

		/// <summary>
		/// The program's dialog placed over a window with the given bounds; the plain message box
		/// cannot be placed, so it is shown where the system puts it.
		/// </summary>
		public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, bool layoutFlag1, bool layoutFlag2, bool layoutFlag3, System.Drawing.Rectangle ownerBounds)
		{
			return Show(text, caption, buttons, icon, layoutFlag1, layoutFlag2, layoutFlag3);
		}

		/// <summary>
		/// The form used by messages written for the program's own dialog, whose three layout
		/// flags the plain message box does not have. Rich text (RTF) is shown as its plain text.
		/// </summary>
		public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, bool layoutFlag1, bool layoutFlag2, bool layoutFlag3)
		{
			if (text != null && text.StartsWith(@"{\rtf"))
			{
				using (var rtf = new RichTextBox())
				{
					rtf.Rtf = text;
					text = rtf.Text;
				}
			}
			return Show(text, caption, buttons, icon);
		}
	}
}
