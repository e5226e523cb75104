using System;
using System.Windows.Forms;
using DorraBex.Client.Utilities;

namespace DorraBex.Forms.Controls
{
	public class SubTabNamelessContainer : SubTab, INamelessContainer
	{
		// we need to be able to pass the label into this method because some Label Headers don't actually bind to a Control but a representational aspect for a group of controls
		public static void SetControlVisibility(Label label, Control control, Boolean isVisible)
		{
			// Label and control always end up in the same visibility state.
			control.Visible = isVisible;
			label.Visible = isVisible;
		}

	}
}
