/*
 * Builds the second applicant's current-address tab entirely from the designer layout, with no
 * load-time setup of its own.
 */
using System.Windows.Forms;
using DorraBex.Offline.Forms.Shared;
using DorraBex.Utilities;

namespace DorraBex.Forms.Controls.Applicant
{
    public partial class CurrentAddress : SubTabNamelessContainer
    {
        public CurrentAddress()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Empty override, so nothing beyond the designer layout is set up here.
        /// </summary>
        protected override void OnLoadInitialisation() { }
    }
}
