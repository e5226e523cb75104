/*
 * A tab page with a bold heading above two side-by-side mortgage panels, all built and placed by
 * InitializeComponent in the constructor; load-time initialisation adds nothing more.
 */
namespace DorraBex.Forms.Controls.Forms.Faf
{
    public partial class TabMortgageUserControl : SubTabNamelessContainer
    {

        public TabMortgageUserControl()
        {
            InitializeComponent();           
        }

        protected override void OnLoadInitialisation()
        {

        }

        #region Clean up
        protected override void Dispose(bool disposing)
        {
            // Owned components are released only on explicit disposal, never from a finalizer.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }


        #endregion



    }
}
