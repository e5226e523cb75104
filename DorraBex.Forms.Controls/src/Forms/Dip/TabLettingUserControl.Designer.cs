using System.ComponentModel;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;
using DorraBex.Offline.Forms.Shared;

namespace DorraBex.Forms.Controls.Forms.Dip
{
    public class TabLettingUserControl : SubTabNamelessContainer
    {
        public System.Windows.Forms.TextBox tbPropertyNumOccupants;
        public System.Windows.Forms.Label lblPropertyNumOccupants;
        public System.Windows.Forms.TextBox tbPropertyNumKitchens;
        public System.Windows.Forms.Label lblPropertyNumKitchens;
        public System.Windows.Forms.TextBox tbPropertyNumBathrooms;
        public System.Windows.Forms.Label lblPropertyNumBathrooms;
        public YesNo yesNoTenancyAssuredShorthold;
        public System.Windows.Forms.Label label6;
        public System.Windows.Forms.Label lblMonthlyRentalIncome;
        public System.Windows.Forms.Label lblRentalIncomeStatus;
        public System.Windows.Forms.Label lblHeadingLetting;
        public RentalIncomeStatus rentalIncomeStatus;
        public PoundsPence tbMonthlyRentalIncome;
        public System.Windows.Forms.Label lblAgreementInfo;

        public TabLettingUserControl()
        {
            InitializeComponent();
        }

