using System.Windows.Forms;

namespace DorraBex.Offline.TabControl
{
    /// <summary>
    /// A page of a BriterioTabControl. Unlike a plain TabPage it can be hidden, which takes its
    /// tab off the strip while it keeps its place (Index) among all pages, and it carries the
    /// completed state the tab is coloured by. A shared control page never shows as a tab: its
    /// controls are shown on whichever page is selected.
    /// </summary>
    public class BriterioTabPageControl : TabPage
    {
        private BriterioTabControl _owner;
        private bool _visible = true;
        private bool _completed;
        private bool _isSharedControlPage;

        /// <summary>
        /// Set when the page is added to a tab control, and kept while the page is hidden.
        /// </summary>
        internal BriterioTabControl Owner
        {
            get { return _owner; }
            set { _owner = value; }
        }

        /// <summary>
        /// The page's position among all the tab control's pages, hidden ones included; -1 when
        /// it belongs to none.
        /// </summary>
        public int Index
        {
            get { return _owner == null ? -1 : _owner.AllTabPages.IndexOf(this); }
        }

        /// <summary>
        /// Whether the page's tab is on the strip. A shared control page is never visible.
        /// </summary>
        public new bool Visible
        {
            get { return _visible && !_isSharedControlPage; }
            set
            {
                _visible = value;
                if (_owner != null)
                {
                    _owner.RefreshTabPage(this);
                }
            }
        }

        public bool Completed
        {
            get { return _completed; }
            set
            {
                _completed = value;
                if (_owner != null)
                {
                    _owner.Invalidate();
                }
            }
        }

        /// <summary>
        /// Whether this is the selected page. Setting it to true selects the page; false does
        /// nothing.
        /// </summary>
        public bool Selected
        {
            get { return _owner != null && _owner.SelectedTab == this; }
            set
            {
                if (value && _owner != null)
                {
                    _owner.SelectedTab = this;
                }
            }
        }

        public bool IsSharedControlPage
        {
            get { return _isSharedControlPage; }
            set
            {
                _isSharedControlPage = value;
                if (_owner != null)
                {
                    _owner.RefreshTabPage(this);
                }
            }
        }
    }
}
