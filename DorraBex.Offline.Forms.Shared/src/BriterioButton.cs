using System;
using System.Windows.Forms;

namespace DorraBex.Offline.Forms.Shared
{
	/// <summary>
	/// The program's push button; the screens set its look (colours, font, image) themselves.
	/// </summary>
	public class BriterioButton : Button
	{
		public BriterioButton()
		{
			// Mono draws no text line taller than the client area less its borders: with its font the screens' 20px buttons stayed blank.
			if (Type.GetType("Mono.Runtime") != null)
				Padding = new Padding(0, -3, 0, -3);
		}
	}
}
