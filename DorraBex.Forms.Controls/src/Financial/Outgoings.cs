/*
 * Shows a monthly outgoings form with seven pound-prefixed amount boxes in rows 26 pixels apart,
 * beside an affordability calculator panel whose link opens a web page in the default browser. All
 * layout and text come from InitializeComponent, which the constructor runs once. The class reads,
 * stores and checks no values itself. Callers reach the boxes through public fields, or reach the
 * shared ownership row through obsolete wrapper properties, and can call MoveCsaToTop to rearrange
 * the maintenance row.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;
using System.Xml.XPath;
using DorraBex.Client.Utilities;
using DorraBex.Offline.Forms.Shared;
using DorraBex.Offline.Forms.TabControlLib;
using DorraBex.Offline.Registration;

namespace DorraBex.Forms.Controls.Financial
{
    public class Outgoings : SubTabNamelessContainer
    {
        /// <summary>
        /// Every amount box is capped at 7 characters, but nothing in this class checks that the
        /// text is numeric.
        /// </summary>
        public TextBox tbInvestAndInsure;
        public Label lblPoundSign3;
        public Label lblInsuranceAndInvestments;
        public TextBox tbHousekeeping;
        public TextBox tbTaxAndUtilities;
        public Label lblPoundSign2;
        public Label lblHouseKeeping;
        public Label lblPoundSign1;
        public Label lblHouseholdAndCommunications;
        public TextBox tbChildMaintenance;
        public Label lblPoundSign6;
        public Label lblMaintenanceCsa;
        public TextBox tbSharedOwnershipRent;
        public Label lblPoundSign7;
        public Label lblSharedOwnershipRent;
        public TextBox tbTravel;
        public TextBox tbChildcareAndEd;
        public Label lblPoundSign5;
        public Label lblCarAndTravel;
        public Label lblPoundSign4;
        public Label lblChildcareAndEducation;
        public LinkLabel lnkAffordabilityCalculatorLink;
        public Label lblAffordabilityCalculatorMessage;
        public Label lblAffordabilityCalculatorTitle;
        public PictureBox imgCalculator;
        public Label lblAffordabilityCalculatorUnderline;
        public Label lblMessage;

        public Outgoings()
        {
            InitializeComponent();
        }

        protected override void OnLoadInitialisation()
        {
        }

        /// <summary>
        /// On the disposing path the components container is released before base.Dispose; when
        /// disposing is false only the base call runs.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Sets the inherited heading labels, then puts each row's label at x 8, its pound sign at
        /// x 194 and its box at x 214. Box TabIndex values of 10 to 60 follow the rows top to
        /// bottom, and every label gets a four-digit TabIndex, so tabbing visits the boxes before
        /// any label. Each SetChildIndex(…, 0) brings its control to the front, so the last call,
        /// on the link, leaves it topmost.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(Outgoings));
            this.lblMessage = new System.Windows.Forms.Label();
            this.tbInvestAndInsure = new System.Windows.Forms.TextBox();
            this.lblPoundSign3 = new System.Windows.Forms.Label();
            this.lblInsuranceAndInvestments = new System.Windows.Forms.Label();
            this.tbHousekeeping = new System.Windows.Forms.TextBox();
            this.tbTaxAndUtilities = new System.Windows.Forms.TextBox();
            this.lblPoundSign2 = new System.Windows.Forms.Label();
            this.lblHouseKeeping = new System.Windows.Forms.Label();
            this.lblPoundSign1 = new System.Windows.Forms.Label();
            this.lblHouseholdAndCommunications = new System.Windows.Forms.Label();
            this.tbChildMaintenance = new System.Windows.Forms.TextBox();
            this.lblPoundSign6 = new System.Windows.Forms.Label();
            this.lblMaintenanceCsa = new System.Windows.Forms.Label();
            this.tbSharedOwnershipRent = new System.Windows.Forms.TextBox();
            this.lblPoundSign7 = new System.Windows.Forms.Label();
            this.lblSharedOwnershipRent = new System.Windows.Forms.Label();
            this.tbTravel = new System.Windows.Forms.TextBox();
            this.tbChildcareAndEd = new System.Windows.Forms.TextBox();
            this.lblPoundSign5 = new System.Windows.Forms.Label();
            this.lblCarAndTravel = new System.Windows.Forms.Label();
            this.lblPoundSign4 = new System.Windows.Forms.Label();
            this.lblChildcareAndEducation = new System.Windows.Forms.Label();
            this.lnkAffordabilityCalculatorLink = new System.Windows.Forms.LinkLabel();
            this.lblAffordabilityCalculatorMessage = new System.Windows.Forms.Label();
            this.lblAffordabilityCalculatorTitle = new System.Windows.Forms.Label();
            this.imgCalculator = new System.Windows.Forms.PictureBox();
            this.lblAffordabilityCalculatorUnderline = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.imgCalculator)).BeginInit();
            this.SuspendLayout();
            //
            // lblHeading
            //
            this.lblHeading.Text = "FINANCIAL DETAILS - MONTHLY OUTGOINGS";
            //
            // lblSubHeading
            //
            this.lblSubHeading.Location = new System.Drawing.Point(8, 26);
            this.lblSubHeading.Text = "Please ensure all information provided is accurate as it could cause delay to your application";
            //
            // lblMessage
            //
            this.lblMessage.AutoSize = true;
            this.lblMessage.BackColor = System.Drawing.SystemColors.Window;
            this.lblMessage.Location = new System.Drawing.Point(8, 44);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Size = new System.Drawing.Size(515, 39);
            this.lblMessage.TabIndex = 1043;
            this.lblMessage.Text = resources.GetString("lblMessage.Text");
            //
            // tbInvestAndInsure
            //
            this.tbInvestAndInsure.Location = new System.Drawing.Point(214, 152);
            this.tbInvestAndInsure.MaxLength = 7;
            this.tbInvestAndInsure.Name = "tbInvestAndInsure";
            this.tbInvestAndInsure.Size = new System.Drawing.Size(170, 20);
            this.tbInvestAndInsure.TabIndex = 30;
            //
            // lblPoundSign3
            //
            this.lblPoundSign3.Location = new System.Drawing.Point(194, 151);
            this.lblPoundSign3.Name = "lblPoundSign3";
            this.lblPoundSign3.Size = new System.Drawing.Size(14, 20);
            this.lblPoundSign3.TabIndex = 1050;
            this.lblPoundSign3.Text = "£";
            this.lblPoundSign3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            //
            // lblInsuranceAndInvestments
            //
            this.lblInsuranceAndInvestments.Location = new System.Drawing.Point(8, 148);
            this.lblInsuranceAndInvestments.Name = "lblInsuranceAndInvestments";
            this.lblInsuranceAndInvestments.Size = new System.Drawing.Size(160, 26);
            this.lblInsuranceAndInvestments.TabIndex = 1049;
            this.lblInsuranceAndInvestments.Text = "Insurance & Investments";
            this.lblInsuranceAndInvestments.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblInsuranceAndInvestments.UseMnemonic = false;
            //
            // tbHousekeeping
            //
            this.tbHousekeeping.Location = new System.Drawing.Point(214, 126);
            this.tbHousekeeping.MaxLength = 7;
            this.tbHousekeeping.Name = "tbHousekeeping";
            this.tbHousekeeping.Size = new System.Drawing.Size(170, 20);
            this.tbHousekeeping.TabIndex = 20;
            //
            // tbTaxAndUtilities
            //
            this.tbTaxAndUtilities.Location = new System.Drawing.Point(214, 100);
            this.tbTaxAndUtilities.MaxLength = 7;
            this.tbTaxAndUtilities.Name = "tbTaxAndUtilities";
            this.tbTaxAndUtilities.Size = new System.Drawing.Size(170, 20);
            this.tbTaxAndUtilities.TabIndex = 10;
            //
            // lblPoundSign2
            //
            this.lblPoundSign2.Location = new System.Drawing.Point(194, 125);
            this.lblPoundSign2.Name = "lblPoundSign2";
            this.lblPoundSign2.Size = new System.Drawing.Size(14, 20);
            this.lblPoundSign2.TabIndex = 1048;
            this.lblPoundSign2.Text = "£";
            this.lblPoundSign2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            //
            // lblHouseKeeping
            //
            this.lblHouseKeeping.Location = new System.Drawing.Point(8, 122);
            this.lblHouseKeeping.Name = "lblHouseKeeping";
            this.lblHouseKeeping.Size = new System.Drawing.Size(160, 26);
            this.lblHouseKeeping.TabIndex = 1047;
            this.lblHouseKeeping.Text = "Housekeeping";
            this.lblHouseKeeping.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            // lblPoundSign1
            //
            this.lblPoundSign1.Location = new System.Drawing.Point(194, 99);
            this.lblPoundSign1.Name = "lblPoundSign1";
            this.lblPoundSign1.Size = new System.Drawing.Size(14, 20);
            this.lblPoundSign1.TabIndex = 1045;
            this.lblPoundSign1.Text = "£";
            this.lblPoundSign1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            //
            // lblHouseholdAndCommunications
            //
            this.lblHouseholdAndCommunications.Location = new System.Drawing.Point(8, 96);
            this.lblHouseholdAndCommunications.Name = "lblHouseholdAndCommunications";
            this.lblHouseholdAndCommunications.Size = new System.Drawing.Size(160, 26);
            this.lblHouseholdAndCommunications.TabIndex = 1044;
            this.lblHouseholdAndCommunications.Text = "Household & Communications";
            this.lblHouseholdAndCommunications.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblHouseholdAndCommunications.UseMnemonic = false;
            //
            // tbChildMaintenance
            //
            this.tbChildMaintenance.Location = new System.Drawing.Point(214, 230);
            this.tbChildMaintenance.MaxLength = 7;
            this.tbChildMaintenance.Name = "tbChildMaintenance";
            this.tbChildMaintenance.Size = new System.Drawing.Size(170, 20);
            this.tbChildMaintenance.TabIndex = 60;
            //
            // lblPoundSign6
            //
            this.lblPoundSign6.Location = new System.Drawing.Point(194, 229);
            this.lblPoundSign6.Name = "lblPoundSign6";
            this.lblPoundSign6.Size = new System.Drawing.Size(14, 20);
            this.lblPoundSign6.TabIndex = 1065;
            this.lblPoundSign6.Text = "£";
            this.lblPoundSign6.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            //
            // lblMaintenanceCsa
            //
            this.lblMaintenanceCsa.Location = new System.Drawing.Point(8, 226);
            this.lblMaintenanceCsa.Name = "lblMaintenanceCsa";
            this.lblMaintenanceCsa.Size = new System.Drawing.Size(160, 26);
            this.lblMaintenanceCsa.TabIndex = 1064;
            this.lblMaintenanceCsa.Text = "Maintenance / CSA";
            this.lblMaintenanceCsa.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            // tbSharedOwnershipRent
            //
            this.tbSharedOwnershipRent.Location = new System.Drawing.Point(214, 256);
            this.tbSharedOwnershipRent.MaxLength = 7;
            this.tbSharedOwnershipRent.Name = "tbSharedOwnershipRent";
            this.tbSharedOwnershipRent.Size = new System.Drawing.Size(170, 20);
            this.tbSharedOwnershipRent.TabIndex = 60;
            //
            // lblPoundSign7
            //
            this.lblPoundSign7.Location = new System.Drawing.Point(194, 257);
            this.lblPoundSign7.Name = "lblPoundSign7";
            this.lblPoundSign7.Size = new System.Drawing.Size(14, 20);
            this.lblPoundSign7.TabIndex = 1065;
            this.lblPoundSign7.Text = "£";
            this.lblPoundSign7.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            //
            // lblSharedOwnershipRent
            //
            this.lblSharedOwnershipRent.Location = new System.Drawing.Point(8, 252);
            this.lblSharedOwnershipRent.Name = "lblSharedOwnershipRent";
            this.lblSharedOwnershipRent.Size = new System.Drawing.Size(160, 26);
            this.lblSharedOwnershipRent.TabIndex = 1064;
            this.lblSharedOwnershipRent.Text = "Shared Ownership Rent";
            this.lblSharedOwnershipRent.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            // tbTravel
            //
            this.tbTravel.Location = new System.Drawing.Point(214, 204);
            this.tbTravel.MaxLength = 7;
            this.tbTravel.Name = "tbTravel";
            this.tbTravel.Size = new System.Drawing.Size(170, 20);
            this.tbTravel.TabIndex = 50;
            //
            // tbChildcareAndEd
            //
            this.tbChildcareAndEd.Location = new System.Drawing.Point(214, 178);
            this.tbChildcareAndEd.MaxLength = 7;
            this.tbChildcareAndEd.Name = "tbChildcareAndEd";
            this.tbChildcareAndEd.Size = new System.Drawing.Size(170, 20);
            this.tbChildcareAndEd.TabIndex = 40;
            //
            // lblPoundSign5
            //
            this.lblPoundSign5.Location = new System.Drawing.Point(194, 203);
            this.lblPoundSign5.Name = "lblPoundSign5";
            this.lblPoundSign5.Size = new System.Drawing.Size(14, 20);
            this.lblPoundSign5.TabIndex = 1063;
            this.lblPoundSign5.Text = "£";
            this.lblPoundSign5.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            //
            // lblCarAndTravel
            //
            this.lblCarAndTravel.Location = new System.Drawing.Point(8, 200);
            this.lblCarAndTravel.Name = "lblCarAndTravel";
            this.lblCarAndTravel.Size = new System.Drawing.Size(160, 26);
            this.lblCarAndTravel.TabIndex = 1062;
            this.lblCarAndTravel.Text = "Car & Travel";
            this.lblCarAndTravel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblCarAndTravel.UseMnemonic = false;
            //
            // lblPoundSign4
            //
            this.lblPoundSign4.Location = new System.Drawing.Point(194, 178);
            this.lblPoundSign4.Name = "lblPoundSign4";
            this.lblPoundSign4.Size = new System.Drawing.Size(14, 20);
            this.lblPoundSign4.TabIndex = 1061;
            this.lblPoundSign4.Text = "£";
            this.lblPoundSign4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            //
            // lblChildcareAndEducation
            //
            this.lblChildcareAndEducation.Location = new System.Drawing.Point(8, 175);
            this.lblChildcareAndEducation.Name = "lblChildcareAndEducation";
            this.lblChildcareAndEducation.Size = new System.Drawing.Size(160, 26);
            this.lblChildcareAndEducation.TabIndex = 1060;
            this.lblChildcareAndEducation.Text = "Childcare & Education";
            this.lblChildcareAndEducation.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblChildcareAndEducation.UseMnemonic = false;
            //
            // lnkAffordabilityCalculatorLink
            //
            this.lnkAffordabilityCalculatorLink.AutoSize = true;
            this.lnkAffordabilityCalculatorLink.Location = new System.Drawing.Point(500, 253);
            this.lnkAffordabilityCalculatorLink.Name = "lnkAffordabilityCalculatorLink";
            this.lnkAffordabilityCalculatorLink.Size = new System.Drawing.Size(71, 13);
            this.lnkAffordabilityCalculatorLink.TabIndex = 1066;
            this.lnkAffordabilityCalculatorLink.TabStop = true;
            this.lnkAffordabilityCalculatorLink.Text = "Find out more";
            this.lnkAffordabilityCalculatorLink.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkAffordabilityCalculatorLink_LinkClicked);
            //
            // lblAffordabilityCalculatorMessage
            //
            this.lblAffordabilityCalculatorMessage.BackColor = System.Drawing.Color.Transparent;
            this.lblAffordabilityCalculatorMessage.Location = new System.Drawing.Point(500, 130);
            this.lblAffordabilityCalculatorMessage.Name = "lblAffordabilityCalculatorMessage";
            this.lblAffordabilityCalculatorMessage.Size = new System.Drawing.Size(214, 133);
            this.lblAffordabilityCalculatorMessage.TabIndex = 1067;
            this.lblAffordabilityCalculatorMessage.Text = resources.GetString("lblAffordabilityCalculatorMessage.Text");
            //
            // lblAffordabilityCalculatorTitle
            //
            this.lblAffordabilityCalculatorTitle.AutoSize = true;
            this.lblAffordabilityCalculatorTitle.BackColor = System.Drawing.Color.Transparent;
            this.lblAffordabilityCalculatorTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAffordabilityCalculatorTitle.Location = new System.Drawing.Point(544, 83);
            this.lblAffordabilityCalculatorTitle.Name = "lblAffordabilityCalculatorTitle";
            this.lblAffordabilityCalculatorTitle.Size = new System.Drawing.Size(160, 34);
            this.lblAffordabilityCalculatorTitle.TabIndex = 1068;
            this.lblAffordabilityCalculatorTitle.Text = "Use Our Affordability\r\nCalculator";
            //
            // imgCalculator
            //
            this.imgCalculator.Image = ((System.Drawing.Image)(resources.GetObject("imgCalculator.Image")));
            this.imgCalculator.Location = new System.Drawing.Point(507, 83);
            this.imgCalculator.Name = "imgCalculator";
            this.imgCalculator.Size = new System.Drawing.Size(32, 32);
            this.imgCalculator.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.imgCalculator.TabIndex = 1070;
            this.imgCalculator.TabStop = false;
            //
            // lblAffordabilityCalculatorUnderline
            //
            this.lblAffordabilityCalculatorUnderline.BackColor = System.Drawing.Color.Transparent;
            this.lblAffordabilityCalculatorUnderline.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblAffordabilityCalculatorUnderline.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAffordabilityCalculatorUnderline.Location = new System.Drawing.Point(502, 121);
            this.lblAffordabilityCalculatorUnderline.Name = "lblAffordabilityCalculatorUnderline";
            this.lblAffordabilityCalculatorUnderline.Size = new System.Drawing.Size(210, 1);
            this.lblAffordabilityCalculatorUnderline.TabIndex = 1071;
            //
            // Outgoings
            //
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.lnkAffordabilityCalculatorLink);
            this.Controls.Add(this.imgCalculator);
            this.Controls.Add(this.lblAffordabilityCalculatorTitle);
            this.Controls.Add(this.lblAffordabilityCalculatorMessage);
            this.Controls.Add(this.lblPoundSign1);
            this.Controls.Add(this.lblPoundSign5);
            this.Controls.Add(this.tbChildMaintenance);
            this.Controls.Add(this.lblPoundSign6);
            this.Controls.Add(this.lblMaintenanceCsa);
            this.Controls.Add(this.tbTravel);
            this.Controls.Add(this.tbChildcareAndEd);
            this.Controls.Add(this.lblCarAndTravel);
            this.Controls.Add(this.lblPoundSign4);
            this.Controls.Add(this.lblChildcareAndEducation);
            this.Controls.Add(this.tbInvestAndInsure);
            this.Controls.Add(this.lblPoundSign3);
            this.Controls.Add(this.lblInsuranceAndInvestments);
            this.Controls.Add(this.tbHousekeeping);
            this.Controls.Add(this.tbTaxAndUtilities);
            this.Controls.Add(this.lblPoundSign2);
            this.Controls.Add(this.lblHouseKeeping);
            this.Controls.Add(this.lblHouseholdAndCommunications);
            this.Controls.Add(this.lblSharedOwnershipRent);
            this.Controls.Add(this.lblPoundSign7);
            this.Controls.Add(this.tbSharedOwnershipRent);
            this.Controls.Add(this.lblMessage);
            this.Controls.Add(this.lblAffordabilityCalculatorUnderline);
            this.Name = "Outgoings";
            this.Size = new System.Drawing.Size(760, 300);
            this.SubTitle = "Please ensure all information provided is accurate as it could cause delay to your" +
                " application";
            this.Title = "FINANCIAL DETAILS - MONTHLY OUTGOINGS";
            this.Controls.SetChildIndex(this.lblAffordabilityCalculatorUnderline, 0);
            this.Controls.SetChildIndex(this.lblMessage, 0);
            this.Controls.SetChildIndex(this.lblHouseholdAndCommunications, 0);
            this.Controls.SetChildIndex(this.lblHouseKeeping, 0);
            this.Controls.SetChildIndex(this.lblPoundSign2, 0);
            this.Controls.SetChildIndex(this.tbTaxAndUtilities, 0);
            this.Controls.SetChildIndex(this.tbHousekeeping, 0);
            this.Controls.SetChildIndex(this.lblInsuranceAndInvestments, 0);
            this.Controls.SetChildIndex(this.lblPoundSign3, 0);
            this.Controls.SetChildIndex(this.tbInvestAndInsure, 0);
            this.Controls.SetChildIndex(this.lblChildcareAndEducation, 0);
            this.Controls.SetChildIndex(this.lblPoundSign4, 0);
            this.Controls.SetChildIndex(this.lblCarAndTravel, 0);
            this.Controls.SetChildIndex(this.tbChildcareAndEd, 0);
            this.Controls.SetChildIndex(this.tbTravel, 0);
            this.Controls.SetChildIndex(this.lblMaintenanceCsa, 0);
            this.Controls.SetChildIndex(this.lblPoundSign6, 0);
            this.Controls.SetChildIndex(this.tbChildMaintenance, 0);
            this.Controls.SetChildIndex(this.lblPoundSign5, 0);
            this.Controls.SetChildIndex(this.lblHeading, 0);
            this.Controls.SetChildIndex(this.lblSubHeading, 0);
            this.Controls.SetChildIndex(this.lblPoundSign1, 0);
            this.Controls.SetChildIndex(this.lblAffordabilityCalculatorMessage, 0);
            this.Controls.SetChildIndex(this.lblAffordabilityCalculatorTitle, 0);
            this.Controls.SetChildIndex(this.imgCalculator, 0);
            this.Controls.SetChildIndex(this.lnkAffordabilityCalculatorLink, 0);
            ((System.ComponentModel.ISupportInitialize)(this.imgCalculator)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private void lnkAffordabilityCalculatorLink_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Process.Start on a URL opens it with the shell's default browser. Nothing here
            // catches a failure, so an error from the launch reaches the click handler's caller.
            System.Diagnostics.Process.Start("http://intermediaries.lender.example/tools");
        }

        /// <summary>
        /// These return the same control instances as the public fields.
        /// </summary>
        [Obsolete("This property used as a stepping stone to replacing winform code with wpf")]
        public Label lblSharedOwnershipRentControl
        {
            get { return lblSharedOwnershipRent; }
        }

        [Obsolete("This property used as a stepping stone to replacing winform code with wpf")]
        public TextBox tbSharedOwnershipRentControl
        {
            get { return tbSharedOwnershipRent; }
        }

        [Obsolete("This property used as a stepping stone to replacing winform code with wpf")]
        public Label lblPoundSign7Control
        {
            get { return lblPoundSign7; }
        }

        /// <summary>
        /// Gives the CSA row the positions of the first row's label, pound sign and text box. The
        /// first row is not moved, so both rows then sit on top of each other unless the caller
        /// hides or moves the first one.
        /// </summary>
        public void MoveCsaToTop()
        {
            this.lblMaintenanceCsa.Location = this.lblHouseholdAndCommunications.Location;
            this.lblPoundSign6.Location = this.lblPoundSign1.Location;
            // The shared ownership row keeps its y of 252 to 257, so a gap is left at y 226 to 230
            // where the CSA row stood.
            this.tbChildMaintenance.Location = this.tbTaxAndUtilities.Location;
        }
    }
}
