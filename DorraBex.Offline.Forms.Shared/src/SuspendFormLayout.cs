/*
 * Freezes painting and layout of the tab control's parent while a tab label click is handled. Each
 * label's BeforeClick calls Begin and its AfterClick calls End. A counter lets nested pairs
 * through, so only the outermost Begin suspends and only the matching last End resumes, repaints
 * and restores the cursor. Nothing happens unless Enabled is true, and Enabled must hold the same
 * value for a Begin and its End or the counter falls out of step.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using DorraBex.Offline.Forms.TabControlLib;
using DorraBex.Offline.TabControl;

namespace DorraBex.Offline.Forms.Shared
{
    public class SuspendFormLayout
    {
        /// <summary>
        /// Win32 message: sent with wParam false it stops the window from repainting, and with true
        /// it allows repainting again.
        /// </summary>
        public const int WM_SETREDRAW = 0x000B;

        [DllImport("user32.dll", EntryPoint = "SendMessage")]
        public static extern int SendMessage(IntPtr hWnd, int wMsg, bool wParam, int lParam);

        private readonly BriterioTabControl _tabControl;
        private int _counter;
        /// <summary>
        /// Set only when Begin itself switched to the wait cursor, so End does not reset a cursor
        /// that something else set.
        /// </summary>
        private bool _setWaitCursor;

        /// <summary>
        /// Ctor.
        /// </summary>
        /// <param name="tabControl">Tab control. Used to get parent (i.e. form) handle and enable/disable
        /// redrawing.</param>
        /// <param name="tabLabels">Tab labels. Used to register the BeforeClick and AfterClick events.</param>
        public SuspendFormLayout(BriterioTabControl tabControl, IEnumerable<TabLabel> tabLabels)
        {
            _tabControl = tabControl;

            foreach (var tabLabel in tabLabels)
            {
                // The handlers capture this object, so it stays reachable for as long as the
                // labels are.
                tabLabel.BeforeClick += (sender, args) => Begin();
                tabLabel.AfterClick += (sender, args) => End();
            }
        }

        public bool Enabled { get; set; }

        public void Begin()
        {
            if (!Enabled)
                return;

            if (_counter == 0)
            {
                var parentHandle = _tabControl.Parent.Handle;
                SendMessage(parentHandle, WM_SETREDRAW, false, 0);
                _tabControl.Parent.SuspendLayout();

                if (Cursor.Current != Cursors.WaitCursor)
                {
                    _setWaitCursor = true;
                    Cursor.Current = Cursors.WaitCursor;
                }
            }

            _counter++;
        }

        public void End()
        {
            if (!Enabled)
                return;

            // Two nested Begins leave the counter at 2. The first End drops it to 1 and returns,
            // and the second reaches 0 and resumes.
            if (--_counter != 0)
                return;

            var parentHandle = _tabControl.Parent.Handle;
            SendMessage(parentHandle, WM_SETREDRAW, true, 0);
            _tabControl.Parent.ResumeLayout();
            // Turning redraw back on does not repaint by itself, so Refresh forces the changes
            // made while frozen onto the screen.
            _tabControl.Parent.Refresh();

            if (_setWaitCursor)
            {
                _setWaitCursor = false;
                Cursor.Current = Cursors.Arrow;
            }
        }
    }
}
