/*
 * Shows the affordability entry layout; its load hook does nothing.
 */
namespace DorraBex.Forms.Controls.Forms.Dip
{
    public partial class TabAffordabilityUserControl : SubTabNamelessContainer
    {
        public TabAffordabilityUserControl()
        {
            // Designer fields stay null until this runs.
            InitializeComponent();
        }

        protected override void OnLoadInitialisation()
        {
        }
    }
}
