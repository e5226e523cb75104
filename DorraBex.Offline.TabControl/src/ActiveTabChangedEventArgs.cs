using System;

namespace DorraBex.Offline.TabControl
{
    public delegate void ActiveTabChangedEventHandler(object sender, ActiveTabChangedEventArgs e);

    /// <summary>
    /// The page now active in a BriterioTabControl and the page active before it (null when
    /// there was none).
    /// </summary>
    public class ActiveTabChangedEventArgs : EventArgs
    {
        public ActiveTabChangedEventArgs(BriterioTabPageControl activeTab, BriterioTabPageControl previousActiveTab)
        {
            ActiveTab = activeTab;
            PreviousActiveTab = previousActiveTab;
        }

        public BriterioTabPageControl ActiveTab { get; private set; }

        public BriterioTabPageControl PreviousActiveTab { get; private set; }
    }
}
