/*
 * Flat or maisonette details tab; InitializeComponent builds its question labels and input
 * controls.
 */
namespace DorraBex.Forms.Controls.Forms.Faf
{
    public partial class TabFlatDetailsUserControl : SubTabNamelessContainer
    {
        public TabFlatDetailsUserControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Empty override, so loading this tab does no extra setup.
        /// </summary>
        protected override void OnLoadInitialisation()
        {
        }
    }
}
