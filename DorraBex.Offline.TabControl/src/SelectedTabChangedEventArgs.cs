using System;

namespace DorraBex.Offline.TabControl
{
    public delegate void SelectedTabChangedEventHandler(object sender, SelectedTabChangedEventArgs e);

    /// <summary>
    /// The page now selected in a BriterioTabControl and the page selected before it (null when
    /// there was none).
    /// </summary>
    public class SelectedTabChangedEventArgs : EventArgs
    {
        public SelectedTabChangedEventArgs(BriterioTabPageControl tab, BriterioTabPageControl previousSelectedTab)
        {
            Tab = tab;
            PreviousSelectedTab = previousSelectedTab;
        }

        public BriterioTabPageControl Tab { get; private set; }

        public BriterioTabPageControl PreviousSelectedTab { get; private set; }
    }
}
