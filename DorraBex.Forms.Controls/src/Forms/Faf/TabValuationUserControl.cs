/*
 * Shows the valuation and agent-contact layout; its load hook does nothing.
 */
namespace DorraBex.Forms.Controls.Forms.Faf
{
    public partial class TabValuationUserControl : SubTabNamelessContainer
    {
        public TabValuationUserControl()
        {
            // Designer fields stay null until this runs.
            InitializeComponent();
        }

        protected override void OnLoadInitialisation()
        {
        }
    }
}
