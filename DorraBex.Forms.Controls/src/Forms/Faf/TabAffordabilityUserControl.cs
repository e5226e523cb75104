/*
 * Lays out a fixed WinForms panel for confirming mortgage affordability: combined monthly income,
 * outgoings, amount available, payments from the illustration and at SVR, each applicant's
 * retirement age and plan, a confirmation checkbox and a hidden warning label. It does no
 * calculation or validation; its controls are public fields so code outside the class can fill,
 * read and show them.
 */
using System.Windows.Forms;

namespace DorraBex.Forms.Controls.Forms.Faf
{
    public class TabAffordabilityUserControl : SubTabNamelessContainer
    {
        public TabAffordabilityUserControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Adds no load-time work and does not call the base version.
        /// </summary>
        protected override void OnLoadInitialisation() { }

        protected override void Dispose( bool disposing )
        {
            // Disposes the components container only on an explicit Dispose, not from a finalizer.
            if ( disposing && components != null )
            {
                components.Dispose();
            }

            base.Dispose( disposing );
        }

        #region Auto-generated Code

        public Label label118;
        public Label lblCantAffordMortgage;
        public CheckBox ynAffordabilityConfirmation;
        public Label lblRetiredPlansApp2;
        public TextBox tbRetirementPlanApp2;
        public TextBox tbRetirementAgeApp2;
        public Label lblRetiredAgeEstApp2;
        public Label lblRetiredPlansApp1;
        public TextBox tbRetirementPlanApp1;
        public TextBox tbRetirementAgeApp1;
        public Label lblRetiredAgeEstApp1;
        public Label label66;
        public TextBox tbMonthlyMortgagePaymentWith1PcIncreaseAtSVR;
        public Label lblMonthlyPaymentIncreasedSvr;
        public Label label54;
        public TextBox tbMonthlyMortgagePaymentAtSVR;
        public Label label65;
        public Label label72;
        public TextBox tbMonthlyMortgagePayment;
        public Label label73;
        public Label label71;
        public TextBox tbAmountAvailableForMortgage;
        public Label label61;
        public TextBox tbTotalMonthlyOutgoings;
        public TextBox tbTotalMonthlyIncomeCombined;
        public Label label67;
        public Label label68;
        public Label label69;
        public Label label70;
        public Label label52;

