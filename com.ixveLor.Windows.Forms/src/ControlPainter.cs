/*
 * Draws a segmented progress bar by filling the whole bounds with the back brush, then filling
 * fixed-width bars left to right for the given percentage. The colour overloads create brushes,
 * defaulting to the system highlight and window colours, and dispose them after the brush overload
 * has drawn.
 */
using System;
using System.Drawing;

namespace com.ixveLor.Windows.Forms {
    public sealed class ControlPainter {
        /// <summary>
        /// Private, so instances cannot be made.
        /// </summary>
        private ControlPainter() {
        }

        public static void DrawProgressBar(Graphics g, Rectangle bounds, int barSpacing, int barWidth, int percentageComplete) {
            DrawProgressBar(g, SystemColors.Highlight, SystemColors.Window, bounds, barSpacing, barWidth, percentageComplete);
        }
        public static void DrawProgressBar(Graphics g, Color foreColor, Color backColor, Rectangle bounds, int barSpacing, int barWidth, int percentageComplete) {
            Brush foreBrush = null;
            Brush backBrush = null;
            try{
                foreBrush = new SolidBrush(foreColor);
                backBrush = new SolidBrush(backColor);
                DrawProgressBar(g, foreBrush, backBrush, bounds, barSpacing, barWidth, percentageComplete);
            }finally{
                if(foreBrush != null) {
                    foreBrush.Dispose();
                }
                if(backBrush != null) {
                    backBrush.Dispose();
                }
            }
		}
		public static void DrawProgressBar(Graphics g, Brush foreBrush, Brush backBrush, Rectangle bounds, int barSpacing, int barWidth, int percentageComplete) {
			if(g == null) {
				throw new ArgumentNullException("g");
			}
			if(foreBrush == null) {
				throw new ArgumentNullException("foreBrush");
			}
			if(backBrush == null) {
				throw new ArgumentNullException("backBrush");
			}
			if(barSpacing < 0) {
				throw new ArgumentOutOfRangeException("barSpacing", barSpacing, "non-negative value expected.");
			}
			if(barSpacing < 0) {
				throw new ArgumentOutOfRangeException("barWidth", barWidth, "non-negative value expected.");
			}
			if(percentageComplete < 0 || percentageComplete > 100) {
				throw new ArgumentOutOfRangeException("percentageComplete", percentageComplete, "value must be between 0 and 100.");
			}
			g.FillRectangle(backBrush, bounds);
			// Example: width 100, spacing 2, bar width 8 gives 98 / 10 = 9.8 bars; at 50% nLit is
			// 4.9, so the loop draws five bars (i = 0 to 4).
			double nBars = (double)(bounds.Width - barSpacing) / (barWidth + barSpacing);
			double nLit = nBars / 100 * percentageComplete;
			Rectangle lightBarBounds = new Rectangle(
				bounds.Left,
				bounds.Top,
				barWidth,
				bounds.Height
				);
			for(int i = 0; i < nLit; ++i) {
				// Clips a bar that crosses the right edge; a bar lying wholly outside becomes
				// empty and ends the loop.
				lightBarBounds.Intersect(bounds);
				if(lightBarBounds.IsEmpty) {
					break;
				}
				g.FillRectangle(foreBrush, lightBarBounds);
				lightBarBounds.Offset(lightBarBounds.Width + barSpacing, 0);
			}
		}
    }
}
