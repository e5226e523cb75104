using System;
using System.Windows.Forms;

namespace DorraBex.Offline.Validation
{
	/// <summary>
	/// Summary description for KeyHandler.
	/// </summary>
	public class KeyHandler
	{
		/// <summary>
		/// Handles key preses for key that are common toboth numeric and alpha only
		/// handles Backspace, Cut, Copu, Paste, Undo
		/// </summary>
		private static bool CommonKeyStrokes(object sender,KeyPressEventArgs e)
		{
			// Backspace and the Ctrl+C, Ctrl+V, Ctrl+X and Ctrl+Z control characters always pass,
			// so editing shortcuts keep working in every filtered field.
			if (e.KeyChar == ((char)8) ||
				e.KeyChar == ((char)3) ||
				e.KeyChar == ((char)22) ||
				e.KeyChar == ((char)24) ||
				e.KeyChar == ((char)26))
			{
				e.Handled = false;
				return true;
			}
			return false;
		}

		/// <summary>
		/// Handles additional chars that can be passed in. if these chars are in the line string then consider the charcter valid and handled even if it not already deemed to be valid.
		/// </summary>
		private static bool AllowedChars(string allowedChars,object sender,KeyPressEventArgs e)
		{
			// An empty list allows nothing extra, and a listed character is accepted even when the
			// field type would refuse it.
			if (allowedChars != string.Empty)
			{
				foreach (char c in allowedChars)
				{
					if (e.KeyChar == c)
					{
						e.Handled = false;
						return true;
					}
				}
			}
			return false;
		}

		/// <summary>
		/// Returns true and leaves the key unhandled for control keys, listed extras and ASCII
		/// digits, and swallows everything else.
		/// </summary>
		public static bool HandleNumericOnlyKeyPress(string allowedChars,object sender,KeyPressEventArgs e)
		{
			if (!CommonKeyStrokes(sender,e) && !AllowedChars(allowedChars,sender,e))
			{
				if ( (e.KeyChar >= '0' && e.KeyChar <= '9')
					)
				{
					e.Handled = false;
					return true;
				}
				else
				{
					e.Handled = true;
					return false;
				}
			}
			else
			{
				return true;
			}
		}

		/// <summary>
		/// Only ASCII letters and digits pass, so accented letters are refused unless they are
		/// listed in allowedChars.
		/// </summary>
		public static bool HandleAlphaNumericKeyPress(string allowedChars,object sender,KeyPressEventArgs e)
		{
			if (!CommonKeyStrokes(sender,e) && !AllowedChars(allowedChars,sender,e))
			{
				if ((e.KeyChar >= '0' && e.KeyChar <= '9')
					||(e.KeyChar >= 'a' && e.KeyChar <= 'z')
					||(e.KeyChar >= 'A' && e.KeyChar <= 'Z')
					)
				{
					e.Handled = false;
					return true;
				}
				else
				{
					e.Handled = true;
					return false;
				}
			}
			else
			{
				return true;
			}
		}

		public static bool HandleAlphaOnlyKeyPress(string allowedChars,object sender,KeyPressEventArgs e)
		{
			if (!CommonKeyStrokes(sender,e) && !AllowedChars(allowedChars,sender,e))
			{
				if ((e.KeyChar >= 'a' && e.KeyChar <= 'z')
					||(e.KeyChar >= 'A' && e.KeyChar <= 'Z')
					)
				{
					e.Handled = false;
					return true;
				}
				else
				{
					e.Handled = true;
					return false;
				}
			}
			else
			{
				return true;
			}
		}

		#region Mask
		/// <summary>
		/// handle a key press if a mask is applied to a text box.
		/// </summary>
		public static bool HandleMaskKeyPress(string mask,object sender,KeyPressEventArgs e)
		{
			// An empty mask or a control key lets the key through, and the method returns true
			// whatever the outcome.
			if (!CommonKeyStrokes(sender,e) && mask.Length > 0)
			{
				try
				{
					if (sender is TextBox)
					{
						TextBox t = (TextBox)sender;
						// Typing beyond the mask's length is blocked, and the check uses the caret
						// position rather than the text length.
						if (t.SelectionStart < mask.Length)
						{
							switch (mask.Substring(t.SelectionStart,1))
							{
								case "A":
									// The range 'A'..'z' also takes in the six punctuation
									// characters between 'Z' and 'a'.
									if (!(e.KeyChar >= 'A' && e.KeyChar <= 'z'))
										e.Handled = true;
									break;
								case "X":
									if (!(e.KeyChar >= '0' && e.KeyChar <= '9'))
										e.Handled = true;
									break;
								// Any other mask character puts no limit on the key typed at that
								// position.
								default:
									break;
							}
						}
						else
							e.Handled = true;
					}
				}
				catch
				{/*ignored*/}
			}
			return true;
		}

