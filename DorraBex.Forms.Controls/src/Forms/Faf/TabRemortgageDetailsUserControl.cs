/*
 * Code-behind for a sub-tab that takes an original purchase price and the date a loan started; all
 * controls come from the designer partial.
 */
using DorraBex.Offline.Forms.Shared;
using System.Windows.Forms;

namespace DorraBex.Forms.Controls.Forms.Faf
{
    public partial class TabRemortgageDetailsUserControl : SubTabNamelessContainer
    {
        public TabRemortgageDetailsUserControl()
        {
            // Creates and places the controls, so the public fields stay null until this runs.
            InitializeComponent();
        }

        /// <summary>
        /// Empty override: this tab adds no load-time setup of its own.
        /// </summary>
        protected override void OnLoadInitialisation() { }
    }
}
