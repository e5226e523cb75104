using System;
using System.Drawing;
using System.Windows.Forms;

namespace DorraBex.Offline.TabControl
{
    /// <summary>
    /// Draws the two scroll arrows at the right end of a BriterioTabControl's strip while its tabs
    /// are wider than the control. The arrows sit over the tab control's own scroll buttons,
    /// which take the clicks; the tab renderer keeps the tabs clear of them through GetWidth.
    /// </summary>
    internal class BriterioTabNavigatorRenderer : IDisposable
    {
        // The width (and height) of each of the tab control's scroll buttons.
        private const int ButtonWidth = 17;

        private readonly BriterioTabControl _tabControl;

        internal BriterioTabNavigatorRenderer(BriterioTabControl tabControl)
        {
            _tabControl = tabControl;
            _tabControl.Paint += TabControlPaint;
        }

        /// <summary>
        /// The width the arrows take at the right of the strip, or 0 while every tab fits. Tabs
        /// all have ItemSize.Width, as the renderer fixes the size mode.
        /// </summary>
        internal int GetWidth()
        {
            return _tabControl.TabPages.Count * _tabControl.ItemSize.Width > _tabControl.ClientRectangle.Width
                       ? ButtonWidth * 2
                       : 0;
        }

        private void TabControlPaint(object sender, PaintEventArgs e)
        {
            if (GetWidth() == 0)
            {
                return;
            }

            int right = _tabControl.ClientRectangle.Right;
            int top = _tabControl.ClientRectangle.Top + 1;
            ControlPaint.DrawScrollButton(e.Graphics, new Rectangle(right - ButtonWidth * 2, top, ButtonWidth, ButtonWidth), ScrollButton.Left, ButtonState.Normal);
            ControlPaint.DrawScrollButton(e.Graphics, new Rectangle(right - ButtonWidth, top, ButtonWidth, ButtonWidth), ScrollButton.Right, ButtonState.Normal);
        }

        public void Dispose()
        {
            _tabControl.Paint -= TabControlPaint;
        }
    }
}
