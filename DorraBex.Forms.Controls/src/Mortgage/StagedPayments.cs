/*
 * Lays out nine stage amount boxes and gives outside code read-only access to the secured-loan and
 * amount-entered value labels.
 */
using System.Windows.Forms;

namespace DorraBex.Forms.Controls.Mortgage
{
    public partial class StagedPayments : UserControl
    {
        public StagedPayments()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Getter only, so callers can change this label's text but cannot swap the label itself.
        /// </summary>
        public Label lblAmountEnteredValueControl
        {
            get { return lblAmountEnteredValue; }
        }

        public Label lblSecuredLoanValueControl
        {
            get { return lblSecuredLoanValue; }
        }
    }
}
