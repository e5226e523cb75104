namespace DorraBex.Forms.Controls.Mortgage
{
    using System;
    using System.Windows.Forms;

    using DorraBex.Client.Utilities;
    using DorraBex.Offline.Forms.Shared.Model;
    using DorraBex.Offline.Storage;
    using DorraBex.Offline.Storage.FormIllustration;
    using DorraBex.Offline.XmlManager;

    /// <summary>
    /// Shared ownership control for the 'Property and borrowing details' category.
    /// </summary>
    public partial class SharedOwnership : UserControl, INamelessContainer
    {
        /// <summary>
        /// Generated ownership control.
        /// </summary>
        public SharedOwnership()
        {
            // Only builds the designer layout; no data is loaded or bound here.
            InitializeComponent();
        }

        /// <summary>
        /// Gets the private purchase price portion control.
        /// </summary>
        [Obsolete("This property accessing the private control is a stepping stone before adding a ViewModel")]
        public TextBox txtPurchasePricePortionControl
        {
            get
            {
                // Returns the live control, not a copy. The designer makes this box read-only and
                // removes it from tab order, so its text is set only from code.
                return this.txtPurchasePricePortion;
            }
        }

        /// <summary>
        /// Gets the private mortgage amount required control.
        /// </summary>
        [Obsolete("This property accessing the private control is a stepping stone before adding a ViewModel")]
        public TextBox txtMortageAmountRequiredControl
        {
            get
            {
                return this.txtMortageAmountRequired;
            }
        }

        /// <summary>
        /// Gets the private total loan control.
        /// </summary>
        [Obsolete("This property accessing the private control is a stepping stone before adding a ViewModel")]
        public TextBox txtTotalLoanControl
        {
            get
            {
                // Also read-only and out of tab order, so the total shown comes only from code.
                return this.txtTotalLoan;
            }
        }
    }
}
