/*
 * Declares the handler signatures for item events, which receive the sender and ItemEventArgs or
 * its cancelable subclass.
 */
using System.ComponentModel.Design;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using Microsoft.Win32;

namespace com.ixveLor.Windows.Forms{
	using RECT = NativeMethods.RECT;

	// Delegates ------------------

	public delegate void ItemEventHandler(object sender, ItemEventArgs e);
	public delegate void ItemCancelEventHandler(object sender, ItemCancelEventArgs e);
}
