using System.Windows.Forms;

namespace DorraBex.Forms.Controls.Mortgage
{
    /// <summary>
    /// Third borrowing sub-tab of the illustration: the staged payments of a custom build, under
    /// the sub-tab's heading. The host writes the secured loan and the entered total into the two
    /// value labels.
    /// </summary>
    public class Borrowing3 : SubTabNamelessContainer
    {
        private StagedPayments stagedPayments;

        public Borrowing3()
        {
            InitializeComponent();
        }

        public Label lblSecuredLoanValueControl
        {
            get { return stagedPayments.lblSecuredLoanValueControl; }
        }

        public Label lblAmountEnteredValueControl
        {
            get { return stagedPayments.lblAmountEnteredValueControl; }
        }

        private void InitializeComponent()
        {
            this.stagedPayments = new DorraBex.Forms.Controls.Mortgage.StagedPayments();
            this.SuspendLayout();
            // 
            // stagedPayments
            // 
            this.stagedPayments.BackColor = System.Drawing.SystemColors.Window;
            this.stagedPayments.Location = new System.Drawing.Point(20, 48);
            this.stagedPayments.Name = "stagedPayments";
            this.stagedPayments.Size = new System.Drawing.Size(660, 222);
            this.stagedPayments.TabIndex = 1;
            // 
            // Borrowing3
            // 
            this.Controls.Add(this.stagedPayments);
            this.Name = "Borrowing3";
            this.Size = new System.Drawing.Size(775, 335);
            this.ResumeLayout(false);
        }
    }
}