		/// <summary>
		/// Takes a block of text an makes the first letter of all words capitals
		/// </summary>
		public static void CapitaliseText(object sender,EventArgs e)
		{
			if (sender is TextBox)
			{
				// Caret position is taken before Text is rewritten, because assigning Text moves
				// the caret to the start.
				int pos = ((TextBox)sender).SelectionStart + ((TextBox)sender).SelectionLength;
				char lastC = ' ';
				char[] chars = ((TextBox)sender).Text.ToCharArray();
				for (int i = 0;i < ((TextBox)sender).Text.Length;i++)
				{
					char c = chars[i];
					// A character that follows a space or starts the text is upper-cased, and any
					// later character is lower-cased.
					if (lastC == ' ')
					{
						if (c >= 'a' || c <= 'z')
							((TextBox)sender).Text = ((TextBox)sender).Text.Substring(0,i) + ((TextBox)sender).Text.Substring(i,1).ToUpper() + ((TextBox)sender).Text.Substring(i+1);
					}
					else
					if (c >= 'A' || c <= 'Z')
						((TextBox)sender).Text = ((TextBox)sender).Text.Substring(0,i) + ((TextBox)sender).Text.Substring(i,1).ToLower() + ((TextBox)sender).Text.Substring(i+1);
					lastC = c;
				}
				// A caret at position 0 is left where the Text assignment puts it.
				if (pos > 0)
					((TextBox)sender).SelectionStart = pos;
			}
		}

		/// <summary>
		/// Capitalizes the first character and leaves the rest of the string unchanged.
		/// </summary>
		public static void CapitaliseFirstCharOnly(object sender,EventArgs e)
		{
			TextBox textbox = sender as TextBox;
			if (textbox != null && textbox.Text.Length > 0)
			{
				// With text "abc" and the caret at 3, the result is "Abc" and the caret goes back
				// to 3.
				int pos = textbox.SelectionStart + textbox.SelectionLength;
				if (textbox.Text.Length > 1)
				{
					// First letter upper
					textbox.Text = textbox.Text.Substring(0,1).ToUpper() + textbox.Text.Substring(1);
				}
				else
				{
					// Just one letter specified, make it upper
					textbox.Text = textbox.Text.ToUpper();
				}
				if (pos > 0)
				{
					textbox.SelectionStart = pos;
				}
			}
		}

		/// <summary>
		/// ensure certain characters are NOT input
		/// This protects against moving from a non-masked to a masked field, paste and ASPIRE
		/// pumping in illegal text.
		/// </summary>
		public static void HandleTextChanged(string allowedChars,bool allowAlpha,bool allowNumeric,object sender,EventArgs e)
		{
			if (sender is TextBox)
			{
				int pos = ((TextBox)sender).SelectionStart + ((TextBox)sender).SelectionLength;
				string s = ((TextBox)sender).Text;
				// Walking backwards lets Remove run without shifting the indices still to be
				// checked.
				for (int i = s.Length-1;i >= 0;i--)
				{
					char c = s[i];
					if (!AllowedChar(c,allowAlpha,allowNumeric,allowedChars))
						s = s.Remove(i,1);
				}
				((TextBox)sender).Text = s;
				// carry the caret change across
				try
				{
					// The saved position may go past the shortened text, so any exception thrown
					// by SelectionStart is ignored.
					if (pos >= 0)
						((TextBox)sender).SelectionStart = pos;
				}
				catch{}
			}
		}

		/// <summary>
		/// ensure certain characters are NOT input
		/// This protects against moving from a non masked to a masked field, paste and ASPIRE
		/// pumping in illegal text.
		/// </summary>
		public static void HandleMaskTextChanged(string mask,object sender,EventArgs e)
		{
			if (sender is TextBox)
			{
				int pos = ((TextBox)sender).SelectionStart + ((TextBox)sender).SelectionLength;
				char[] chars = ((TextBox)sender).Text.ToCharArray();
				string maskedText = string.Empty;
				for (int i = 0;i < ((TextBox)sender).Text.Length;i++)
				{
					char c = chars[i];
					// Characters that do not fit the next mask slot are dropped, and input stops
					// once the mask is full. With mask "XXA" and text "1a2b", the result is "12b".
					if (maskedText.Length < mask.Length)
						switch (mask.Substring(maskedText.Length,1))
						{
							case "A":
								if (c >= 'A' && c <= 'z')
									maskedText += c.ToString();
								break;
							case "X":
								if (c >= '0' && c <= '9')
									maskedText += c.ToString();
								break;
							default:
								maskedText += c.ToString();
								break;
						}
				}
				((TextBox)sender).Text = maskedText;
				// carry the caret change across
				try
				{
					if (pos >= 0)
						((TextBox)sender).SelectionStart = pos;
				}
				catch{}
			}
		}

		static bool AllowedChar(char check,bool allowAlpha,bool allowNumeric,string allowedChars)
		{
			// Listed characters are checked first, so they pass even when both alpha and numeric
			// are off.
			foreach (char c in allowedChars)
			{
				if (c == check)
					return true;
			}
			if (allowAlpha)
			{
				if ((check >= 'a' && check <= 'z') || (check >= 'A' && check <= 'Z') )
					return true;
			}
			if (allowNumeric)
			{
				if (check >= '0' && check <= '9')
					return true;
			}
			return false;
		}
		#endregion
	}
}
