/*
 * Gathers the Win32 constants, P/Invoke declarations and marshaled structures used to talk to
 * user32, comctl32 and uxtheme about headers, list views, painting and themes. The constants
 * mirror the Windows SDK values for messages, notifications, item flags, custom-draw stages and
 * styles. The structures lay out their fields in native order so they can be passed to SendMessage
 * by reference. The SendMessage overloads differ only in how wParam and lParam are marshaled, so
 * callers can pass a structure or plain integers without manual marshaling.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;
namespace com.ixveLor.Windows.Forms{
	sealed class NativeMethods{
		// Constants -------------------
		internal const string WC_HEADER = "SysHeader32";

		/// <summary>
		/// Passed in INITCOMMONCONTROLSEX.dwICC to register the common control window classes,
		/// which include the header class named above.
		/// </summary>
		internal const int ICC_WIN95_CLASSES = 0x000000FF;

		// Header Styles ---------------
		internal const int HDS_HORZ       = 0x0000;
		/// <summary>
		/// Header style bits are combined with OR. HDS_HORZ is zero, so it adds nothing to a style
		/// value and only names the default.
		/// </summary>
		internal const int HDS_BUTTONS    = 0x0002;
		internal const int HDS_HOTTRACK   = 0x0004;
		internal const int HDS_HIDDEN     = 0x0008;
		internal const int HDS_DRAGDROP   = 0x0040;
		internal const int HDS_FULLDRAG   = 0x0080;
		internal const int HDS_FILTERBAR  = 0x0100;
		internal const int HDS_FLAT       = 0x0200;

		// Header Messages  ------------
		internal const int HDM_FIRST            = 0x1200;
		internal const int HDM_GETITEMCOUNT     = (HDM_FIRST + 0);
		/// <summary>
		/// The offsets 10, 11 and 12 select the wide-character forms of insert, get and set item,
		/// which fit HDITEM being marshaled with CharSet.Auto. The other messages have no separate
		/// character forms.
		/// </summary>
		internal const int HDM_INSERTITEM       = (HDM_FIRST + 10);
		internal const int HDM_DELETEITEM       = (HDM_FIRST + 2);
		internal const int HDM_GETITEM          = (HDM_FIRST + 11);
		internal const int HDM_SETITEM          = (HDM_FIRST + 12);
		internal const int HDM_LAYOUT           = (HDM_FIRST + 5);
		internal const int HDM_HITTEST          = (HDM_FIRST + 6);
		internal const int HDM_GETITEMRECT      = (HDM_FIRST + 7);

		internal const int HDM_SETIMAGELIST     = (HDM_FIRST + 8);
		internal const int HDM_GETIMAGELIST     = (HDM_FIRST + 9);
		/// <summary>
		/// Converts a display position to an item index; the two differ once columns have been
		/// reordered by dragging.
		/// </summary>
		internal const int HDM_ORDERTOINDEX     = (HDM_FIRST + 15);

		internal const int HDM_CREATEDRAGIMAGE  = (HDM_FIRST + 16);
		internal const int HDM_GETORDERARRAY    = (HDM_FIRST + 17);
		internal const int HDM_SETORDERARRAY    = (HDM_FIRST + 18);

		// HitTest flags ---------------
		internal const int HHT_NOWHERE        = 0x0001;
		internal const int HHT_ONHEADER       = 0x0002;
		internal const int HHT_ONDIVIDER      = 0x0004;
		internal const int HHT_ONDIVOPEN      = 0x0008;
		internal const int HHT_ONFILTER       = 0x0010;
		internal const int HHT_ONFILTERBUTTON = 0x0020;
		internal const int HHT_ABOVE          = 0x0100;
		internal const int HHT_BELOW          = 0x0200;
		internal const int HHT_TORIGHT        = 0x0400;
		internal const int HHT_TOLEFT         = 0x0800;

		// Header Notification Types ---
		internal const int HDN_FIRST          = (-300);
		internal const int HDN_LAST           = (-399);
		/// <summary>
		/// Offsets 20 to 29 are the wide-character forms. The drag and filter codes below have a
		/// single form.
		/// </summary>
		internal const int HDN_ITEMCHANGING   = (HDN_FIRST-20);
		internal const int HDN_ITEMCHANGED    = (HDN_FIRST-21);
		internal const int HDN_ITEMCLICK      = (HDN_FIRST-22);
		internal const int HDN_ITEMDBLCLICK   = (HDN_FIRST-23);
		internal const int HDN_DIVIDERDBLCLICK= (HDN_FIRST-25);
		internal const int HDN_BEGINTRACK     = (HDN_FIRST-26);
		internal const int HDN_ENDTRACK       = (HDN_FIRST-27);
		internal const int HDN_TRACK          = (HDN_FIRST-28);
		internal const int HDN_GETDISPINFO    = (HDN_FIRST-29);
		internal const int HDN_BEGINDRAG      = (HDN_FIRST-10);
		internal const int HDN_ENDDRAG        = (HDN_FIRST-11);
		internal const int HDN_FILTERCHANGE   = (HDN_FIRST-12);
		internal const int HDN_FILTERBTNCLICK = (HDN_FIRST-13);

		// HDI Flags -------------------
		internal const int HDI_WIDTH       = 0x0001;
		/// <summary>
		/// Shares the width bit because cxy holds a width for horizontal headers and a height for
		/// vertical ones.
		/// </summary>
		internal const int HDI_HEIGHT      = HDI_WIDTH;
		internal const int HDI_TEXT        = 0x0002;
		internal const int HDI_FORMAT      = 0x0004;
		internal const int HDI_LPARAM      = 0x0008;
		internal const int HDI_BITMAP      = 0x0010;
		internal const int HDI_IMAGE       = 0x0020;
		internal const int HDI_DI_SETITEM  = 0x0040;
		internal const int HDI_ORDER       = 0x0080;
		internal const int HDI_FILTER      = 0x0100;

		// HDF Flags -------------------
		internal const int HDF_LEFT          = 0x0000;
		internal const int HDF_RIGHT         = 0x0001;
		internal const int HDF_CENTER        = 0x0002;
		/// <summary>
		/// Masks the alignment bits of HDITEM.fmt: fmt &amp; HDF_JUSTIFYMASK yields 0 for left, 1
		/// for right and 2 for centered.
		/// </summary>
		internal const int HDF_JUSTIFYMASK   = 0x0003;
		internal const int HDF_RTLREADING    = 0x0004;
		internal const int HDF_OWNERDRAW     = 0x8000;
		/// <summary>
		/// The control draws an item's text only when HDF_STRING is set in fmt. Items with
		/// HDF_OWNERDRAW are painted by the parent instead.
		/// </summary>
		internal const int HDF_STRING        = 0x4000;
		internal const int HDF_BITMAP        = 0x2000;
		internal const int HDF_BITMAP_ON_RIGHT = 0x1000;
		internal const int HDF_IMAGE         = 0x0800;
		/// <summary>
		/// Sort arrow flags take effect only with comctl32 version 6, which ThemePainter.IsComCtrl6
		/// reports.
		/// </summary>
		internal const int HDF_SORTUP        = 0x0400;
		internal const int HDF_SORTDOWN      = 0x0200;

		// ListView Messages -----------
		internal const int LVM_FIRST                = 0x1000;
		internal const int LVM_GETSUBITEMRECT       = (LVM_FIRST+56);
		/// <summary>
		/// LVM_SETEXTENDEDLISTVIEWSTYLE takes a mask in wParam and the new bits in lParam, so only
		/// the masked bits change.
		/// </summary>
		internal const int LVM_SETEXTENDEDLISTVIEWSTYLE = (LVM_FIRST+54);
		internal const int LVM_GETEXTENDEDLISTVIEWSTYLE = (LVM_FIRST+55);
		internal const int LVM_GETHEADER            = (LVM_FIRST+31);

		// ListView Extended Styles ----
		internal const int LVS_EX_GRIDLINES         = 0x00000001;
		internal const int LVS_EX_SUBITEMIMAGES     = 0x00000002;
		internal const int LVS_EX_CHECKBOXES        = 0x00000004;
		internal const int LVS_EX_TRACKSELECT       = 0x00000008;
		internal const int LVS_EX_HEADERDRAGDROP    = 0x00000010;
		internal const int LVS_EX_FULLROWSELECT     = 0x00000020; // applies to report mode only
		internal const int LVS_EX_ONECLICKACTIVATE  = 0x00000040;
		internal const int LVS_EX_TWOCLICKACTIVATE  = 0x00000080;
		internal const int LVS_EX_FLATSB            = 0x00000100;
		internal const int LVS_EX_REGIONAL          = 0x00000200;
		internal const int LVS_EX_INFOTIP           = 0x00000400; // listview does infotips for you
		internal const int LVS_EX_UNDERLINEHOT      = 0x00000800;
		internal const int LVS_EX_UNDERLINECOLD     = 0x00001000;
		internal const int LVS_EX_MULTIWORKAREAS    = 0x00002000;
		internal const int LVS_EX_LABELTIP          = 0x00004000; // listview unfolds partly hidden labels if it does not have infotip text
		internal const int LVS_EX_BORDERSELECT      = 0x00008000; // border selection style instead of highlight
		internal const int LVS_EX_DOUBLEBUFFER      = 0x00010000;
		internal const int LVS_EX_HIDELABELS        = 0x00020000;
		internal const int LVS_EX_SINGLEROW         = 0x00040000;
		internal const int LVS_EX_SNAPTOGRID        = 0x00080000;  // Icons automatically snap to grid.
		internal const int LVS_EX_SIMPLESELECT      = 0x00100000;  // Also changes overlay rendering to top right for icon mode.

		internal const int NM_FIRST             = 0;
		internal const int NM_CUSTOMDRAW        = (NM_FIRST-12);

		// Drawing return values
		internal const int CDRF_DODEFAULT       = 0x0000;
		internal const int CDRF_NEWFONT         = 0x0002;
		internal const int CDRF_SKIPDEFAULT     = 0x0004;
		internal const int CDRF_NOTIFYPOSTPAINT = 0x0010;
		/// <summary>
		/// Returned at the prepaint stage to request a separate CDDS_ITEMPREPAINT notification for
		/// every item.
		/// </summary>
		internal const int CDRF_NOTIFYITEMDRAW  = 0x0020;

		// Custom Draw while drawing
		internal const int CDDS_PREPAINT        = 0x00000001;
		internal const int CDDS_POSTPAINT       = 0x00000002;
		internal const int CDDS_PREERASE        = 0x00000003;
		internal const int CDDS_POSTERASE       = 0x00000004;
		/// <summary>
		/// Item stages combine CDDS_ITEM with a base stage, so CDDS_ITEMPREPAINT is 0x00010001.
		/// Compare dwDrawStage with the combined value, not the bit alone.
		/// </summary>
		internal const int CDDS_ITEM            = 0x00010000;

		internal const int CDDS_ITEMPREPAINT    = (CDDS_ITEM | CDDS_PREPAINT);
		internal const int CDDS_ITEMPOSTPAINT   = (CDDS_ITEM | CDDS_POSTPAINT);
		internal const int CDDS_ITEMPREERASE    = (CDDS_ITEM | CDDS_PREERASE);
		internal const int CDDS_ITEMPOSTERASE   = (CDDS_ITEM | CDDS_POSTERASE);
		internal const int CDDS_SUBITEM         = 0x00020000;

		// Window Constants ------------
		internal const int    WS_CHILD          = 0x40000000;
		internal const int    WS_BORDER         = 0x00800000;

		// Useful window messages ------
		internal const int    OCM__BASE         = 0x2000;
		/// <summary>
		/// WM_NOTIFY plus 0x2000 gives 0x204E, the code Windows Forms uses when it reflects a
		/// parent's notification back to the control that sent it.
		/// </summary>
		internal const int    OCM_NOTIFY        = OCM__BASE + WM_NOTIFY;

		internal const int    WM_SETCURSOR      = 0x0020;
		internal const int    WM_PAINT          = 0x000F;
		internal const int    WM_ERASEBKGND     = 0x0014;
		internal const int    WM_NOTIFY         = 0x004E;
		internal const int    WM_LBUTTONUP      = 0x0202;

		// Windows Header control methods ---
		[DllImport("USER32.DLL", CharSet=CharSet.Auto, SetLastError=true)]
		internal static extern IntPtr SendMessage(IntPtr hWnd, int msg, IntPtr wParam, IntPtr lParam);
		/// <summary>
		/// HandleRef keeps the window's managed owner from being collected while the call runs.
		/// Values the control writes into the structure are visible to the caller afterwards.
		/// </summary>
		[DllImport("USER32.DLL", CharSet=CharSet.Auto, SetLastError=true)]
		internal static extern IntPtr SendMessage(System.Runtime.InteropServices.HandleRef hWnd, int msg, int wParam, ref HDHITTESTINFO lParam);

		[DllImport("user32.dll", CharSet=CharSet.Auto)]
		internal static extern IntPtr SendMessage(IntPtr hWnd, int msg, IntPtr wParam, [In, Out] ref RECT lParam);
		[DllImport("user32.dll", CharSet=CharSet.Auto)]
		internal static extern IntPtr SendMessage(IntPtr hWnd, int msg, int wParam, int lParam);
		[DllImport("user32.dll", CharSet=CharSet.Auto)]
		internal static extern IntPtr SendMessage(System.Runtime.InteropServices.HandleRef hWnd, int msg, int wParam, ref HDITEM lParam);
		[DllImport("user32.dll", CharSet=CharSet.Auto)]
		internal static extern IntPtr SendMessage(System.Runtime.InteropServices.HandleRef hWnd, int msg, IntPtr wParam, IntPtr lParam);
		[DllImport("user32.dll", CharSet=CharSet.Auto)]
		internal static extern IntPtr SendMessage(System.Runtime.InteropServices.HandleRef hWnd, int msg, int wParam, int lParam);
		[DllImport("user32.dll", CharSet=CharSet.Auto)]
		internal static extern IntPtr SendMessage(System.Runtime.InteropServices.HandleRef hWnd, int msg, int wParam, ref Point lParam);
		[DllImport("user32.dll", CharSet=CharSet.Auto)]
		internal static extern IntPtr SendMessage(IntPtr hWnd, int msg, int wParam, ref HDLAYOUT lParam);

		[DllImport("user32.dll", EntryPoint="GetWindowLong", CharSet=CharSet.Auto)]
		private static extern int GetWindowLongNative(IntPtr hWnd, int index);
		[DllImport("user32.dll", EntryPoint="SetWindowLong", CharSet=CharSet.Auto)]
		private static extern int SetWindowLongNative(IntPtr hWnd, int index, int value);
		internal static long GetWindowLong(IntPtr hWnd, int index) {
			return GetWindowLongNative(hWnd, index);
		}
		internal static long SetWindowLong(IntPtr hWnd, int index, long value) {
			// Only the low 32 bits are passed, so 0x100000002 is sent as 2. The previous value
			// comes back widened to long.
			return SetWindowLongNative(hWnd, index, unchecked((int)value));
		}
		[DllImport("user32.dll", CharSet=CharSet.Auto)]
		internal static extern long SetWindowPos(IntPtr hWnd, IntPtr hWndInsertAfter, int X, int Y, int cx, int cy, uint uFlags);

		// Common Control methods
		[DllImport("comctl32.dll")]
		public static extern bool InitCommonControlsEx(INITCOMMONCONTROLSEX icc);

		/// <summary>
		/// BeginPaint and EndPaint must be paired on the same PAINTSTRUCT while handling WM_PAINT.
		/// BeginPaint returns the device context to draw on and validates the update region.
		/// </summary>
		[DllImport("user32.dll", CharSet = CharSet.Auto)]
		public static extern IntPtr BeginPaint(HandleRef hwnd, ref PAINTSTRUCT lpPaint);
		[DllImport("user32.dll", CharSet = CharSet.Auto)]
		public static extern bool EndPaint(HandleRef hwnd, ref PAINTSTRUCT lpPaint);
		/// <summary>
		/// Call before BeginPaint, because BeginPaint validates the region and the rectangle would
		/// then be empty.
		/// </summary>
		[DllImport("user32.dll", CharSet = CharSet.Auto)]
		public static extern bool GetUpdateRect(HandleRef hWnd, ref RECT lpRect, bool bErase);

		// ===========================
		// Visual Themes Support
		// ===========================
		[System.Runtime.InteropServices.DllImport("uxtheme.dll", CharSet=System.Runtime.InteropServices.CharSet.Auto, SetLastError=true)]
		internal static extern bool IsAppThemed();
		/// <summary>
		/// IsAppThemed reports whether this application uses visual styles; IsThemeActive reports
		/// whether the user has a theme switched on. ThemePainter requires both before drawing with
		/// visual styles.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("uxtheme.dll", CharSet=System.Runtime.InteropServices.CharSet.Auto, SetLastError=true)]
		internal static extern bool IsThemeActive();
		[System.Runtime.InteropServices.DllImport("uxtheme.dll", CharSet=System.Runtime.InteropServices.CharSet.Auto, SetLastError=true)]
		internal static extern IntPtr DrawThemeBackground(IntPtr hTheme, IntPtr hdc, int iPartId, int iStateId, ref RECT pRect, ref RECT pClipRect);

		/// <summary>
		/// A theme handle stays valid until it is passed to CloseThemeData;
		/// ThemePainter.DrawBackground closes its handle after drawing.
		/// </summary>
		[DllImport("uxtheme.dll", CharSet=CharSet.Auto, SetLastError=true)]
		internal static extern IntPtr OpenThemeData(HandleRef hwnd, string pszClassList);
		[DllImport("uxtheme.dll", CharSet=CharSet.Auto, SetLastError=true)]
		internal static extern IntPtr OpenThemeData(IntPtr hwnd, string pszClassList);
		[DllImport("uxtheme.dll", CharSet=CharSet.Auto, SetLastError=true)]
		internal static extern IntPtr CloseThemeData(IntPtr hTheme);

		[DllImport("comctl32.dll", EntryPoint="DllGetVersion", CharSet=CharSet.Auto, SetLastError=true)]
		internal static extern IntPtr ComCtrl32DllGetVersion(ref DllVersionInfo pdvi);

		private NativeMethods() {}

		// Structures ------------------
		internal struct RECT {
			internal int left;
			internal int top;
			internal int right;
			internal int bottom;

			/// <summary>
			/// Right and Bottom are X+Width and Y+Height. Rectangle(10, 20, 30, 40) becomes left
			/// 10, top 20, right 40, bottom 60, and ToRectangle turns it back unchanged.
			/// </summary>
			internal static RECT FromRectangle(Rectangle rectangle) {
				RECT r = new RECT();
				r.left = rectangle.Left;
				r.top = rectangle.Top;
				r.right = rectangle.Right;
				r.bottom = rectangle.Bottom;
				return r;
			}

			internal Rectangle ToRectangle() {
				return Rectangle.FromLTRB(left, top, right, bottom);
			}
		}

		[StructLayout(LayoutKind.Sequential, CharSet=CharSet.Auto)]
		internal struct HDLAYOUT {
			internal IntPtr prc;
			internal IntPtr pwpos;

			internal HDLAYOUT(IntPtr prc, IntPtr pwpos) {
				this.prc = prc;
				this.pwpos = pwpos;
			}
		}

		/// <summary>
		/// A class rather than a struct, so InitCommonControlsEx receives it by reference without
		/// ref.
		/// </summary>
		[StructLayout(LayoutKind.Sequential, Pack=1)]
		internal class INITCOMMONCONTROLSEX
		{
			internal int dwSize;
			internal int dwICC;

			internal INITCOMMONCONTROLSEX() {
				// Two 4-byte ints, so 8 is the whole size, which the API expects in dwSize.
				dwSize = 8;
			}
		}

		/// <summary>
		/// Five 4-byte fields give 20 bytes, the value GetIsComCtl6 computes with Marshal.SizeOf
		/// for cbSize.
		/// </summary>
		internal struct DllVersionInfo
		{
			internal uint cbSize;
			internal uint dwMajorVersion;
			internal uint dwMinorVersion;
			internal uint dwBuildNumber;
			internal uint dwPlatformID;
		}

		[StructLayout(LayoutKind.Sequential, CharSet=CharSet.Auto)]
			internal struct HDHITTESTINFO {
			internal Point pt;
			internal uint flags;
			internal int iItem;
		}

		[StructLayout(LayoutKind.Sequential, CharSet=CharSet.Auto)]
			internal struct HDITEM {
			internal uint   mask;
			internal int  cxy;
			/// <summary>
			/// Under CharSet.Auto, LPTStr marshals pszText as a pointer to a wide-character string.
			/// </summary>
			[MarshalAs(UnmanagedType.LPTStr)]
			internal string pszText;
			internal IntPtr  hbm;
			internal int  cchTextMax;
			internal int  fmt;
			internal int  lParam;
			internal int  iImage;
			/// <summary>
			/// Display position, which can differ from the item index once columns are reordered.
			/// </summary>
			internal int  iOrder;
			internal uint  type;
			internal IntPtr pvFilter;
		}

		[StructLayout(LayoutKind.Sequential, CharSet=CharSet.Auto)]
		internal struct NMCUSTOMDRAW {
			internal NMHDR hdr;
			internal int dwDrawStage;
			internal IntPtr hdc;
			internal RECT rc;
			internal int dwItemSpec;
			internal int uItemState;
			internal int lItemlParam;
		}

		/// <summary>
		/// First member of each notification structure; code holds the HDN_ or NM_ value that tells
		/// which structure follows.
		/// </summary>
		internal struct NMHDR {
			internal IntPtr hwndFrom;
			internal IntPtr idFrom;
			internal int code;
		}

		[StructLayout(LayoutKind.Sequential, CharSet=CharSet.Auto)]
		internal struct NMHEADER {
			internal NMHDR hdr;
			internal int iItem;
			internal int iButton;
			internal IntPtr pItem;
		}

		internal struct NMLVCUSTOMDRAW {
			/// <summary>
			/// NMCUSTOMDRAW comes first, so the same pointer can be read as either structure.
			/// </summary>
			internal NMCUSTOMDRAW nmcd;
			internal int clrText;
			internal int clrTextBk;
			internal int iSubItem;
			internal int dwItemType;
			internal int clrFace;
			internal int iIconEffect;
			internal int iIconPhase;
			internal int iPartId;
			internal int iStateId;
			internal RECT rcText;
			internal uint uAlign;
		}

		internal struct PAINTSTRUCT {
			/// <summary>
			/// Filled by BeginPaint; hdc is the context to draw into and rcPaint the area that
			/// needs repainting.
			/// </summary>
			internal IntPtr hdc;
			/// <summary>
			/// A C# bool in a structure marshals as a 4-byte BOOL, matching the native field.
			/// </summary>
			internal bool fErase;
			internal RECT rcPaint;
			internal bool fRestore;
			internal bool fIncUpdate;
			/// <summary>
			/// Eight ints stand in for the native 32-byte reserved array, so the total size
			/// matches.
			/// </summary>
			internal int reserved1;
			internal int reserved2;
			internal int reserved3;
			internal int reserved4;
			internal int reserved5;
			internal int reserved6;
			internal int reserved7;
			internal int reserved8;
		}

		[StructLayout(LayoutKind.Sequential, CharSet=CharSet.Auto)]
		internal struct WINDOWPOS {
			internal IntPtr hwnd;               // Window handle to window being changed
			internal IntPtr hwndInsertAfter;    // placed behind this window. 
			internal int x;                     // Window's new x coordinate
			internal int y;                     // Window's new y coordinate
			internal int cx;                    // Window's new cx dimension
			internal int cy;                    // Window's new cy dimension
			internal uint flags;                // Window position flags
		}
	}
}
