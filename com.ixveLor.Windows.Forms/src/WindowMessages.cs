namespace com.ixveLor.Windows.Forms
{
	/// <summary>
	/// The window and header-control messages the header and list box handle.
	/// </summary>
	internal enum WindowMessages
	{
		WM_PAINT = 0x000F,
		WM_ERASEBKGND = 0x0014,
		WM_SETCURSOR = 0x0020,
		WM_NOTIFY = 0x004E,
		WM_REFLECT = 0x2000,
		HDM_DELETEITEM = 0x1202,
		HDM_LAYOUT = 0x1205,
		HDM_INSERTITEMW = 0x120A,
		HDM_GETITEMW = 0x120B,
		HDM_SETITEMW = 0x120C
	}
}
