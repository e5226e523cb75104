namespace DorraBex.Forms.Controls.Forms.Faf
{
    using System.Windows.Forms;
    using DorraBex.DataModel;
    using DorraBex.Shared.Utilities;
    
    /// <summary>
    /// Bank Details User Control class.
    /// Control prompting for the nominated bank account and the bank's address.
    /// </summary>
    public partial class TabBankDetailsUserControl : SubTabNamelessContainer
    {
		#region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="TabBankDetailsUserControl"/> class.
        /// </summary>
        public TabBankDetailsUserControl() : base()
        {
            // Creates and lays out every field of the tab; must run before any field is read or
            // set.
            this.InitializeComponent();
        }

		#endregion Constructor
		#region Public methods

        /// <summary>
        /// Performs the on load initialization.
        /// </summary>
        protected override void OnLoadInitialisation()
        {
        }

		#endregion
        #region Private methods

        /// <summary>
        /// Releases unmanaged and - optionally - managed resources.
        /// </summary>
        /// <param name="disposing"> if set to <c>true</c> [disposing]. </param>
        protected override void Dispose(bool disposing)
        {
            // components is only set when the designer adds non-control components, so it can be
            // null here.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            
            // Runs after the local components are released so the base container can dispose its
            // own resources; skipping it would leave the base class's cleanup undone.
            base.Dispose(disposing);
        }

        #endregion
    }
}
