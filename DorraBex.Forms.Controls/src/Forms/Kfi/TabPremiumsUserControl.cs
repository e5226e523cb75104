/*
 * Builds a fixed-layout tab page with six PoundsPence amount entries and their labels, a bold
 * heading and two notes. All of these controls are created and placed in InitializeComponent,
 * which the constructor calls. Every control is a public field, so the amounts are read and set
 * from outside the class. Beyond the designer setup, the only code is disposing components.
 */
using System.Drawing;
using System.Windows.Forms;
using DorraBex.Offline.Forms.Shared;
using DorraBex.Offline.Registration;
using DorraBex.Client.Utilities;
using DorraBex.Offline.Forms.TabControlLib;

namespace DorraBex.Forms.Controls.Forms.Kfi
{
    public class TabPremiumsUserControl : SubTabNamelessContainer
    {
        public Label lblPaymentProtection;
        /// <summary>
        /// TabIndex 672 to 677 takes Tab down the left column at x=210 (payment protection,
        /// broker's fees, procuration fee), then down the right column at x=556 (refund, buildings,
        /// contents).
        /// </summary>
        public PoundsPence txtPaymentProtection;
        public PoundsPence txtBrokersFees;
        public PoundsPence txtBrokerFeeRefund;
        public PoundsPence txtAnnualBuildings;
        public PoundsPence txtAnnualContents;
        public PoundsPence txtProcurationFee;
        public Label lblProcurationFee;
        public Label lblAnnualContents;
        public Label lblAnnualBuildings;
        public Label lblBrokerFeeRefund;
        public Label lblBrokersFees;
        public Label lblInsuranceZeroNote;
        public Label lblHeadingINSURANCEPREMIUMS;
        public Label lblInsurancePremiumsNote;