        protected override void OnLoadInitialisation()
        {
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TabLettingUserControl));
            this.lblAgreementInfo = new System.Windows.Forms.Label();
            this.tbMonthlyRentalIncome = new DorraBex.Offline.Forms.Shared.PoundsPence();
            this.rentalIncomeStatus = new DorraBex.Offline.Forms.Shared.RentalIncomeStatus();
            this.yesNoTenancyAssuredShorthold = new DorraBex.Offline.Forms.Shared.YesNo();
            this.label6 = new System.Windows.Forms.Label();
            this.tbPropertyNumOccupants = new System.Windows.Forms.TextBox();
            this.lblPropertyNumOccupants = new System.Windows.Forms.Label();
            this.tbPropertyNumKitchens = new System.Windows.Forms.TextBox();
            this.lblPropertyNumKitchens = new System.Windows.Forms.Label();
            this.tbPropertyNumBathrooms = new System.Windows.Forms.TextBox();
            this.lblPropertyNumBathrooms = new System.Windows.Forms.Label();
            this.lblHeadingLetting = new System.Windows.Forms.Label();
            this.lblMonthlyRentalIncome = new System.Windows.Forms.Label();
            this.lblRentalIncomeStatus = new System.Windows.Forms.Label();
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
            // lblAgreementInfo
            // 
            this.lblAgreementInfo.Location = new System.Drawing.Point(24, 121);
            this.lblAgreementInfo.Name = "lblAgreementInfo";
            this.lblAgreementInfo.Size = new System.Drawing.Size(369, 55);
            this.lblAgreementInfo.TabIndex = 1013;
            this.lblAgreementInfo.Text = resources.GetString("lblAgreementInfo.Text");
            // 
            // tbMonthlyRentalIncome
            // 
            this.tbMonthlyRentalIncome.BackColor = System.Drawing.SystemColors.Window;
            this.tbMonthlyRentalIncome.ControlText = "";
            this.tbMonthlyRentalIncome.Location = new System.Drawing.Point(240, 259);
            this.tbMonthlyRentalIncome.Name = "tbMonthlyRentalIncome";
            this.tbMonthlyRentalIncome.Size = new System.Drawing.Size(104, 20);
            this.tbMonthlyRentalIncome.TabIndex = 1012;
            // 
            // rentalIncomeStatus
            // 
            this.rentalIncomeStatus.BackColor = System.Drawing.SystemColors.Window;
            this.rentalIncomeStatus.ConfirmedChecked = false;
            this.rentalIncomeStatus.ControlText = "";
            this.rentalIncomeStatus.Location = new System.Drawing.Point(240, 291);
            this.rentalIncomeStatus.Name = "rentalIncomeStatus";
            this.rentalIncomeStatus.ProjectChecked = false;
            this.rentalIncomeStatus.Size = new System.Drawing.Size(162, 24);
            this.rentalIncomeStatus.TabIndex = 1011;
            // 
            // yesNoTenancyAssuredShorthold
            // 
            this.yesNoTenancyAssuredShorthold.BackColor = System.Drawing.SystemColors.Window;
            this.yesNoTenancyAssuredShorthold.ControlText = "";
            this.yesNoTenancyAssuredShorthold.Location = new System.Drawing.Point(264, 86);
            this.yesNoTenancyAssuredShorthold.Name = "yesNoTenancyAssuredShorthold";
            this.yesNoTenancyAssuredShorthold.NoChecked = false;
            this.yesNoTenancyAssuredShorthold.Size = new System.Drawing.Size(96, 24);
            this.yesNoTenancyAssuredShorthold.TabIndex = 1009;
            this.yesNoTenancyAssuredShorthold.Visible = false;
            this.yesNoTenancyAssuredShorthold.YesChecked = false;
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(24, 86);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(232, 32);
            this.label6.TabIndex = 1010;
            this.label6.Text = "Is the Tenancy an Assured Shorthold? (or equivalent in Scotland / Northern Ireland" +
    ")";
            this.label6.Visible = false;
            // 
            // tbPropertyNumOccupants
            // 
            this.tbPropertyNumOccupants.Location = new System.Drawing.Point(528, 48);
            this.tbPropertyNumOccupants.MaxLength = 2;
            this.tbPropertyNumOccupants.Name = "tbPropertyNumOccupants";
            this.tbPropertyNumOccupants.Size = new System.Drawing.Size(32, 20);
            this.tbPropertyNumOccupants.TabIndex = 1005;
            // 
            // lblPropertyNumOccupants
            // 
            this.lblPropertyNumOccupants.BackColor = System.Drawing.SystemColors.Window;
            this.lblPropertyNumOccupants.Location = new System.Drawing.Point(411, 48);
            this.lblPropertyNumOccupants.Name = "lblPropertyNumOccupants";
            this.lblPropertyNumOccupants.Size = new System.Drawing.Size(118, 16);
            this.lblPropertyNumOccupants.TabIndex = 1008;
            this.lblPropertyNumOccupants.Text = "Number of Occupants";
            // 
            // tbPropertyNumKitchens
            // 
            this.tbPropertyNumKitchens.Location = new System.Drawing.Point(131, 48);
            this.tbPropertyNumKitchens.MaxLength = 2;
            this.tbPropertyNumKitchens.Name = "tbPropertyNumKitchens";
            this.tbPropertyNumKitchens.Size = new System.Drawing.Size(32, 20);
            this.tbPropertyNumKitchens.TabIndex = 1004;
            // 
            // lblPropertyNumKitchens
            // 
            this.lblPropertyNumKitchens.BackColor = System.Drawing.SystemColors.Window;
            this.lblPropertyNumKitchens.Location = new System.Drawing.Point(24, 48);
            this.lblPropertyNumKitchens.Name = "lblPropertyNumKitchens";
            this.lblPropertyNumKitchens.Size = new System.Drawing.Size(118, 16);
            this.lblPropertyNumKitchens.TabIndex = 1007;
            this.lblPropertyNumKitchens.Text = "Number of Kitchens";
            // 
            // tbPropertyNumBathrooms
            // 
            this.tbPropertyNumBathrooms.Location = new System.Drawing.Point(329, 48);
            this.tbPropertyNumBathrooms.MaxLength = 2;
            this.tbPropertyNumBathrooms.Name = "tbPropertyNumBathrooms";
            this.tbPropertyNumBathrooms.Size = new System.Drawing.Size(32, 20);
            this.tbPropertyNumBathrooms.TabIndex = 1003;
            // 
            // lblPropertyNumBathrooms
            // 
            this.lblPropertyNumBathrooms.BackColor = System.Drawing.SystemColors.Window;
            this.lblPropertyNumBathrooms.Location = new System.Drawing.Point(214, 48);
            this.lblPropertyNumBathrooms.Name = "lblPropertyNumBathrooms";
            this.lblPropertyNumBathrooms.Size = new System.Drawing.Size(118, 16);
            this.lblPropertyNumBathrooms.TabIndex = 1006;
            this.lblPropertyNumBathrooms.Text = "Number of Bathrooms";
            // 
            // lblHeadingLetting
            // 
            this.lblHeadingLetting.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblHeadingLetting.Location = new System.Drawing.Point(22, 14);
            this.lblHeadingLetting.Name = "lblHeadingLetting";
            this.lblHeadingLetting.Size = new System.Drawing.Size(754, 16);
            this.lblHeadingLetting.TabIndex = 1002;
            this.lblHeadingLetting.Text = "PROPERTY LETTING DETAILS";
            // 
            // lblMonthlyRentalIncome
            // 
            this.lblMonthlyRentalIncome.BackColor = System.Drawing.SystemColors.Window;
            this.lblMonthlyRentalIncome.Location = new System.Drawing.Point(24, 262);
            this.lblMonthlyRentalIncome.Name = "lblMonthlyRentalIncome";
            this.lblMonthlyRentalIncome.Size = new System.Drawing.Size(120, 16);
            this.lblMonthlyRentalIncome.TabIndex = 1008;
            this.lblMonthlyRentalIncome.Text = "Monthly Rental Income";
            // 
            // lblRentalIncomeStatus
            // 
            this.lblRentalIncomeStatus.Location = new System.Drawing.Point(24, 295);
            this.lblRentalIncomeStatus.Name = "lblRentalIncomeStatus";
            this.lblRentalIncomeStatus.Size = new System.Drawing.Size(216, 16);
            this.lblRentalIncomeStatus.TabIndex = 1010;
            this.lblRentalIncomeStatus.Text = "Rental Income Status Confirmed?";
            this.lblRentalIncomeStatus.Visible = false;
            // 
            // TabLettingUserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.tbPropertyNumBathrooms);
            this.Controls.Add(this.tbPropertyNumKitchens);
            this.Controls.Add(this.tbPropertyNumOccupants);
            this.Controls.Add(this.lblRentalIncomeStatus);
            this.Controls.Add(this.lblMonthlyRentalIncome);
            this.Controls.Add(this.lblHeadingLetting);
            this.Controls.Add(this.lblPropertyNumBathrooms);
            this.Controls.Add(this.lblPropertyNumKitchens);
            this.Controls.Add(this.lblPropertyNumOccupants);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.yesNoTenancyAssuredShorthold);
            this.Controls.Add(this.rentalIncomeStatus);
            this.Controls.Add(this.tbMonthlyRentalIncome);
            this.Controls.Add(this.lblAgreementInfo);
            this.Name = "TabLettingUserControl";
            this.Size = new System.Drawing.Size(775, 300);
            this.SubTitle = "";
            this.Title = "";
            this.Controls.SetChildIndex(this.lblHeading, 0);
            this.Controls.SetChildIndex(this.lblSubHeading, 0);
            this.Controls.SetChildIndex(this.lblAgreementInfo, 0);
            this.Controls.SetChildIndex(this.tbMonthlyRentalIncome, 0);
            this.Controls.SetChildIndex(this.rentalIncomeStatus, 0);
            this.Controls.SetChildIndex(this.yesNoTenancyAssuredShorthold, 0);
            this.Controls.SetChildIndex(this.label6, 0);
            this.Controls.SetChildIndex(this.lblPropertyNumOccupants, 0);
            this.Controls.SetChildIndex(this.lblPropertyNumKitchens, 0);
            this.Controls.SetChildIndex(this.lblPropertyNumBathrooms, 0);
            this.Controls.SetChildIndex(this.lblHeadingLetting, 0);
            this.Controls.SetChildIndex(this.lblMonthlyRentalIncome, 0);
            this.Controls.SetChildIndex(this.lblRentalIncomeStatus, 0);
            this.Controls.SetChildIndex(this.tbPropertyNumOccupants, 0);
            this.Controls.SetChildIndex(this.tbPropertyNumKitchens, 0);
            this.Controls.SetChildIndex(this.tbPropertyNumBathrooms, 0);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
