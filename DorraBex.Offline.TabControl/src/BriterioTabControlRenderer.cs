/*
 * Paints a tab strip in two passes: a Paint call that finds no pending invalidation only
 * invalidates the client area, and the next one redraws an off-screen buffer and copies it onto
 * the given Graphics. DrawControl fills the background, clips to the strip left of the navigator,
 * then draws unselected tabs before the selected one, taking colours from each page's Selected and
 * Completed flags. WndProc sets a suspend flag that makes Paint return at once. The back buffer is
 * reallocated whenever the client size differs from the size it was made for.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DorraBex.Offline.TabControl
{
    /// <summary>
    /// Draws the tab strip of a BriterioTabControl through an off-screen buffer, colouring each tab
    /// as selected, completed or still to do, and skips painting while the window's redraw is
    /// turned off.
    /// </summary>
    public class BriterioTabControlRenderer : IDisposable
    {
        private readonly BriterioTabControl _tabControl;
        /// <summary>
        /// Created here and disposed in Dispose; its width is subtracted from the tab clip area in
        /// DrawControl.
        /// </summary>
        private readonly BriterioTabNavigatorRenderer _tabNavigatorRenderer;
        /// <summary>
        /// Set or cleared only by WndProc; while true, Paint neither draws nor invalidates.
        /// </summary>
        private bool _suspendRender;
        /// <summary>
        /// Alternates between Paint calls: false means the next Paint only invalidates, true means
        /// it draws and renders.
        /// </summary>
        private bool _invalidated;
        private BufferedGraphicsContext _graphicManager;
        private BufferedGraphics _managedBackBuffer;
        /// <summary>
        /// Client size the current back buffer was allocated for, compared on each Paint to detect
        /// a resize.
        /// </summary>
        private Size _bufferSize;

        internal BriterioTabControlRenderer(BriterioTabControl tabControl)
        {
            _tabControl = tabControl;
            _tabNavigatorRenderer = new BriterioTabNavigatorRenderer(tabControl);

            // Fixed size mode makes every tab take this 78 by 25 item size, so GetTabRect in
            // CalculateTabRect returns same-sized tabs.
            _tabControl.SizeMode = TabSizeMode.Fixed;
            _tabControl.ItemSize = new Size(78, 25);
            _tabControl.ShowToolTips = true;
        }

        internal void Paint(Graphics graphics)
        {
            if (_suspendRender)
            {
                return;
            }

            // The buffer is allocated on the first paint, and again whenever the client area's
            // size changes, over the client area as it is at that moment.
            if (_graphicManager == null || _bufferSize != _tabControl.ClientRectangle.Size)
            {
                // The old buffer is released before a new one replaces it, so each resize leaves
                // only one buffer alive.
                if (_managedBackBuffer != null)
                {
                    _managedBackBuffer.Dispose();
                }
                _graphicManager = BufferedGraphicsManager.Current;
                // The shared context's maximum is kept one pixel larger than the control in each
                // direction, so a buffer of the whole client area fits within it.
                _graphicManager.MaximumBuffer = new Size(_tabControl.Width + 1, _tabControl.Height + 1);
                _managedBackBuffer = _graphicManager.Allocate(_tabControl.CreateGraphics(), _tabControl.ClientRectangle);
                _bufferSize = _tabControl.ClientRectangle.Size;
            }

            // A Paint that draws always follows one that only invalidated, so the control is drawn
            // on every second Paint call.
            if (_invalidated)
            {
                _invalidated = false;
                // The buffer is drawn in full and then copied in one step, so partly drawn tabs
                // never reach the screen.
                DrawControl(_tabControl, _managedBackBuffer.Graphics);
                _managedBackBuffer.Render(graphics);
            }
            else
            {
                _invalidated = true;
                _tabControl.Invalidate(_tabControl.ClientRectangle);
            }
        }

        private void DrawControl(BriterioTabControl customTabControl, Graphics g)
        {
            // When the control is hidden nothing is drawn, but Paint still renders whatever the
            // buffer last held.
            if (customTabControl.Visible)
            {
                Rectangle clientRectangle = customTabControl.ClientRectangle;
                Rectangle displayRectangle = customTabControl.DisplayRectangle;
                Region clip = g.Clip;
                // Clip width example: a display width of 400 with a navigator width of 60 gives
                // 340, and the clip below spans 346 pixels starting 2 pixels left of the display
                // area, so tabs under the navigator are cut off.
                int width = displayRectangle.Width - _tabNavigatorRenderer.GetWidth();
                Rectangle tabClip = new Rectangle(displayRectangle.Left - 2, clientRectangle.Top, width + 6, clientRectangle.Height);
                // Filling with the parent's colour first erases old tabs, so the strip blends into
                // the surrounding form.
                SolidBrush brush = new SolidBrush(customTabControl.Parent.BackColor);
                g.FillRectangle(brush, customTabControl.ClientRectangle);
                brush.Dispose();

                g.SetClip(tabClip);

                BriterioTabPageControl selectedTab = null;

                for (var index = 0; index < customTabControl.TabPages.Count; index++)
                {
                    BriterioTabPageControl page1 = (BriterioTabPageControl)customTabControl.TabPages[index];

                    // If more than one page reports Selected, the last one in the collection is
                    // drawn as selected.
                    if (page1.Selected)
                    {
                        selectedTab = page1;
                    }
                    else
                    {
                        var tabBounds = CalculateTabRect(customTabControl, page1);

                        DrawTab(g, tabBounds, GetTabBackColour(page1));
                        DrawString(g, tabBounds, customTabControl.Font, GetTabForeColour(page1), page1.Text);
                    }
                }

                // The selected tab is drawn after all others so its borders and wider fill lie
                // over its neighbours.
                if (selectedTab != null)
                {
                    var tabBounds = CalculateTabRect(customTabControl, selectedTab);

                    DrawSelectedTab(g, tabBounds, customTabControl.ClientRectangle, GetTabBackColour(selectedTab));
                    // Text comes from the control's SelectedTab rather than the page found in the
                    // loop, so both must be the same page for label and tab to match.
                    DrawString(g, tabBounds, customTabControl.Font, GetTabForeColour(selectedTab), customTabControl.SelectedTab.Text);
                }

                // Restoring the saved clip leaves the buffer's Graphics unclipped for the next
                // DrawControl call.
                g.Clip = clip;
            }
        }

        #region Colours
        internal static class TabColours
        {
            public static readonly Color TabRightBorder = Color.Black;
            public static readonly Color TabTopleftInnerBorders = Color.FromArgb(63, 63, 63);
            public static readonly Color TabTopleftOuterBorders = Color.FromArgb(127, 127, 127);
            public static readonly Color SelectedTabTextColour = Color.Black;
            public static readonly Color SelectedTabBackColour = Color.White;
            public static readonly Color CompletedTabTextColour = Color.White;
            public static readonly Color CompletedTabBackColour = Color.FromArgb(179, 179, 179);
            public static readonly Color IncompleteTabTextColour = Color.FromArgb(80, 31, 91);
            public static readonly Color IncompleteTabBackColour = Color.FromArgb(248, 240, 236);
        }
        #endregion

        /// <summary>
        /// Selected is checked before Completed, so a completed tab that is selected still uses the
        /// selected colours.
        /// </summary>
        private static Color GetTabBackColour(BriterioTabPageControl tab)
        {
            if (tab.Selected)
            {
                return TabColours.SelectedTabBackColour;
            }
            if (tab.Completed)
            {
                return TabColours.CompletedTabBackColour;
            }
            return TabColours.IncompleteTabBackColour;
        }

        private static Color GetTabForeColour(BriterioTabPageControl tab)
        {
            if (tab.Selected)
            {
                return TabColours.SelectedTabTextColour;
            }
            if (tab.Completed)
            {
                return TabColours.CompletedTabTextColour;
            }
            return TabColours.IncompleteTabTextColour;
        }

        private static void DrawTab(Graphics g, Rectangle tabBounds, Color backColor)
        {
            // Polygon with 2-pixel cut corners at the top; its right edge sits at Right + 1, one
            // pixel past the bounds.
            var points = new[] { new Point(tabBounds.Left + 1, tabBounds.Bottom),
                                 new Point(tabBounds.Left+1, tabBounds.Top+2),
                                 new Point(tabBounds.Left+3, tabBounds.Top),
                                 new Point(tabBounds.Right-1, tabBounds.Top),
                                 new Point(tabBounds.Right+1, tabBounds.Top+2),
                                 new Point(tabBounds.Right+1, tabBounds.Bottom),
                                 new Point(tabBounds.Left, tabBounds.Bottom)
            };
            var brush = new SolidBrush(backColor);
            g.FillPolygon(brush, points);
            brush.Dispose();
        }

        /// <summary>
        /// Draws the selected tab joined to the page: a fill, grey outer and inner top-left
        /// borders, a 2-pixel black right border and a baseline on both sides that leaves a gap
        /// under the tab.
        /// </summary>
        private static void DrawSelectedTab(Graphics g, Rectangle tabBounds, Rectangle clientBounds, Color backColor)
        {
            var tabFillBrush = new SolidBrush(backColor);

            // One pixel wider than the bounds so the fill reaches the black right border drawn at
            // Right + 1.
            var tabFillRect = new Rectangle(tabBounds.X, tabBounds.Y, tabBounds.Width + 1, tabBounds.Height);
            g.FillRectangle(tabFillBrush, tabFillRect);
            tabFillBrush.Dispose();


            var tabRightBorderPen = new Pen(TabColours.TabRightBorder);
            var tabTopLeftInnerBorderPen = new Pen(TabColours.TabTopleftInnerBorders);
            var tabTopLeftOuterBorderPen = new Pen(TabColours.TabTopleftOuterBorders);

            // Outer border runs up the left side at Left - 1 and along the top at Top - 2, above
            // the inner border.
            var points = new[]
                {
                    new Point(tabBounds.Left - 1, tabBounds.Bottom),
                    new Point(tabBounds.Left - 1, tabBounds.Top),
                    new Point(tabBounds.Left+1, tabBounds.Top-2),
                    new Point(tabBounds.Right, tabBounds.Top-2),
                };

            g.DrawLines(tabTopLeftOuterBorderPen, points);


            var points2 = new[]
                {
                    new Point(tabBounds.Left, tabBounds.Bottom),
                    new Point(tabBounds.Left, tabBounds.Top),
                    new Point(tabBounds.Left+1, tabBounds.Top-1),
                    new Point(tabBounds.Right, tabBounds.Top-1),
                };

            g.DrawLines(tabTopLeftInnerBorderPen, points2);

            // Down at Right + 1 and back up at Right + 2, giving a black right edge two pixels
            // wide.
            var points3 = new[]
                {
                    new Point(tabBounds.Right + 1, tabBounds.Top - 1),
                    new Point(tabBounds.Right + 1, tabBounds.Bottom),
                    new Point(tabBounds.Right + 2, tabBounds.Bottom),
                    new Point(tabBounds.Right + 2, tabBounds.Top     )
                };

            g.DrawLines(tabRightBorderPen, points3);


            // Baseline from the client's left edge to just before the tab, drawn twice for the
            // outer and inner shades.
            g.DrawLine(tabTopLeftOuterBorderPen, new Point(clientBounds.Left, tabBounds.Bottom), new Point(tabBounds.Left - 2, tabBounds.Bottom));
            g.DrawLine(tabTopLeftInnerBorderPen, new Point(clientBounds.Left, tabBounds.Bottom + 1), new Point(tabBounds.Left - 2, tabBounds.Bottom + 1));

            // Baseline resumes at Right + 3, past the black border, and runs to the client's right
            // edge.
            g.DrawLine(tabTopLeftOuterBorderPen, new Point(tabBounds.Right + 3, tabBounds.Bottom), new Point(clientBounds.Right, tabBounds.Bottom));
            g.DrawLine(tabTopLeftInnerBorderPen, new Point(tabBounds.Right + 3, tabBounds.Bottom + 1), new Point(clientBounds.Right, tabBounds.Bottom + 1));

            tabRightBorderPen.Dispose();
            tabTopLeftInnerBorderPen.Dispose();
            tabTopLeftOuterBorderPen.Dispose();
        }

        private static void DrawString(Graphics g, Rectangle tabBounds, Font font, Color fontColour, string text)
        {
            var stringFormat = new StringFormat { Trimming = StringTrimming.EllipsisCharacter, Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center };

            // Example: a 77-pixel tab gives a 67-pixel text box moved 5 pixels right, so 5 pixels
            // are kept free on each side.
            var width = tabBounds.Width - 10;
            tabBounds.X = tabBounds.X + ((tabBounds.Width - width) / 2);


            // A 13-pixel text box centred vertically: for a 25-pixel tab, Y moves down (25 - 13) /
            // 2 = 6 pixels.
            tabBounds.Y = tabBounds.Y + ((tabBounds.Height - 13) / 2);
            tabBounds.Width = width;
            tabBounds.Height = 13;
            var brush = new SolidBrush(fontColour);
            g.DrawString(text, font, brush, tabBounds, stringFormat);
            brush.Dispose();
        }

        private static Rectangle CalculateTabRect(System.Windows.Forms.TabControl tabControl, BriterioTabPageControl currentTab)
        {
            var currentTabIndex = tabControl.TabPages.IndexOf(currentTab);
            Rectangle tabBounds = tabControl.GetTabRect(currentTabIndex);
            // Moving X right by one and shrinking the width by one keeps the right edge where
            // GetTabRect put it.
            tabBounds.X = tabBounds.X + 1;
            tabBounds.Width = tabBounds.Width - 1;
            return tabBounds;
        }

        public bool WndProc(Message message)
        {
            // For message 0x000b, a WParam of zero sets the suspend flag and any other value
            // clears it; all other messages leave it alone.
            if (message.Msg == 0x000b)
            {
                _suspendRender = (message.WParam.ToInt32() == 0);
            }

            // Returns true for every message, whatever its number.
            return true;
        }

        /// <summary>
        /// Releases the back buffer and the navigator renderer; the buffer context came from
        /// BufferedGraphicsManager.Current and is not disposed here.
        /// </summary>
        public void Dispose()
        {
            if (_managedBackBuffer != null)
            {
                _managedBackBuffer.Dispose();
            }

            if (_tabNavigatorRenderer != null)
            {
                _tabNavigatorRenderer.Dispose();
            }
        }
    }
}