        public TabPremiumsUserControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Nothing is set up on load. Every amount field starts with empty ControlText.
        /// </summary>
        protected override void OnLoadInitialisation()
        {
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Each SetChildIndex(..., 0) call moves its control to the front, so the last one called
        /// ends up on top. When adding a field, add it to both Controls.Add and the SetChildIndex
        /// list.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblInsuranceZeroNote = new System.Windows.Forms.Label();
            this.lblProcurationFee = new System.Windows.Forms.Label();
            this.txtAnnualContents = new DorraBex.Offline.Forms.Shared.PoundsPence();
            this.txtAnnualBuildings = new DorraBex.Offline.Forms.Shared.PoundsPence();
            this.txtBrokerFeeRefund = new DorraBex.Offline.Forms.Shared.PoundsPence();
            this.txtBrokersFees = new DorraBex.Offline.Forms.Shared.PoundsPence();
            this.txtProcurationFee = new DorraBex.Offline.Forms.Shared.PoundsPence();
            this.txtPaymentProtection = new DorraBex.Offline.Forms.Shared.PoundsPence();
            this.lblHeadingINSURANCEPREMIUMS = new System.Windows.Forms.Label();
            this.lblAnnualContents = new System.Windows.Forms.Label();
            this.lblAnnualBuildings = new System.Windows.Forms.Label();
            this.lblBrokerFeeRefund = new System.Windows.Forms.Label();
            this.lblBrokersFees = new System.Windows.Forms.Label();
            this.lblPaymentProtection = new System.Windows.Forms.Label();
            this.lblInsurancePremiumsNote = new System.Windows.Forms.Label();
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
            // lblInsuranceZeroNote
            // 
            this.lblInsuranceZeroNote.Location = new System.Drawing.Point(22, 64);
            this.lblInsuranceZeroNote.Name = "lblInsuranceZeroNote";
            this.lblInsuranceZeroNote.Size = new System.Drawing.Size(578, 16);
            this.lblInsuranceZeroNote.TabIndex = 679;
            this.lblInsuranceZeroNote.Text = "Please note, if any of these questions are not applicable, input \"0\" to each field" +
    "";
            // 
            // lblProcurationFee
            // 
            this.lblProcurationFee.BackColor = System.Drawing.SystemColors.Window;
            this.lblProcurationFee.Location = new System.Drawing.Point(62, 174);
            this.lblProcurationFee.Name = "lblProcurationFee";
            this.lblProcurationFee.Size = new System.Drawing.Size(147, 30);
            this.lblProcurationFee.TabIndex = 666;
            this.lblProcurationFee.Text = "Amount of Procuration Fee passed on to Customer";
            // 
            // txtAnnualContents
            // 
            this.txtAnnualContents.BackColor = System.Drawing.SystemColors.Window;
            this.txtAnnualContents.ControlText = "";
            this.txtAnnualContents.Location = new System.Drawing.Point(556, 180);
            this.txtAnnualContents.Name = "txtAnnualContents";
            this.txtAnnualContents.Size = new System.Drawing.Size(104, 20);
            this.txtAnnualContents.TabIndex = 677;
            // 
            // txtAnnualBuildings
            // 
            this.txtAnnualBuildings.BackColor = System.Drawing.SystemColors.Window;
            this.txtAnnualBuildings.ControlText = "";
            this.txtAnnualBuildings.Location = new System.Drawing.Point(556, 146);
            this.txtAnnualBuildings.Name = "txtAnnualBuildings";
            this.txtAnnualBuildings.Size = new System.Drawing.Size(104, 20);
            this.txtAnnualBuildings.TabIndex = 676;
            // 
            // txtBrokerFeeRefund
            // 
            this.txtBrokerFeeRefund.BackColor = System.Drawing.SystemColors.Window;
            this.txtBrokerFeeRefund.ControlText = "";
            this.txtBrokerFeeRefund.Location = new System.Drawing.Point(556, 110);
            this.txtBrokerFeeRefund.Name = "txtBrokerFeeRefund";
            this.txtBrokerFeeRefund.Size = new System.Drawing.Size(104, 20);
            this.txtBrokerFeeRefund.TabIndex = 675;
            // 
            // txtBrokersFees
            // 
            this.txtBrokersFees.BackColor = System.Drawing.SystemColors.Window;
            this.txtBrokersFees.ControlText = "";
            this.txtBrokersFees.Location = new System.Drawing.Point(210, 146);
            this.txtBrokersFees.Name = "txtBrokersFees";
            this.txtBrokersFees.Size = new System.Drawing.Size(104, 20);
            this.txtBrokersFees.TabIndex = 673;
            // 
            // txtProcurationFee
            // 
            this.txtProcurationFee.BackColor = System.Drawing.SystemColors.Window;
            this.txtProcurationFee.ControlText = "";
            this.txtProcurationFee.Location = new System.Drawing.Point(210, 182);
            this.txtProcurationFee.Name = "txtProcurationFee";
            this.txtProcurationFee.Size = new System.Drawing.Size(104, 20);
            this.txtProcurationFee.TabIndex = 674;
            // 
            // txtPaymentProtection
            // 
            this.txtPaymentProtection.BackColor = System.Drawing.SystemColors.Window;
            this.txtPaymentProtection.ControlText = "";
            this.txtPaymentProtection.Location = new System.Drawing.Point(210, 110);
            this.txtPaymentProtection.Name = "txtPaymentProtection";
            this.txtPaymentProtection.Size = new System.Drawing.Size(104, 20);
            this.txtPaymentProtection.TabIndex = 672;
            // 
            // lblHeadingINSURANCEPREMIUMS
            // 
            this.lblHeadingINSURANCEPREMIUMS.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblHeadingINSURANCEPREMIUMS.Location = new System.Drawing.Point(22, 14);
            this.lblHeadingINSURANCEPREMIUMS.Name = "lblHeadingINSURANCEPREMIUMS";
            this.lblHeadingINSURANCEPREMIUMS.Size = new System.Drawing.Size(228, 16);
            this.lblHeadingINSURANCEPREMIUMS.TabIndex = 671;
            this.lblHeadingINSURANCEPREMIUMS.Text = "INSURANCE PREMIUMS";
            // 
            // lblAnnualContents
            // 
            this.lblAnnualContents.BackColor = System.Drawing.SystemColors.Window;
            this.lblAnnualContents.Location = new System.Drawing.Point(406, 174);
            this.lblAnnualContents.Name = "lblAnnualContents";
            this.lblAnnualContents.Size = new System.Drawing.Size(147, 30);
            this.lblAnnualContents.TabIndex = 669;
            this.lblAnnualContents.Text = "Monthly Contents Insurance premium";
            // 
            // lblAnnualBuildings
            // 
            this.lblAnnualBuildings.BackColor = System.Drawing.SystemColors.Window;
            this.lblAnnualBuildings.Location = new System.Drawing.Point(406, 140);
            this.lblAnnualBuildings.Name = "lblAnnualBuildings";
            this.lblAnnualBuildings.Size = new System.Drawing.Size(147, 30);
            this.lblAnnualBuildings.TabIndex = 668;
            this.lblAnnualBuildings.Text = "Monthly Buildings Insurance premium";
            // 
            // lblBrokerFeeRefund
            // 
            this.lblBrokerFeeRefund.BackColor = System.Drawing.SystemColors.Window;
            this.lblBrokerFeeRefund.Location = new System.Drawing.Point(406, 104);
            this.lblBrokerFeeRefund.Name = "lblBrokerFeeRefund";
            this.lblBrokerFeeRefund.Size = new System.Drawing.Size(147, 30);
            this.lblBrokerFeeRefund.TabIndex = 667;
            this.lblBrokerFeeRefund.Text = "Amount of Broker\'s Fee being refunded";
            // 
            // lblBrokersFees
            // 
            this.lblBrokersFees.BackColor = System.Drawing.SystemColors.Window;
            this.lblBrokersFees.Location = new System.Drawing.Point(62, 146);
            this.lblBrokersFees.Name = "lblBrokersFees";
            this.lblBrokersFees.Size = new System.Drawing.Size(147, 14);
            this.lblBrokersFees.TabIndex = 665;
            this.lblBrokersFees.Text = "Broker\'s Fees";
            // 
            // lblPaymentProtection
            // 
            this.lblPaymentProtection.BackColor = System.Drawing.SystemColors.Window;
            this.lblPaymentProtection.Location = new System.Drawing.Point(62, 100);
            this.lblPaymentProtection.Name = "lblPaymentProtection";
            this.lblPaymentProtection.Size = new System.Drawing.Size(112, 38);
            this.lblPaymentProtection.TabIndex = 664;
            this.lblPaymentProtection.Text = "Monthly Payment Protection Insurance Premium";
            // 
            // lblInsurancePremiumsNote
            // 
            this.lblInsurancePremiumsNote.Location = new System.Drawing.Point(22, 38);
            this.lblInsurancePremiumsNote.Name = "lblInsurancePremiumsNote";
            this.lblInsurancePremiumsNote.Size = new System.Drawing.Size(594, 18);
            this.lblInsurancePremiumsNote.TabIndex = 657;
            this.lblInsurancePremiumsNote.Text = "If you have sold insurance with the mortgage, you may input premiums here and they" +
    " will appear on the illustration";
            // 
            // TabPremiumsUserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.lblInsuranceZeroNote);
            this.Controls.Add(this.lblProcurationFee);
            this.Controls.Add(this.txtAnnualContents);
            this.Controls.Add(this.txtAnnualBuildings);
            this.Controls.Add(this.txtBrokerFeeRefund);
            this.Controls.Add(this.txtBrokersFees);
            this.Controls.Add(this.txtProcurationFee);
            this.Controls.Add(this.txtPaymentProtection);
            this.Controls.Add(this.lblHeadingINSURANCEPREMIUMS);
            this.Controls.Add(this.lblAnnualContents);
            this.Controls.Add(this.lblAnnualBuildings);
            this.Controls.Add(this.lblBrokerFeeRefund);
            this.Controls.Add(this.lblBrokersFees);
            this.Controls.Add(this.lblPaymentProtection);
            this.Controls.Add(this.lblInsurancePremiumsNote);
            this.Name = "TabPremiumsUserControl";
            this.Size = new System.Drawing.Size(775, 300);
            this.SubTitle = "";
            this.Title = "";
            this.Controls.SetChildIndex(this.lblHeading, 0);
            this.Controls.SetChildIndex(this.lblSubHeading, 0);
            this.Controls.SetChildIndex(this.lblInsurancePremiumsNote, 0);
            this.Controls.SetChildIndex(this.lblPaymentProtection, 0);
            this.Controls.SetChildIndex(this.lblBrokersFees, 0);
            this.Controls.SetChildIndex(this.lblBrokerFeeRefund, 0);
            this.Controls.SetChildIndex(this.lblAnnualBuildings, 0);
            this.Controls.SetChildIndex(this.lblAnnualContents, 0);
            this.Controls.SetChildIndex(this.lblHeadingINSURANCEPREMIUMS, 0);
            this.Controls.SetChildIndex(this.txtPaymentProtection, 0);
            this.Controls.SetChildIndex(this.txtProcurationFee, 0);
            this.Controls.SetChildIndex(this.txtBrokersFees, 0);
            this.Controls.SetChildIndex(this.txtBrokerFeeRefund, 0);
            this.Controls.SetChildIndex(this.txtAnnualBuildings, 0);
            this.Controls.SetChildIndex(this.txtAnnualContents, 0);
            this.Controls.SetChildIndex(this.lblProcurationFee, 0);
            this.Controls.SetChildIndex(this.lblInsuranceZeroNote, 0);
            this.ResumeLayout(false);
        }
    }
}