        /// <summary>
        /// Each SetChildIndex(…, 0) brings a control to the front, so label52, set last, ends on
        /// top of the z-order.
        /// </summary>
        private void InitializeComponent()
        {
            this.label118 = new System.Windows.Forms.Label();
            this.lblCantAffordMortgage = new System.Windows.Forms.Label();
            this.ynAffordabilityConfirmation = new System.Windows.Forms.CheckBox();
            this.lblRetiredPlansApp2 = new System.Windows.Forms.Label();
            this.tbRetirementPlanApp2 = new System.Windows.Forms.TextBox();
            this.tbRetirementAgeApp2 = new System.Windows.Forms.TextBox();
            this.lblRetiredAgeEstApp2 = new System.Windows.Forms.Label();
            this.lblRetiredPlansApp1 = new System.Windows.Forms.Label();
            this.tbRetirementPlanApp1 = new System.Windows.Forms.TextBox();
            this.tbRetirementAgeApp1 = new System.Windows.Forms.TextBox();
            this.lblRetiredAgeEstApp1 = new System.Windows.Forms.Label();
            this.label66 = new System.Windows.Forms.Label();
            this.tbMonthlyMortgagePaymentWith1PcIncreaseAtSVR = new System.Windows.Forms.TextBox();
            this.lblMonthlyPaymentIncreasedSvr = new System.Windows.Forms.Label();
            this.label54 = new System.Windows.Forms.Label();
            this.tbMonthlyMortgagePaymentAtSVR = new System.Windows.Forms.TextBox();
            this.label65 = new System.Windows.Forms.Label();
            this.label72 = new System.Windows.Forms.Label();
            this.tbMonthlyMortgagePayment = new System.Windows.Forms.TextBox();
            this.label73 = new System.Windows.Forms.Label();
            this.label71 = new System.Windows.Forms.Label();
            this.tbAmountAvailableForMortgage = new System.Windows.Forms.TextBox();
            this.label61 = new System.Windows.Forms.Label();
            this.tbTotalMonthlyOutgoings = new System.Windows.Forms.TextBox();
            this.tbTotalMonthlyIncomeCombined = new System.Windows.Forms.TextBox();
            this.label67 = new System.Windows.Forms.Label();
            this.label68 = new System.Windows.Forms.Label();
            this.label69 = new System.Windows.Forms.Label();
            this.label70 = new System.Windows.Forms.Label();
            this.label52 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lblHeading
            // 
            this.lblHeading.Text = "";
            // 
            // lblSubHeading
            // 
            this.lblSubHeading.Text = "";
            // 
            // label118
            // 
            this.label118.Font = new System.Drawing.Font( "Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ( (byte)( 0 ) ) );
            this.label118.Location = new System.Drawing.Point( 22, 32 );
            this.label118.Name = "label118";
            this.label118.Size = new System.Drawing.Size( 400, 14 );
            this.label118.TabIndex = 1005;
            this.label118.Text = "Please enter values in whole pounds, decimal points will not be recognised.";
            // 
            // lblCantAffordMortgage
            // 
            this.lblCantAffordMortgage.Location = new System.Drawing.Point( 24, 306 );
            this.lblCantAffordMortgage.Name = "lblCantAffordMortgage";
            this.lblCantAffordMortgage.Size = new System.Drawing.Size( 472, 42 );
            this.lblCantAffordMortgage.TabIndex = 1001;
            this.lblCantAffordMortgage.Text = "The Amount Available for Mortgage is not sufficient to pay the monthly mortgage p" +
    "ayment. Please ensure that the correct monthly income and outgoings are entered" +
    ".";
            this.lblCantAffordMortgage.Visible = false;
            // 
            // ynAffordabilityConfirmation
            // 
            this.ynAffordabilityConfirmation.Location = new System.Drawing.Point( 420, 10 );
            this.ynAffordabilityConfirmation.Name = "ynAffordabilityConfirmation";
            this.ynAffordabilityConfirmation.Size = new System.Drawing.Size( 337, 24 );
            this.ynAffordabilityConfirmation.TabIndex = 1000;
            this.ynAffordabilityConfirmation.Text = "Please confirm that the applicant(s) can afford these payments";
            // 
            // lblRetiredPlansApp2
            // 
            this.lblRetiredPlansApp2.Font = new System.Drawing.Font( "Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte)( 0 ) ) );
            this.lblRetiredPlansApp2.Location = new System.Drawing.Point( 420, 195 );
            this.lblRetiredPlansApp2.Name = "lblRetiredPlansApp2";
            this.lblRetiredPlansApp2.Size = new System.Drawing.Size( 350, 56 );
            this.lblRetiredPlansApp2.TabIndex = 704;
            this.lblRetiredPlansApp2.Visible = false;
            // 
            // tbRetirementPlanApp2
            // 
            this.tbRetirementPlanApp2.Location = new System.Drawing.Point( 420, 255 );
            this.tbRetirementPlanApp2.MaxLength = 180;
            this.tbRetirementPlanApp2.Multiline = true;
            this.tbRetirementPlanApp2.Name = "tbRetirementPlanApp2";
            this.tbRetirementPlanApp2.Size = new System.Drawing.Size( 320, 32 );
            this.tbRetirementPlanApp2.TabIndex = 703;
            this.tbRetirementPlanApp2.Visible = false;
            // 
            // tbRetirementAgeApp2
            // 
            this.tbRetirementAgeApp2.Location = new System.Drawing.Point( 710, 170 );
            this.tbRetirementAgeApp2.Name = "tbRetirementAgeApp2";
            this.tbRetirementAgeApp2.Size = new System.Drawing.Size( 30, 20 );
            this.tbRetirementAgeApp2.TabIndex = 702;
            // 
            // lblRetiredAgeEstApp2
            // 
            this.lblRetiredAgeEstApp2.Location = new System.Drawing.Point( 420, 173 );
            this.lblRetiredAgeEstApp2.Name = "lblRetiredAgeEstApp2";
            this.lblRetiredAgeEstApp2.Size = new System.Drawing.Size( 290, 16 );
            this.lblRetiredAgeEstApp2.TabIndex = 701;
            this.lblRetiredAgeEstApp2.Text = "What is the anticipated retirement age for Applicant 2?";
            // 
            // lblRetiredPlansApp1
            // 
            this.lblRetiredPlansApp1.Font = new System.Drawing.Font( "Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte)( 0 ) ) );
            this.lblRetiredPlansApp1.Location = new System.Drawing.Point( 420, 67 );
            this.lblRetiredPlansApp1.Name = "lblRetiredPlansApp1";
            this.lblRetiredPlansApp1.Size = new System.Drawing.Size( 350, 56 );
            this.lblRetiredPlansApp1.TabIndex = 700;
            this.lblRetiredPlansApp1.Visible = false;
            // 
            // tbRetirementPlanApp1
            // 
            this.tbRetirementPlanApp1.Location = new System.Drawing.Point( 420, 127 );
            this.tbRetirementPlanApp1.MaxLength = 180;
            this.tbRetirementPlanApp1.Multiline = true;
            this.tbRetirementPlanApp1.Name = "tbRetirementPlanApp1";
            this.tbRetirementPlanApp1.Size = new System.Drawing.Size( 320, 32 );
            this.tbRetirementPlanApp1.TabIndex = 699;
            this.tbRetirementPlanApp1.Visible = false;
            // 
            // tbRetirementAgeApp1
            // 
            this.tbRetirementAgeApp1.Location = new System.Drawing.Point( 710, 42 );
            this.tbRetirementAgeApp1.Name = "tbRetirementAgeApp1";
            this.tbRetirementAgeApp1.Size = new System.Drawing.Size( 30, 20 );
            this.tbRetirementAgeApp1.TabIndex = 698;
            // 
            // lblRetiredAgeEstApp1
            // 
            this.lblRetiredAgeEstApp1.Location = new System.Drawing.Point( 420, 45 );
            this.lblRetiredAgeEstApp1.Name = "lblRetiredAgeEstApp1";
            this.lblRetiredAgeEstApp1.Size = new System.Drawing.Size( 290, 16 );
            this.lblRetiredAgeEstApp1.TabIndex = 697;
            this.lblRetiredAgeEstApp1.Text = "What is the anticipated retirement age for Applicant 1?";
            // 
            // label66
            // 
            this.label66.Location = new System.Drawing.Point( 176, 278 );
            this.label66.Name = "label66";
            this.label66.Size = new System.Drawing.Size( 14, 14 );
            this.label66.TabIndex = 696;
            this.label66.Text = "£";
            // 
            // tbMonthlyMortgagePaymentWith1PcIncreaseAtSVR
            // 
            this.tbMonthlyMortgagePaymentWith1PcIncreaseAtSVR.Location = new System.Drawing.Point( 192, 274 );
            this.tbMonthlyMortgagePaymentWith1PcIncreaseAtSVR.MaxLength = 7;
            this.tbMonthlyMortgagePaymentWith1PcIncreaseAtSVR.Name = "tbMonthlyMortgagePaymentWith1PcIncreaseAtSVR";
            this.tbMonthlyMortgagePaymentWith1PcIncreaseAtSVR.Size = new System.Drawing.Size( 192, 20 );
            this.tbMonthlyMortgagePaymentWith1PcIncreaseAtSVR.TabIndex = 695;
            // 
            // lblMonthlyPaymentIncreasedSvr
            // 
            this.lblMonthlyPaymentIncreasedSvr.Location = new System.Drawing.Point( 24, 266 );
            this.lblMonthlyPaymentIncreasedSvr.Name = "lblMonthlyPaymentIncreasedSvr";
            this.lblMonthlyPaymentIncreasedSvr.Size = new System.Drawing.Size( 158, 40 );
            this.lblMonthlyPaymentIncreasedSvr.TabIndex = 694;
            this.lblMonthlyPaymentIncreasedSvr.Text = "Monthly mortgage payment - with increase in SVR";
            this.lblMonthlyPaymentIncreasedSvr.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label54
            // 
            this.label54.Location = new System.Drawing.Point( 176, 236 );
            this.label54.Name = "label54";
            this.label54.Size = new System.Drawing.Size( 14, 14 );
            this.label54.TabIndex = 693;
            this.label54.Text = "£";
            // 
            // tbMonthlyMortgagePaymentAtSVR
            // 
            this.tbMonthlyMortgagePaymentAtSVR.Location = new System.Drawing.Point( 192, 232 );
            this.tbMonthlyMortgagePaymentAtSVR.MaxLength = 7;
            this.tbMonthlyMortgagePaymentAtSVR.Name = "tbMonthlyMortgagePaymentAtSVR";
            this.tbMonthlyMortgagePaymentAtSVR.Size = new System.Drawing.Size( 192, 20 );
            this.tbMonthlyMortgagePaymentAtSVR.TabIndex = 692;
            // 
            // label65
            // 
            this.label65.Location = new System.Drawing.Point( 24, 228 );
            this.label65.Name = "label65";
            this.label65.Size = new System.Drawing.Size( 158, 28 );
            this.label65.TabIndex = 691;
            this.label65.Text = "Monthly mortgage payment - at SVR (from Illustration)";
            this.label65.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label72
            // 
            this.label72.Location = new System.Drawing.Point( 176, 192 );
            this.label72.Name = "label72";
            this.label72.Size = new System.Drawing.Size( 14, 14 );
            this.label72.TabIndex = 690;
            this.label72.Text = "£";
            // 
            // tbMonthlyMortgagePayment
            // 
            this.tbMonthlyMortgagePayment.Location = new System.Drawing.Point( 192, 188 );
            this.tbMonthlyMortgagePayment.MaxLength = 7;
            this.tbMonthlyMortgagePayment.Name = "tbMonthlyMortgagePayment";
            this.tbMonthlyMortgagePayment.Size = new System.Drawing.Size( 192, 20 );
            this.tbMonthlyMortgagePayment.TabIndex = 689;
            // 
            // label73
            // 
            this.label73.Location = new System.Drawing.Point( 24, 184 );
            this.label73.Name = "label73";
            this.label73.Size = new System.Drawing.Size( 158, 28 );
            this.label73.TabIndex = 688;
            this.label73.Text = "Monthly mortgage payment (from Illustration)";
            this.label73.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label71
            // 
            this.label71.Location = new System.Drawing.Point( 176, 152 );
            this.label71.Name = "label71";
            this.label71.Size = new System.Drawing.Size( 14, 14 );
            this.label71.TabIndex = 687;
            this.label71.Text = "£";
            // 
            // tbAmountAvailableForMortgage
            // 
            this.tbAmountAvailableForMortgage.Enabled = false;
            this.tbAmountAvailableForMortgage.Location = new System.Drawing.Point( 192, 148 );
            this.tbAmountAvailableForMortgage.MaxLength = 7;
            this.tbAmountAvailableForMortgage.Name = "tbAmountAvailableForMortgage";
            this.tbAmountAvailableForMortgage.Size = new System.Drawing.Size( 192, 20 );
            this.tbAmountAvailableForMortgage.TabIndex = 686;
            // 
            // label61
            // 
            this.label61.Location = new System.Drawing.Point( 24, 150 );
            this.label61.Name = "label61";
            this.label61.Size = new System.Drawing.Size( 158, 16 );
            this.label61.TabIndex = 685;
            this.label61.Text = "Amount available for mortgage";
            // 
            // tbTotalMonthlyOutgoings
            // 
            this.tbTotalMonthlyOutgoings.Enabled = false;
            this.tbTotalMonthlyOutgoings.Location = new System.Drawing.Point( 192, 104 );
            this.tbTotalMonthlyOutgoings.MaxLength = 7;
            this.tbTotalMonthlyOutgoings.Name = "tbTotalMonthlyOutgoings";
            this.tbTotalMonthlyOutgoings.Size = new System.Drawing.Size( 192, 20 );
            this.tbTotalMonthlyOutgoings.TabIndex = 684;
            // 
            // tbTotalMonthlyIncomeCombined
            // 
            this.tbTotalMonthlyIncomeCombined.Location = new System.Drawing.Point( 192, 54 );
            this.tbTotalMonthlyIncomeCombined.MaxLength = 7;
            this.tbTotalMonthlyIncomeCombined.Name = "tbTotalMonthlyIncomeCombined";
            this.tbTotalMonthlyIncomeCombined.Size = new System.Drawing.Size( 192, 20 );
            this.tbTotalMonthlyIncomeCombined.TabIndex = 683;
            // 
            // label67
            // 
            this.label67.Location = new System.Drawing.Point( 176, 108 );
            this.label67.Name = "label67";
            this.label67.Size = new System.Drawing.Size( 14, 14 );
            this.label67.TabIndex = 682;
            this.label67.Text = "£";
            // 
            // label68
            // 
            this.label68.Location = new System.Drawing.Point( 24, 106 );
            this.label68.Name = "label68";
            this.label68.Size = new System.Drawing.Size( 150, 16 );
            this.label68.TabIndex = 681;
            this.label68.Text = "Less total monthly outgoings";
            // 
            // label69
            // 
            this.label69.Location = new System.Drawing.Point( 176, 56 );
            this.label69.Name = "label69";
            this.label69.Size = new System.Drawing.Size( 14, 14 );
            this.label69.TabIndex = 680;
            this.label69.Text = "£";
            // 
            // label70
            // 
            this.label70.Location = new System.Drawing.Point( 22, 52 );
            this.label70.Name = "label70";
            this.label70.Size = new System.Drawing.Size( 158, 44 );
            this.label70.TabIndex = 679;
            this.label70.Text = "Total monthly income (after Tax and National Insurance) (combined from all applic" +
    "ants)";
            // 
            // label52
            // 
            this.label52.Font = new System.Drawing.Font( "Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ( (byte)( 0 ) ) );
            this.label52.Location = new System.Drawing.Point( 22, 14 );
            this.label52.Name = "label52";
            this.label52.Size = new System.Drawing.Size( 362, 16 );
            this.label52.TabIndex = 678;
            this.label52.Text = "FINANCIAL DETAILS - CONFIRMATION OF AFFORDABILITY";
            // 
            // TabAffordabilityUserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 13F );
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add( this.label52 );
            this.Controls.Add( this.label69 );
            this.Controls.Add( this.label67 );
            this.Controls.Add( this.tbTotalMonthlyIncomeCombined );
            this.Controls.Add( this.tbTotalMonthlyOutgoings );
            this.Controls.Add( this.tbAmountAvailableForMortgage );
            this.Controls.Add( this.label71 );
            this.Controls.Add( this.tbMonthlyMortgagePayment );
            this.Controls.Add( this.label72 );
            this.Controls.Add( this.tbMonthlyMortgagePaymentAtSVR );
            this.Controls.Add( this.label54 );
            this.Controls.Add( this.tbMonthlyMortgagePaymentWith1PcIncreaseAtSVR );
            this.Controls.Add( this.label66 );
            this.Controls.Add( this.lblRetiredAgeEstApp1 );
            this.Controls.Add( this.tbRetirementAgeApp1 );
            this.Controls.Add( this.tbRetirementPlanApp1 );
            this.Controls.Add( this.lblRetiredPlansApp1 );
            this.Controls.Add( this.lblRetiredAgeEstApp2 );
            this.Controls.Add( this.tbRetirementAgeApp2 );
            this.Controls.Add( this.tbRetirementPlanApp2 );
            this.Controls.Add( this.lblRetiredPlansApp2 );
            this.Controls.Add( this.ynAffordabilityConfirmation );
            this.Controls.Add( this.lblCantAffordMortgage );
            this.Controls.Add( this.label118 );
            this.Controls.Add( this.label70 );
            this.Controls.Add( this.label68 );
            this.Controls.Add( this.label61 );
            this.Controls.Add( this.label73 );
            this.Controls.Add( this.label65 );
            this.Controls.Add( this.lblMonthlyPaymentIncreasedSvr );
            this.Name = "TabAffordabilityUserControl";
            this.Size = new System.Drawing.Size( 775, 300 );
            this.SubTitle = "";
            this.Title = "";
            this.Controls.SetChildIndex( this.lblMonthlyPaymentIncreasedSvr, 0 );
            this.Controls.SetChildIndex( this.label65, 0 );
            this.Controls.SetChildIndex( this.label73, 0 );
            this.Controls.SetChildIndex( this.label61, 0 );
            this.Controls.SetChildIndex( this.label68, 0 );
            this.Controls.SetChildIndex( this.label70, 0 );
            this.Controls.SetChildIndex( this.lblHeading, 0 );
            this.Controls.SetChildIndex( this.lblSubHeading, 0 );
            this.Controls.SetChildIndex( this.label118, 0 );
            this.Controls.SetChildIndex( this.lblCantAffordMortgage, 0 );
            this.Controls.SetChildIndex( this.ynAffordabilityConfirmation, 0 );
            this.Controls.SetChildIndex( this.lblRetiredPlansApp2, 0 );
            this.Controls.SetChildIndex( this.tbRetirementPlanApp2, 0 );
            this.Controls.SetChildIndex( this.tbRetirementAgeApp2, 0 );
            this.Controls.SetChildIndex( this.lblRetiredAgeEstApp2, 0 );
            this.Controls.SetChildIndex( this.lblRetiredPlansApp1, 0 );
            this.Controls.SetChildIndex( this.tbRetirementPlanApp1, 0 );
            this.Controls.SetChildIndex( this.tbRetirementAgeApp1, 0 );
            this.Controls.SetChildIndex( this.lblRetiredAgeEstApp1, 0 );
            this.Controls.SetChildIndex( this.label66, 0 );
            this.Controls.SetChildIndex( this.tbMonthlyMortgagePaymentWith1PcIncreaseAtSVR, 0 );
            this.Controls.SetChildIndex( this.label54, 0 );
            this.Controls.SetChildIndex( this.tbMonthlyMortgagePaymentAtSVR, 0 );
            this.Controls.SetChildIndex( this.label72, 0 );
            this.Controls.SetChildIndex( this.tbMonthlyMortgagePayment, 0 );
            this.Controls.SetChildIndex( this.label71, 0 );
            this.Controls.SetChildIndex( this.tbAmountAvailableForMortgage, 0 );
            this.Controls.SetChildIndex( this.tbTotalMonthlyOutgoings, 0 );
            this.Controls.SetChildIndex( this.tbTotalMonthlyIncomeCombined, 0 );
            this.Controls.SetChildIndex( this.label67, 0 );
            this.Controls.SetChildIndex( this.label69, 0 );
            this.Controls.SetChildIndex( this.label52, 0 );
            this.ResumeLayout( false );
            this.PerformLayout();
        }

        #endregion
    }
}
