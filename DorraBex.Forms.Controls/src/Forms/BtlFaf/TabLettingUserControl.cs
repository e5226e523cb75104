/*
 * Builds a fixed panel of property letting questions: kitchen, bathroom and occupant counts, an
 * assured shorthold yes/no, a monthly rent amount, a rental income status and an interest rate
 * drop-down. InitializeComponent lays everything out and is called from the constructor. Every
 * input is a public field, so the hosting form reads and fills the answers; this panel has no
 * validation or event handlers of its own. The rate drop-down starts empty, and because it is a
 * DropDownList it can only offer items that other code adds.
 */
namespace DorraBex.Forms.Controls.Forms.BtlFaf
{
    using System.ComponentModel;
    using System.Windows.Forms;
    using DorraBex.Offline.Forms.Shared;

    /// <summary>
    /// Summary description for TabLettingUserControl.
    /// </summary>
    public class TabLettingUserControl : DorraBex.Forms.Controls.SubTabNamelessContainer
     {
        /// <summary>
        /// Fields are public so the owning form can read and set each answer directly rather than
        /// through properties.
        /// </summary>
        public DorraBex.Offline.Forms.Shared.RentalIncomeStatus rentalIncomeStatus;
        /// <summary>
        /// Yes and No both start unchecked, so the shorthold question opens unanswered.
        /// </summary>
        public DorraBex.Offline.Forms.Shared.YesNo yesNoTenancyAssuredShorthold;
        /// <summary>
        /// Label for the shorthold question; its 32-pixel height lets the long text wrap to two
        /// lines.
        /// </summary>
        public System.Windows.Forms.Label label88;
        /// <summary>
        /// Kitchen, bathroom and occupant boxes accept at most two characters, so counts run from 0
        /// to 99.
        /// </summary>
        public System.Windows.Forms.TextBox tbPropertyNumOccupants;
        public System.Windows.Forms.Label lblPropertyNumOccupants;
        public System.Windows.Forms.Label label101;
        public System.Windows.Forms.Label label123;
        public System.Windows.Forms.Label lblHeadingLetting;
        public System.Windows.Forms.Label lblMonthlyRentalIncome;
        public System.Windows.Forms.Label lblRentalIncomeStatus;
        public System.Windows.Forms.TextBox tbPropertyNumKitchens;
        public DorraBex.Offline.Forms.Shared.PoundsPence tbMonthlyRentalIncome;
        /// <summary>
        /// Sits on the same row as the kitchen count (y = 48) but has the lower TabIndex, 1013
        /// against 1014, so focus reaches bathrooms before kitchens.
        /// </summary>
        public TextBox tbPropertyNumBathrooms;
        /// <summary>
        /// Fixed 55-pixel note under the shorthold question that lists letting types not accepted;
        /// nothing reads it back.
        /// </summary>
        public Label lblAgreementInfo;
        public ComboBox cmbProductInterestRate;
        public Label lblProductInterestRate;

        /// <summary>
        /// The child controls exist only after InitializeComponent returns, so the owning form must
        /// not touch the fields before construction completes.
        /// </summary>
        public TabLettingUserControl()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();
        }

