using System;
using System.Windows.Forms;

namespace DorraBex.Offline.Forms.Shared
{	
	/// <summary>
	/// A TextBox UserControl which support automatic text format control.
	/// </summary>
	public class CustomTextBox : TextBox
	{
		// customized format
		private string format;

		public CustomTextBox ()
		{
			this.Text = "";
		}

		public CustomTextBox (string format)
		{
			this.Text = "";
			this.SetFormat(format);
		}

		public void SetFormat (int maxLength)
		{
			this.SetFormat(maxLength, "", false);
		}

		public void SetFormat (string format)
		{
			this.SetFormat(format, false);
		}

		/// <summary>
		/// Set the format for the TextBox.
		///		format = "A" -> for English Char
		///		format = "X" -> for Number
		/// </summary>
		/// <param name="format"></param>
		public void SetFormat (string format, bool onlyUpercase)
		{
			// The pattern length becomes the length cap, so "AAXX" allows four characters.
			this.SetFormat(format.Length, format, onlyUpercase);
		}

		public void SetFormat (int maxLength, string format, bool onlyUpercase)
		{
			this.format = format;
			this.MaxLength = maxLength;
			if (onlyUpercase)
				this.CharacterCasing = CharacterCasing.Upper;
			this.TextChanged += new System.EventHandler(CustomTextBox_TextChanged);
			this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(CustomTextBox_KeyPress);
		}

		/// <summary>
		/// The Validation of the Input CHAR.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		public void CustomTextBox_KeyPress(object sender, KeyPressEventArgs e)
		{
			try
			{
				// Char 8 is backspace. Returning before the pattern checks keeps it working even
				// when the caret is past the end of the pattern.
				if (e.KeyChar == (char)Keys.Back)
					return;
				
				// An empty format, as set by SetFormat(int), skips all per-position checks and
				// leaves only MaxLength.
				if (format.Length > 0)
				{
					// The pattern letter is taken at the caret position, where the typed character
					// will be inserted.
					if (this.SelectionStart < format.Length)
					{
						// Any pattern letter other than "A" or "X" accepts every key.
						switch (format.Substring(this.SelectionStart, 1))
						{
							case "A":
								if (!(e.KeyChar >= 65 && e.KeyChar <= 122))
									e.Handled = true;
								break;
							case "X":
								if (!(e.KeyChar >= 48 && e.KeyChar <= 57))
									e.Handled = true;
								break;
						}
					}
					else
						e.Handled = true;
                }
			}
			catch
			{
			}
		}

		public void CustomTextBox_TextChanged(object sender, EventArgs e)
		{				
		}
	}
}
