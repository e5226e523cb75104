/*
 * Code-behind for a sub-tab that takes interest-only and capital-and-interest amounts beside a
 * total secured loan label, all built by the designer partial.
 */
using DorraBex.Offline.Forms.Shared;
using System.Windows.Forms;

namespace DorraBex.Forms.Controls.Forms.Faf
{
    public partial class TabRepaymentSplitUserControl : SubTabNamelessContainer
    {
        public TabRepaymentSplitUserControl()
        {
            // Builds both amount boxes and their labels before anything reads them.
            InitializeComponent();
        }

        /// <summary>
        /// Empty override: no load-time setup beyond the designer layout.
        /// </summary>
        protected override void OnLoadInitialisation() { }
    }
}
