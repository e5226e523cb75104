/*
 * Static helpers that decide whether visual styles apply and draw themed backgrounds through
 * uxtheme. The comctl32 major version is read once at type initialisation and cached. The theming
 * checks query the system on every access. DrawBackground opens theme data for a control class,
 * borrows the Graphics object's device context for the native draw, then releases the context and
 * closes the theme.
 */
using System;
using System.ComponentModel.Design;
using System.Drawing;
using System.Drawing.Design;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using Microsoft.Win32;

namespace com.ixveLor.Windows.Forms{
		// Helpers for Visual Styles Checking and Drawing
		public sealed class ThemePainter {
		private ThemePainter() {
		}

		/// <summary>
		/// Runs once, when the type is first used; the result never changes afterwards.
		/// </summary>
		static bool isComCtrl6 = GetIsComCtl6();

		private static bool GetIsComCtl6(){
			NativeMethods.DllVersionInfo info = new NativeMethods.DllVersionInfo();
			// DllGetVersion reads cbSize to know which structure layout it was given, so it is set
			// before the call.
			info.cbSize = (uint)Marshal.SizeOf(info.GetType());
			try{
				NativeMethods.ComCtrl32DllGetVersion(ref info);
				if(info.dwMajorVersion >= 6){
					return true;
				}
			}catch{}
			// Reached when the major version is below 6 or the call throws, for example when
			// comctl32 has no DllGetVersion export.
			return false;

		}


		public static bool IsApplicationThemed {
			get { 
				// The OSFeature check runs first, so uxtheme is not called on systems without
				// theme support. Where uxtheme cannot be loaded (Mono reports Themes present), nothing
				// is themed.
				try {
					return OSFeature.Feature.IsPresent(OSFeature.Themes) && NativeMethods.IsAppThemed(); 
				} catch(DllNotFoundException) {
					return false;
				}
			}
		}

		public static bool IsThemeActive {
			get { 
				return OSFeature.Feature.IsPresent(OSFeature.Themes) && NativeMethods.IsThemeActive(); 
			}
		}

		public static bool IsComCtrl6 {
			get{
				return isComCtrl6;
			}
		}

		public static bool DrawUsingVisualStyles {
			get { 
				// Both must hold: the application opted into visual styles and the user has a
				// theme active.
				return IsApplicationThemed && IsThemeActive; 
			}
		}

		public static void DrawBackground(IntPtr handle, Graphics graphics, string controlClass, int part, int state, Rectangle bounds, Rectangle clipingBounds) {
			if(graphics == null) {
				throw new ArgumentNullException("graphics");
			}
			if(controlClass == null) {
				throw new ArgumentNullException("controlClass");
			}
			// When the application is not themed, the method returns without drawing anything.
			if(!IsApplicationThemed) {
				return;
			}
			IntPtr hTheme = NativeMethods.OpenThemeData(handle, controlClass);
			// A zero handle means uxtheme has no data for that class name, which is reported as an
			// argument error.
			if(hTheme == IntPtr.Zero) {
				throw new ArgumentException("Unknown control class", controlClass);
			}
			NativeMethods.RECT rcBounds = NativeMethods.RECT.FromRectangle(bounds);
			NativeMethods.RECT rcClip = NativeMethods.RECT.FromRectangle(clipingBounds);
			// The Graphics object must not draw between GetHdc and ReleaseHdc, so the native call
			// sits inside that window.
			IntPtr hdc = graphics.GetHdc();
			NativeMethods.DrawThemeBackground(hTheme, hdc, part, state, ref rcBounds, ref rcClip);
			graphics.ReleaseHdc(hdc);
			NativeMethods.CloseThemeData(hTheme);
		}
	}
}
