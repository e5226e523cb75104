/*
 * Models one column of a native header control as a managed object with text, alignment and a
 * width kept between a minimum and maximum. Property setters report changes to the owning Header
 * through Changed, which does nothing until Header is set. ToHDITEM packs width, text and Id into
 * the native structure. Update copies width and text back from a native structure, but only once
 * the header's window handle exists.
 */
using System;
using System.Windows.Forms;
using System.Drawing.Design;
using System.ComponentModel;
using System.ComponentModel.Design;

namespace com.ixveLor.Windows.Forms{
	using RECT = NativeMethods.RECT;

	public class HeaderItem {
		const int defaultWidth = 100;
		int width;
		HorizontalAlignment textAlign;
		int minimumWidth = 0;
		int maximumWidth = int.MaxValue;

		/// <summary>
		/// Sent to the native control as lParam by ToHDITEM, so a native item can be matched back
		/// to this object.
		/// </summary>
		internal int Id;
		/// <summary>
		/// The owning control. While it is null, Changed and Update do nothing.
		/// </summary>
		internal Header Header;

		/// <summary>
		/// defaultWidth is also the DefaultValue attribute on Width, so the designer treats a
		/// new item's width as unchanged.
		/// </summary>
		public HeaderItem() : this(string.Empty, defaultWidth) {}
		public HeaderItem(string text) : this(text, defaultWidth) {}

		public HeaderItem(string text, int width) {
			if(text == null) {
				throw new ArgumentNullException("text");
			}
			this.text = text;
			// Stored directly rather than through Width, so no clamping or Changed call happens
			// here.
			this.width = width;
		}

		// -----------
		// Properties
		// -----------

		[DefaultValue("")]
		public string Text {
			get {
				return this.text;
			}
			set {
				if(value == null) {
					value = string.Empty;
				}
				if(this.text != value) {
					this.text = value;
					Changed("Text");
				}
			}
		}
		// Holds the header item text.
		string text = string.Empty;

		[DefaultValue(0)]
		public int MinimumWidth { 
			get { 
				return minimumWidth; 
			}
			set { 
				if(minimumWidth != value) { 
					// The new limit is checked against the other limit's current value. To raise
					// both limits above the old maximum, set MaximumWidth first. To lower both
					// below the old minimum, set MinimumWidth first.
					if(value > maximumWidth) {
						throw new ArgumentOutOfRangeException("value", value, "MinimumWidth must be less than or equal to MaximumWidth");
					}
					if(value < 0) {
						throw new ArgumentOutOfRangeException("value", value, "Non-negative value expected.");
					}
					minimumWidth = value; 
					// Reapplies the current width so it is clamped to the new limit. With width
					// 100 and a new minimum of 150, Width becomes 150 and Changed("Width") fires.
					Width = width; 
				} 
			} 
		}

		[DefaultValue(int.MaxValue)]
		public int MaximumWidth { 
			get { 
				return maximumWidth; 
			}
			set { 
				if(maximumWidth != value) { 
					if(value < minimumWidth) {
						throw new ArgumentOutOfRangeException("value", value, "MinimumWidth must be less than or equal to MaximumWidth");
					}
					if(value < 0) {
						throw new ArgumentOutOfRangeException("value", value, "Non-negative value expected.");
					}
					maximumWidth = value; 
					Width = width; 
				} 
			} 
		}

		[DefaultValue(HorizontalAlignment.Left), Browsable(true)]
		public HorizontalAlignment TextAlign {
			get {
				return this.textAlign;
			}
			set {
				this.textAlign = value;
				Changed("TextAlign");
			}
		}

		[DefaultValue(defaultWidth), Browsable(true)]
		public int Width { 
			get { 
				return width; 
			}
			set { 
				// value clamping
				if(value < minimumWidth) {
					value = minimumWidth;
				}
				if(value > maximumWidth) {
					value = maximumWidth;
				}
				// Changed fires only when the clamped value differs. With limits 50..200 and width
				// already 200, setting 300 raises nothing.
				if(width != value) { 
					width = value; 
					Changed("Width");
				} 
			} 
		}

		protected void Changed(string propertyName) {
			if(Header != null) {
				Header.ItemChanged(this, propertyName);
			}
		}

		// ---------------------
		// Methods for HDITEM
		// ---------------------

		// Updates our instance from an HDITEM one.
		internal void Update(NativeMethods.HDITEM hdItem) {
			// Guard Clause...
			if(Header == null || !Header.IsHandleCreated) {
				return;
			}
			if(hdItem.mask == 0) {
				return;
			}

			// The structure arrived by value, so clearing flags only changes this local copy. Bits
			// other than width and text are ignored. Fields are assigned without clamping or
			// Changed notifications.
			if(CheckAndRemoveFlag(ref hdItem.mask, NativeMethods.HDI_WIDTH)) {
				this.width = hdItem.cxy;
			}

			if(CheckAndRemoveFlag(ref hdItem.mask, NativeMethods.HDI_TEXT)) {
				this.text = hdItem.pszText;
			}
		}

		private bool CheckAndRemoveFlag(ref uint mask, uint flag)
		{
			if((mask & flag) != 0)
			{
				// XOR clears the bit because the test above proved it is set; mask 0x3 with flag
				// 0x1 becomes 0x2.
				mask = (mask ^ flag);
				return true;
			}
			return false;
		}

		internal NativeMethods.HDITEM ToHDITEM() {
			NativeMethods.HDITEM hitem = new NativeMethods.HDITEM();

			// HDI_LPARAM asks the control to store Id as the item's application data.
			hitem.mask = NativeMethods.HDI_WIDTH | NativeMethods.HDI_TEXT | NativeMethods.HDI_LPARAM;
			hitem.pszText = text;
			hitem.cchTextMax = text.Length;
			hitem.cxy = width;
			hitem.lParam = Id;

			return hitem;
		}
	}

	
	
}
