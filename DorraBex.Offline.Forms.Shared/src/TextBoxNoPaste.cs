using System.Windows.Forms;

namespace DorraBex.Offline.Forms.Shared
{
	public class TextBoxNoPaste : TextBox 
	{
		/// <summary>
		/// 770 is WM_PASTE (0x0302) and 123 is WM_CONTEXTMENU (0x007B).
		/// </summary>
		const int WM_PASTE = 770;
		const int WM_CONTEXTMENU = 123;
		protected override void WndProc(ref Message m)
		{
			// Both messages are dropped without calling the base handler, so they never reach the
			// underlying edit control.
			switch (m.Msg)
			{
					//Disable Paste (Command/Ctrl+V)
				case WM_PASTE:
					//Paste off
					break;
					
					//Disable Context Menu
				case WM_CONTEXTMENU:
					//Context menu off
					break;

				default:
					base.WndProc(ref m);
					// Sends all other message back to be processed by the Windows handle for the control.
					break;
			}
		}


	}
}
