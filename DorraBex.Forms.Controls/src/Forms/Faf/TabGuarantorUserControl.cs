/*
 * Guarantor information form tab; InitializeComponent lays out its prompt, form button and
 * confirmation tick box.
 */
namespace DorraBex.Forms.Controls.Forms.Faf
{
    public partial class TabGuarantorUserControl : SubTabNamelessContainer
    {
        public TabGuarantorUserControl()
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
