using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace com.ixveLor.Windows.Forms {
    /// <summary>
    /// List box that can route owner-drawn items through an off-screen bitmap and copy only the
    /// invalid region to the screen.
    /// </summary>
    public class EnhancedListBox : ListBox {
        /// <summary>
        /// Gets or sets a value indicating if the control should automatically double buffer its drawing.
        /// </summary>
        /// <value><c>true</c> if the control should automatically double buffer its drawing; otherwise, <c>false</c>.</value>
        /// <remarks>
        /// Setting the <b>OwnerDrawFixed</b> property to <c>true</c> can cause quite a lot of flicker.
        /// The <b>DoubleBuffer</b> property allows this flicker to be eliminated by drawing all items into a
        /// Bitmap and then blitting the Bitmap onto the ListBox. 
        /// </remarks>
        public bool DoubleBuffer {
            get {
                return this.GetStyle(ControlStyles.DoubleBuffer);
            }
            set {
                this.SetStyle(ControlStyles.DoubleBuffer, value);
            }
        }

        private Bitmap drawingBuffer;

        /// <summary>
        /// With double buffering on, WM_PAINT builds a fresh bitmap, lets the default window
        /// procedure paint items into it through OnDrawItem, then blits the update rectangle.
        /// </summary>
        protected override void WndProc(ref Message m) {
            switch(m.Msg) {
                case (int)WindowMessages.WM_PAINT:
                    if(DoubleBuffer) {
                        // A zero-sized client area cannot back a bitmap, so painting falls through
                        // to the normal path.
                        if(ClientSize.Width == 0 || ClientSize.Height == 0) {
                            break;
                        }
                        NativeMethods.RECT updateRect = new NativeMethods.RECT();
                        // The update rectangle must be read before DefWndProc validates the
                        // window, which empties it.
                        try {
                            NativeMethods.GetUpdateRect(new HandleRef(this, Handle), ref updateRect, false);
                        } catch(EntryPointNotFoundException) {
                            // Mono's user32 has no GetUpdateRect: the list paints unbuffered there.
                            break;
                        }
                        using(Graphics g = Graphics.FromHwnd(Handle)) {
                            drawingBuffer = new Bitmap(ClientSize.Width, ClientSize.Height, g);
                        }
                        using(Graphics g = Graphics.FromImage(drawingBuffer)) {
                            SolidBrush sb = new SolidBrush(BackColor);
                            g.FillRectangle(sb, ClientRectangle);
                            sb.Dispose();
                        }
                        // Items are drawn while drawingBuffer is set, which makes OnDrawItem
                        // redirect them into the bitmap.
                        DefWndProc(ref m);
                        using(Graphics g = Graphics.FromHwnd(Handle)) {
                            Rectangle rc = new Rectangle(updateRect.left, updateRect.top, updateRect.right - updateRect.left, updateRect.bottom - updateRect.top);
                            g.DrawImage(drawingBuffer, rc, rc, GraphicsUnit.Pixel);
                        }
                        // Cleared right after use so a draw outside this paint sees null and goes
                        // to the screen directly.
                        drawingBuffer.Dispose();
                        drawingBuffer = null;
                        return;
                    }
                    break;
                case (int)WindowMessages.WM_ERASEBKGND:
                    if(DoubleBuffer) {
                        // Reporting the background as erased stops the flash; the bitmap fill
                        // covers the background instead.
                        m.Result = (IntPtr)1;
                        return;
                    }
                    break;
            }
            base.WndProc(ref m);
        }

        /// <summary>
        /// Swaps the screen Graphics for one on the buffer while keeping the item's bounds, index,
        /// state and colours.
        /// </summary>
        protected override void OnDrawItem(DrawItemEventArgs e) {
            if(DoubleBuffer) {
                if(drawingBuffer != null) {
                    using(Graphics g = Graphics.FromImage(drawingBuffer)) {
                        DrawItemEventArgs newE = new DrawItemEventArgs(
                            g,
                            e.Font,
                            e.Bounds,
                            e.Index,
                            e.State,
                            e.ForeColor,
                            e.BackColor
                            );
                        base.OnDrawItem(newE);
                    }
                }else{
                    base.OnDrawItem(e);
                    return;
                }
            }else{
                base.OnDrawItem(e);
            }
        }
    }
}
