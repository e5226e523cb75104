/*
 * Builds a tab of public text boxes and labels in the constructor; load initialisation leaves them
 * unchanged.
 */
using DorraBex.DataModel;
using DorraBex.Offline.Forms.Shared;

namespace DorraBex.Forms.Controls.Forms.BtlFaf
{
    public partial class TabHiddenFieldsUserControl : SubTabNamelessContainer
    {
        public TabHiddenFieldsUserControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Left empty, so loading adds no behaviour.
        /// </summary>
        protected override void OnLoadInitialisation()
        {
        }
    }
}
