using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace DorraBex.Offline.TabControl
{
    /// <summary>
    /// The forms' tab control. AllTabPages holds every page in the order added; only the pages
    /// that are visible (and not the shared control page) stand in TabPages and show a tab. The
    /// controls of the shared control page are moved onto each page as it is selected. Unless
    /// SupportThemes is set, the strip is painted by BriterioTabControlRenderer.
    /// </summary>
    public class BriterioTabControl : System.Windows.Forms.TabControl, System.ComponentModel.ISupportInitialize
    {
        private readonly BriterioTabPageCollection _allTabPages = new BriterioTabPageCollection();
        private readonly List<Control> _sharedControls = new List<Control>();
        private readonly BriterioTabControlRenderer _renderer;
        private BriterioTabPageControl _activeTab;
        private bool _supportThemes;

        /// <summary>
        /// Raised on every change of the selected page.
        /// </summary>
        public event ActiveTabChangedEventHandler ActiveTabChanged;

        /// <summary>
        /// Raised on a change of the selected page while SelectedTabEvents is set.
        /// </summary>
        public event SelectedTabChangedEventHandler SelectedTabChanged;

        public BriterioTabControl()
        {
            SelectedTabEvents = true;
            SetStyle(ControlStyles.UserPaint, true);
            _renderer = new BriterioTabControlRenderer(this);
        }

        /// <summary>
        /// The forms' designer code brackets the control's setup with these; nothing waits for it.
        /// </summary>
        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        public BriterioTabPageCollection AllTabPages
        {
            get { return _allTabPages; }
        }

        public bool SelectedTabEvents { get; set; }

        /// <summary>
        /// When set, the strip is drawn in the system's own style instead of by the renderer.
        /// </summary>
        public bool SupportThemes
        {
            get { return _supportThemes; }
            set
            {
                _supportThemes = value;
                SetStyle(ControlStyles.UserPaint, !value);
                Invalidate();
            }
        }

        public new BriterioTabPageControl SelectedTab
        {
            get { return base.SelectedTab as BriterioTabPageControl; }
            set
            {
                base.SelectedTab = value;
                // Before the control has a window the base raises no change, so it is tracked here.
                ActivateSelectedTab();
            }
        }

        /// <summary>
        /// The selected page's index in AllTabPages, -1 when none is selected.
        /// </summary>
        public new int SelectedIndex
        {
            get { return SelectedTab == null ? -1 : SelectedTab.Index; }
            set { SelectedTab = _allTabPages[value]; }
        }

        /// <summary>
        /// Puts the page's tab on the strip, at its place among the pages shown, or takes it off,
        /// as the page's Visible says.
        /// </summary>
        internal void RefreshTabPage(BriterioTabPageControl page)
        {
            bool shown = TabPages.Contains(page);
            if (page.Visible && !shown)
            {
                int position = _allTabPages.TakeWhile(p => p != page).Count(p => TabPages.Contains(p));
                TabPages.Insert(position, page);
            }
            else if (!page.Visible && shown)
            {
                ((TabPageControlCollection)Controls).RemoveTab(page);
            }

            ActivateSelectedTab();
        }

        protected override Control.ControlCollection CreateControlsInstance()
        {
            return new TabPageControlCollection(this);
        }

        protected override void OnSelectedIndexChanged(System.EventArgs e)
        {
            base.OnSelectedIndexChanged(e);
            ActivateSelectedTab();
        }

        /// <summary>
        /// The page selected when the window is made is taken as the active one without raising
        /// a change, as the base control raises none for it.
        /// </summary>
        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            _activeTab = SelectedTab;
            MoveSharedControls(_activeTab);
        }

        private void ActivateSelectedTab()
        {
            BriterioTabPageControl tab = SelectedTab;
            if (tab == _activeTab)
            {
                return;
            }

            BriterioTabPageControl previous = _activeTab;
            _activeTab = tab;
            MoveSharedControls(tab);
            Invalidate();

            // Like the base control, no change is raised before the control has a window.
            if (!IsHandleCreated)
            {
                return;
            }

            if (ActiveTabChanged != null)
            {
                ActiveTabChanged(this, new ActiveTabChangedEventArgs(tab, previous));
            }

            if (SelectedTabEvents && SelectedTabChanged != null)
            {
                SelectedTabChanged(this, new SelectedTabChangedEventArgs(tab, previous));
            }
        }

        private void MoveSharedControls(BriterioTabPageControl tab)
        {
            if (tab == null)
            {
                return;
            }

            foreach (BriterioTabPageControl sharedPage in _allTabPages.Where(p => p.IsSharedControlPage))
            {
                _sharedControls.AddRange(sharedPage.Controls.Cast<Control>().Where(c => !_sharedControls.Contains(c)));
            }

            foreach (Control control in _sharedControls)
            {
                if (control.Parent != tab)
                {
                    tab.Controls.Add(control);
                }
                control.BringToFront();
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            _renderer.Paint(e.Graphics);
            base.OnPaint(e);
        }

        protected override void WndProc(ref Message m)
        {
            if (_renderer.WndProc(m))
            {
                base.WndProc(ref m);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Hidden pages are not child controls, so they are not disposed with the control.
                foreach (BriterioTabPageControl page in _allTabPages.Where(p => p.Parent == null).ToList())
                {
                    page.Dispose();
                }
                _renderer.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Adding a page also records it in AllTabPages; a page that is not visible gets no tab.
        /// Removing a page takes it out of AllTabPages too.
        /// </summary>
        private class TabPageControlCollection : System.Windows.Forms.TabControl.ControlCollection
        {
            private readonly BriterioTabControl _owner;

            public TabPageControlCollection(BriterioTabControl owner)
                : base(owner)
            {
                _owner = owner;
            }

            public override void Add(Control value)
            {
                var page = value as BriterioTabPageControl;
                if (page != null && !_owner._allTabPages.Contains(page))
                {
                    _owner._allTabPages.Add(page);
                    page.Owner = _owner;
                    if (!page.Visible)
                    {
                        return;
                    }
                }
                base.Add(value);
            }

            public override void Remove(Control value)
            {
                base.Remove(value);
                var page = value as BriterioTabPageControl;
                if (page != null && _owner._allTabPages.Remove(page))
                {
                    page.Owner = null;
                }
            }

            internal void RemoveTab(BriterioTabPageControl page)
            {
                base.Remove(page);
            }
        }
    }
}
