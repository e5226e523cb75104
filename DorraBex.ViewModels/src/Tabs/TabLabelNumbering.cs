using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace DorraBex.ViewModels.Tabs
{
    /// <summary>
    /// Labels a set of tabs: while no more than one of the counted tabs is visible each tab shows
    /// the plain label, otherwise each shows its numbered label ("Employ. 2", or the name given for
    /// its position). The counted tabs are the labelled tabs themselves unless others are given,
    /// e.g. income pages numbered against their employment pages.
    /// </summary>
    public class TabLabelNumbering
    {
        private readonly IList<ITabText> _countedTabs;
        private readonly IList<ITabText> _labelledTabs;
        private readonly string _singleLabel;
        private readonly Func<int, string> _numberedLabel;

        public TabLabelNumbering(IList<ITabText> tabs, string singleLabel, string numberedLabelFormat)
            : this(tabs, tabs, singleLabel, numberedLabelFormat)
        {
        }

        public TabLabelNumbering(IList<ITabText> countedTabs, IList<ITabText> labelledTabs, string singleLabel, string numberedLabelFormat)
            : this(countedTabs, labelledTabs, singleLabel, index => string.Format(numberedLabelFormat, index + 1))
        {
        }

        /// <summary>
        /// The i-th tab is labelled with the i-th name; a tab past the names keeps the plain label.
        /// </summary>
        public TabLabelNumbering(IList<ITabText> tabs, string singleLabel, params string[] numberedLabels)
            : this(tabs, tabs, singleLabel, index => index < numberedLabels.Length ? numberedLabels[index] : singleLabel)
        {
        }

        private TabLabelNumbering(IList<ITabText> countedTabs, IList<ITabText> labelledTabs, string singleLabel, Func<int, string> numberedLabel)
        {
            _countedTabs = countedTabs;
            _labelledTabs = labelledTabs;
            _singleLabel = singleLabel;
            _numberedLabel = numberedLabel;

            foreach (var tab in _countedTabs)
            {
                tab.PropertyChanged += HandleCountedTabPropertyChanged;
            }

            Refresh();
        }

        public void Refresh()
        {
            var numbered = _countedTabs.Count(t => t.IsVisible) > 1;
            for (var i = 0; i < _labelledTabs.Count; i++)
            {
                _labelledTabs[i].Text = numbered ? _numberedLabel(i) : _singleLabel;
            }
        }

        private void HandleCountedTabPropertyChanged(object sender, PropertyChangedEventArgs args)
        {
            if (args.PropertyName == "IsVisible")
            {
                Refresh();
            }
        }
    }
}