        /// <summary>
        /// The base class requires an override; this panel has no load-time setup because the
        /// designer builds every control.
        /// </summary>
        protected override void OnLoadInitialisation()
        {
            // Required for OnLoadInitialisation, but not used for this UserControl
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Only on an explicit dispose are designer components released; a finalizer pass
            // leaves managed objects alone.
            if (disposing)
            {
                // The null check means a control whose designer created no container is still
                // disposed without error.
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.cmbProductInterestRate = new System.Windows.Forms.ComboBox();
            this.lblProductInterestRate = new System.Windows.Forms.Label();
            this.lblAgreementInfo = new System.Windows.Forms.Label();
            this.tbMonthlyRentalIncome = new DorraBex.Offline.Forms.Shared.PoundsPence();
            this.rentalIncomeStatus = new DorraBex.Offline.Forms.Shared.RentalIncomeStatus();
            this.yesNoTenancyAssuredShorthold = new DorraBex.Offline.Forms.Shared.YesNo();
            this.label88 = new System.Windows.Forms.Label();
            this.tbPropertyNumOccupants = new System.Windows.Forms.TextBox();
            this.lblPropertyNumOccupants = new System.Windows.Forms.Label();
            this.tbPropertyNumKitchens = new System.Windows.Forms.TextBox();
            this.label101 = new System.Windows.Forms.Label();
            this.tbPropertyNumBathrooms = new System.Windows.Forms.TextBox();
            this.label123 = new System.Windows.Forms.Label();
            this.lblHeadingLetting = new System.Windows.Forms.Label();
            this.lblMonthlyRentalIncome = new System.Windows.Forms.Label();
            this.lblRentalIncomeStatus = new System.Windows.Forms.Label();
            // 
            // cmbProductInterestRate
            // 
            this.cmbProductInterestRate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbProductInterestRate.Location = new System.Drawing.Point(240, 229);
            this.cmbProductInterestRate.Name = "cmbProductInterestRate";
            this.cmbProductInterestRate.Size = new System.Drawing.Size(104, 21);
            this.cmbProductInterestRate.TabIndex = 1027;
            // 
            // lblProductInterestRate
            // 
            this.lblProductInterestRate.Location = new System.Drawing.Point(24, 232);
            this.lblProductInterestRate.Name = "lblProductInterestRate";
            this.lblProductInterestRate.Size = new System.Drawing.Size(112, 16);
            this.lblProductInterestRate.TabIndex = 1028;
            this.lblProductInterestRate.Text = "Product Interest Rate";
            // 
            // lblAgreementInfo
            // 
            this.lblAgreementInfo.Location = new System.Drawing.Point(24, 163);
            this.lblAgreementInfo.Name = "lblAgreementInfo";
            this.lblAgreementInfo.Size = new System.Drawing.Size(369, 55);
            this.lblAgreementInfo.TabIndex = 1026;
            this.lblAgreementInfo.Text = "The Assured Shorthold Tenancy Agreement should be between the applicant and tenan" + 
    "t. Letting to a Local Authority, Housing Association, Companies, DSS funded tena" + 
    "nts or Controlled Tenancy\'s (Northern Ireland) are not acceptable.";
            // 
            // tbMonthlyRentalIncome
            // 
            this.tbMonthlyRentalIncome.BackColor = System.Drawing.SystemColors.Window;
            this.tbMonthlyRentalIncome.ControlText = "";
            this.tbMonthlyRentalIncome.Location = new System.Drawing.Point(240, 263);
            this.tbMonthlyRentalIncome.Name = "tbMonthlyRentalIncome";
            this.tbMonthlyRentalIncome.Size = new System.Drawing.Size(104, 20);
            this.tbMonthlyRentalIncome.TabIndex = 1025;
            // 
            // rentalIncomeStatus
            // 
            this.rentalIncomeStatus.BackColor = System.Drawing.SystemColors.Window;
            this.rentalIncomeStatus.ConfirmedChecked = false;
            this.rentalIncomeStatus.ControlText = "";
            this.rentalIncomeStatus.Location = new System.Drawing.Point(240, 295);
            this.rentalIncomeStatus.Name = "rentalIncomeStatus";
            this.rentalIncomeStatus.ProjectChecked = false;
            this.rentalIncomeStatus.Size = new System.Drawing.Size(162, 24);
            this.rentalIncomeStatus.TabIndex = 1024;
            // 
            // yesNoTenancyAssuredShorthold
            // 
            this.yesNoTenancyAssuredShorthold.BackColor = System.Drawing.SystemColors.Window;
            this.yesNoTenancyAssuredShorthold.ControlText = "";
            this.yesNoTenancyAssuredShorthold.Location = new System.Drawing.Point(264, 128);
            this.yesNoTenancyAssuredShorthold.Name = "yesNoTenancyAssuredShorthold";
            this.yesNoTenancyAssuredShorthold.NoChecked = false;
            this.yesNoTenancyAssuredShorthold.Size = new System.Drawing.Size(96, 24);
            this.yesNoTenancyAssuredShorthold.TabIndex = 1021;
            this.yesNoTenancyAssuredShorthold.YesChecked = false;
            // 
            // label88
            // 
            this.label88.Location = new System.Drawing.Point(24, 128);
            this.label88.Name = "label88";
            this.label88.Size = new System.Drawing.Size(232, 32);
            this.label88.TabIndex = 1023;
            this.label88.Text = "Is the Tenancy an Assured Shorthold? (or equivalent in Scotland / Northern Ireland" +
    ")";
            // 
            // tbPropertyNumOccupants
            // 
            this.tbPropertyNumOccupants.Location = new System.Drawing.Point(144, 88);
            this.tbPropertyNumOccupants.MaxLength = 2;
            this.tbPropertyNumOccupants.Name = "tbPropertyNumOccupants";
            this.tbPropertyNumOccupants.Size = new System.Drawing.Size(32, 20);
            this.tbPropertyNumOccupants.TabIndex = 1016;
            // 
            // lblPropertyNumOccupants
            // 
            this.lblPropertyNumOccupants.BackColor = System.Drawing.SystemColors.Window;
            this.lblPropertyNumOccupants.Location = new System.Drawing.Point(24, 88);
            this.lblPropertyNumOccupants.Name = "lblPropertyNumOccupants";
            this.lblPropertyNumOccupants.Size = new System.Drawing.Size(118, 16);
            this.lblPropertyNumOccupants.TabIndex = 1020;
            this.lblPropertyNumOccupants.Text = "Number of Occupants";
            // 
            // tbPropertyNumKitchens
            // 
            this.tbPropertyNumKitchens.Location = new System.Drawing.Point(144, 48);
            this.tbPropertyNumKitchens.MaxLength = 2;
            this.tbPropertyNumKitchens.Name = "tbPropertyNumKitchens";
            this.tbPropertyNumKitchens.Size = new System.Drawing.Size(32, 20);
            this.tbPropertyNumKitchens.TabIndex = 1014;
            // 
            // label101
            // 
            this.label101.BackColor = System.Drawing.SystemColors.Window;
            this.label101.Location = new System.Drawing.Point(24, 48);
            this.label101.Name = "label101";
            this.label101.Size = new System.Drawing.Size(118, 16);
            this.label101.TabIndex = 1018;
            this.label101.Text = "Number of Kitchens";
            // 
            // tbPropertyNumBathrooms
            // 
            this.tbPropertyNumBathrooms.Location = new System.Drawing.Point(328, 48);
            this.tbPropertyNumBathrooms.MaxLength = 2;
            this.tbPropertyNumBathrooms.Name = "tbPropertyNumBathrooms";
            this.tbPropertyNumBathrooms.Size = new System.Drawing.Size(32, 20);
            this.tbPropertyNumBathrooms.TabIndex = 1013;
            // 
            // label123
            // 
            this.label123.BackColor = System.Drawing.SystemColors.Window;
            this.label123.Location = new System.Drawing.Point(208, 48);
            this.label123.Name = "label123";
            this.label123.Size = new System.Drawing.Size(118, 16);
            this.label123.TabIndex = 1017;
            this.label123.Text = "Number of Bathrooms";
            // 
            // lblHeadingLetting
            // 
            this.lblHeadingLetting.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblHeadingLetting.Location = new System.Drawing.Point(22, 14);
            this.lblHeadingLetting.Name = "lblHeadingLetting";
            this.lblHeadingLetting.Size = new System.Drawing.Size(754, 16);
            this.lblHeadingLetting.TabIndex = 1012;
            this.lblHeadingLetting.Text = "PROPERTY LETTING DETAILS";
            // 
            // lblMonthlyRentalIncome
            // 
            this.lblMonthlyRentalIncome.BackColor = System.Drawing.SystemColors.Window;
            this.lblMonthlyRentalIncome.Location = new System.Drawing.Point(24, 266);
            this.lblMonthlyRentalIncome.Name = "lblMonthlyRentalIncome";
            this.lblMonthlyRentalIncome.Size = new System.Drawing.Size(120, 16);
            this.lblMonthlyRentalIncome.TabIndex = 1019;
            this.lblMonthlyRentalIncome.Text = "Monthly Rental Income";
            // 
            // lblRentalIncomeStatus
            // 
            this.lblRentalIncomeStatus.Location = new System.Drawing.Point(24, 299);
            this.lblRentalIncomeStatus.Name = "lblRentalIncomeStatus";
            this.lblRentalIncomeStatus.Size = new System.Drawing.Size(216, 16);
            this.lblRentalIncomeStatus.TabIndex = 1022;
            this.lblRentalIncomeStatus.Text = "Rental Income Status Confirmed?";
            // 
            // TabLettingUserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.cmbProductInterestRate);
            this.Controls.Add(this.lblProductInterestRate);
            this.Controls.Add(this.lblAgreementInfo);
            this.Controls.Add(this.tbMonthlyRentalIncome);
            this.Controls.Add(this.rentalIncomeStatus);
            this.Controls.Add(this.yesNoTenancyAssuredShorthold);
            this.Controls.Add(this.label88);
            this.Controls.Add(this.tbPropertyNumOccupants);
            this.Controls.Add(this.lblPropertyNumOccupants);
            this.Controls.Add(this.tbPropertyNumKitchens);
            this.Controls.Add(this.label101);
            this.Controls.Add(this.tbPropertyNumBathrooms);
            this.Controls.Add(this.label123);
            this.Controls.Add(this.lblHeadingLetting);
            this.Controls.Add(this.lblMonthlyRentalIncome);
            this.Controls.Add(this.lblRentalIncomeStatus);
            this.Name = "TabLettingUserControl";
            this.Size = new System.Drawing.Size(775, 300);
            this.SubTitle = "";
            this.Title = "";
            this.Controls.SetChildIndex(this.cmbProductInterestRate, 0);
            this.Controls.SetChildIndex(this.lblProductInterestRate, 0);
            this.Controls.SetChildIndex(this.lblAgreementInfo, 0);
            this.Controls.SetChildIndex(this.tbMonthlyRentalIncome, 0);
            this.Controls.SetChildIndex(this.rentalIncomeStatus, 0);
            this.Controls.SetChildIndex(this.yesNoTenancyAssuredShorthold, 0);
            this.Controls.SetChildIndex(this.label88, 0);
            this.Controls.SetChildIndex(this.tbPropertyNumOccupants, 0);
            this.Controls.SetChildIndex(this.lblPropertyNumOccupants, 0);
            this.Controls.SetChildIndex(this.tbPropertyNumKitchens, 0);
            this.Controls.SetChildIndex(this.label101, 0);
            this.Controls.SetChildIndex(this.tbPropertyNumBathrooms, 0);
            this.Controls.SetChildIndex(this.label123, 0);
            this.Controls.SetChildIndex(this.lblHeadingLetting, 0);
            this.Controls.SetChildIndex(this.lblMonthlyRentalIncome, 0);
            this.Controls.SetChildIndex(this.lblRentalIncomeStatus, 0);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
