/*
 * Code-behind for the solicitor sub-tab: a yes/no question and a panel of firm and address fields
 * that starts hidden.
 */
using DorraBex.Offline.Forms.Shared;
using System.Windows.Forms;

namespace DorraBex.Forms.Controls.Forms.Faf
{
    public partial class TabSolicitorUserControl : SubTabNamelessContainer
    {
        public TabSolicitorUserControl()
        {
            // Builds the controls, including the panel whose Visible flag begins false.
            InitializeComponent();
        }

        protected override void OnLoadInitialisation() { }
    }
}
