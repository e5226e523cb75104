/*
 * Shows RTF help text in a borderless drop-down with rounded corners just below a control.
 * SetParent creates its content control and RemoveParent destroys it, so Text and ShowPopup work
 * only between those two calls. Mouse clicks do not activate the popup; they raise UserCancel
 * instead, which lets the binders close it. Moving, starting to resize or deactivating the parent
 * form closes it, and finishing a resize or reactivating the form shows it again for the control
 * that still holds focus.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace DorraBex.Offline.Forms.Shared.Popup
{
    [ToolboxItem(false)]
    internal class ContextualInfoPopup : ToolStripDropDown
    {
        private ContextualInfoLayout _ctxInfo;
        private GraphicsPath         _graphicsPath;
        private Control              _currentCtl;
        private ToolStripControlHost _toolStripControlHost;
        private IContainer           components;

        #region TurnOff Mouse Activation

        public event EventHandler UserCancel;

        protected virtual void OnUserCancel()
        {
            var handler = UserCancel;
            if (handler != null)
                handler(this, EventArgs.Empty);
        }

        /// <summary>
        /// Answering MA_NOACTIVATE keeps focus on the form after a click, and UserCancel is raised
        /// for that click instead of handling it normally.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            if (m.Msg == 0x0021) // WM_MOUSEACTIVATE
            {
                m.Result = new IntPtr(4); // MA_NOACTIVATE;
                OnUserCancel();
            }
            else
                base.WndProc(ref m);
        }

        #endregion TurnOff Mouse Activation

        public ContextualInfoPopup()
        {
            InitializeComponent();

            // The rounded region depends on Width and Height, so it is rebuilt whenever the size
            // changes. The size starts at 0,0.
            Resize += (sender, args) =>
            {
                RedrawBorder();
            };

            RedrawBorder();
        }

        public ContextualInfoPopup(bool allowPopupFocus)
            : this()
        {
            if (allowPopupFocus)
                return;

            // When popup focus is not allowed, any focus the popup receives is handed back to the
            // control it is showing for.
            GotFocus += (sender, args) =>
            {
                if (_currentCtl != null && _currentCtl.CanFocus)
                    _currentCtl.Focus();
            };
        }

        internal void ShowPopup(Control ctl, string popupRtf)
        {
            _currentCtl = ctl;
            Text = popupRtf;
            ShowPopup(_currentCtl);
        }

        private void ShowPopup(Control ctl)
        {
            // The x offset is 40 minus half the control's horizontal border, and the y offset is
            // the height plus 3 minus half the vertical border. For example, a 100x20 control with
            // a 2-pixel border on every side has a 96x16 client area, giving (38, 21).
            Show(ctl,
                new Point(0 - (ctl.Width - ctl.ClientRectangle.Width)/2 + 40,
                    ctl.Height + 3 - (ctl.Height - ctl.ClientRectangle.Height)/2), ToolStripDropDownDirection.Right);
        }

        private void RedrawBorder()
        {
            // A radius of 6 gives 12-pixel corner arcs.
            _graphicsPath = CreateRoundRectangle(6);
            Region = new Region(_graphicsPath);
        }

        internal void SetParent(Form parentForm)
        {
            parentForm.Move += CloseHandler;
            parentForm.ResizeBegin += CloseHandler;
            parentForm.ResizeEnd += ShowHandler;
            parentForm.Activated += ShowHandler;
            parentForm.Deactivate += CloseHandler;

            BuildControls();
        }

        internal void RemoveParent(Form parentForm)
        {
            Close();

            parentForm.Move -= CloseHandler;
            parentForm.ResizeBegin -= CloseHandler;
            parentForm.ResizeEnd -= ShowHandler;
            parentForm.Activated -= ShowHandler;
            parentForm.Deactivate -= CloseHandler;

            DestroyControls();
            _currentCtl = null;
        }

        private void ShowHandler(object sender, EventArgs args)
        {
            if (_currentCtl != null && _currentCtl.ContainsFocus)
                ShowPopup(_currentCtl);
        }

        private void CloseHandler(object sender, EventArgs args)
        {
            Close();
        }

        /// <summary>
        /// Reads and writes the content control's text, which is null outside the span from
        /// SetParent to RemoveParent.
        /// </summary>
        public override string Text
        {
            get { return _ctxInfo.Text; }
            set { _ctxInfo.Text = value; }
        }

        /// <summary>
        /// Draws only the rounded outline, in the background colour with a one-pixel pen, shifted
        /// one pixel up and left.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            e.Graphics.TranslateTransform(-1.0F, -1.0F);
            using (var pen = new Pen(BackColor, 0))
            {
                e.Graphics.DrawPath(pen, _graphicsPath);
            }
            e.Graphics.ResetTransform();
        }

        /// <summary>
        /// For a 100x50 popup and r = 6: w = 99, h = 49 and d = 12. The top-right arc sits at
        /// (87,0), and the right and bottom edges are drawn at x = 100 and y = 50, one past w and
        /// h.
        /// </summary>
        private GraphicsPath CreateRoundRectangle(int r)
        {
            int w = Width - 1;
            int h = Height - 1;
            var d = r << 1;
            var gp = new GraphicsPath();
            gp.StartFigure();
            gp.AddArc(new Rectangle(0, 0, d, d), 180, 90);
            gp.AddLine(r, 0, w - r, 0);
            gp.AddArc(new Rectangle(w - d, 0, d, d), 270, 90);
            gp.AddLine(w + 1, r, w + 1, h - r);
            gp.AddArc(new Rectangle(w - d, h - d, d, d), 0, 90);
            gp.AddLine(w - r, h + 1, r, h + 1);
            gp.AddArc(new Rectangle(0, h - d, d, d), 90, 90);
            gp.AddLine(0, h - r, 0, r);
            gp.CloseFigure();
            return gp;
        }

        private void BuildControls()
        {
            BackColor = Color.FromArgb(225, 225, 225);
            _ctxInfo = new ContextualInfoLayout {BackColor = BackColor};
            // The host's 3-pixel padding sets the gap between the rounded edge and the text.
            _toolStripControlHost = new ToolStripControlHost(_ctxInfo) {Padding = new Padding(3)};
            Items.Add(_toolStripControlHost);
        }

        private void DestroyControls()
        {
            // The host is removed from Items before it is disposed, and both fields are nulled so
            // SetParent can rebuild them.
            Items.Remove(_toolStripControlHost);
            _toolStripControlHost.Dispose();
            _toolStripControlHost = null;

            _ctxInfo.Dispose();
            _ctxInfo = null;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            SuspendLayout();
            // 
            // ContextualInfoPopup
            // 
            AutoClose = false;
            Padding = new Padding(0);
            ShowItemToolTips = false;
            Size = new Size(0, 0);
            ResumeLayout(false);
        }
    }
}
