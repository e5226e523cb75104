/*
 * Scrolls the newly selected item into view after each selection change. The constructor wires the
 * handler, and the AutoScrollSelectedItemIntoView dependency property decides on every change
 * whether it acts.
 */
using System.Windows;
using System.Windows.Controls;

namespace DorraBex.Views.CustomControls
{
    /// <summary>
    ///     A customised list box which takes advantage of attached behaviours
    /// </summary>
    public class ListBox : System.Windows.Controls.ListBox
    {
        public ListBox()
        {
            SelectionChanged += OnSelectionChanged;
        }

        /// <summary>
        ///     Handles selection changed events
        /// </summary>
        private void OnSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // The flag is read at each selection change, so setting it at runtime takes effect
            // from the next change.
            if (!AutoScrollSelectedItemIntoView)
            {
                return;
            }

            // Scroll the selected item into view
            var item = sender as ListBox;
            if (item == null)
            {
                return;
            }
            item.ScrollIntoView(item.SelectedItem);
        }

        #region Dependency properties

        /// <summary>
        /// Defaults to true, so instances scroll unless this is set to false.
        /// </summary>
        public static readonly DependencyProperty AutoScrollSelectedItemIntoViewProperty =
            DependencyProperty.Register("AutoScrollSelectedItemIntoView", typeof(bool), typeof(ListBox),
                new PropertyMetadata(true));

        public bool AutoScrollSelectedItemIntoView
        {
            get { return (bool)GetValue(AutoScrollSelectedItemIntoViewProperty); }
            set { SetValue(AutoScrollSelectedItemIntoViewProperty, value); }
        }

        #endregion
    }
}
