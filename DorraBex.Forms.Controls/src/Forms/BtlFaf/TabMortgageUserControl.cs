/*
 * Lays out the mortgage tab for a property: a MortgageRequired panel on the left, an
 * AdditionalBorrowing panel on the right, cashback and legal-service yes/no questions, a
 * remortgage valuation notice and a delete button. InitializeComponent runs from the constructor
 * and also blanks the inherited heading and sub-heading texts. Every input is a public field, so
 * the hosting form reads the answers and reacts to them. The valuation notice and the
 * legal-service question and its label start hidden and appear only if other code sets Visible.
 */
namespace DorraBex.Forms.Controls.Forms.BtlFaf
{
    using System.ComponentModel;
    using System.Windows.Forms;
    using DorraBex.Offline.Forms.Shared;
    using DorraBex.Forms.Controls.Mortgage;

    /// <summary>
    /// Summary description for TabMortgageUserControl.
    /// </summary>
    public class TabMortgageUserControl : DorraBex.Forms.Controls.SubTabNamelessContainer
     {
        public System.Windows.Forms.Label lblHeadingMortgage;
        public DorraBex.Offline.Forms.Shared.YesNo ynFreeLegalServiceBtl;
        /// <summary>
        /// Its Text is never set here, so it shows nothing until other code supplies one.
        /// </summary>
        public System.Windows.Forms.Label lblFreeLegalServiceBtl;
        public System.Windows.Forms.Label lblValuationContact;
        /// <summary>
        /// Exposed publicly so the owning form can attach the delete handler; this class wires no
        /// click event itself.
        /// </summary>
        public DorraBex.Offline.Forms.Shared.BriterioButton btnDeleteProp;
        /// <summary>
        /// Yes and No both start unchecked, so the cashback question opens unanswered.
        /// </summary>
        public DorraBex.Offline.Forms.Shared.YesNo ynCashbackIncentiveBtl;
        public System.Windows.Forms.Label lblCashbackIncentiveBtl;
        /// <summary>
        /// Public so the hosting form reads the borrowing and required-mortgage panels as whole
        /// sub-controls.
        /// </summary>
        public AdditionalBorrowing additionalBorrowing;
        /// <summary>
        /// At 390 by 471 pixels, this panel is taller than the tab's own 300-pixel size.
        /// </summary>
        public MortgageRequired mortgageRequired;

        public TabMortgageUserControl()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();
        }

        /// <summary>
        /// The base class requires an override; nothing needs to run at load here.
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
            // Designer components are disposed only when disposing is true, before the base class
            // releases its own resources.
            if (disposing)
            {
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
            this.additionalBorrowing = new DorraBex.Forms.Controls.Mortgage.AdditionalBorrowing();
            this.lblCashbackIncentiveBtl = new System.Windows.Forms.Label();
            this.ynCashbackIncentiveBtl = new DorraBex.Offline.Forms.Shared.YesNo();
            this.btnDeleteProp = new DorraBex.Offline.Forms.Shared.BriterioButton();
            this.lblValuationContact = new System.Windows.Forms.Label();
            this.ynFreeLegalServiceBtl = new DorraBex.Offline.Forms.Shared.YesNo();
            this.lblFreeLegalServiceBtl = new System.Windows.Forms.Label();
            this.lblHeadingMortgage = new System.Windows.Forms.Label();
            this.mortgageRequired = new DorraBex.Forms.Controls.Mortgage.MortgageRequired();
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
            // additionalBorrowing
            // 
            this.additionalBorrowing.BackColor = System.Drawing.SystemColors.Window;
            this.additionalBorrowing.Location = new System.Drawing.Point(420, 38);
            this.additionalBorrowing.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.additionalBorrowing.MaximumSize = new System.Drawing.Size(345, 170);
            this.additionalBorrowing.MinimumSize = new System.Drawing.Size(345, 170);
            this.additionalBorrowing.Name = "additionalBorrowing";
            this.additionalBorrowing.Size = new System.Drawing.Size(345, 170);
            this.additionalBorrowing.TabIndex = 1022;
            // 
            // lblCashbackIncentiveBtl
            // 
            this.lblCashbackIncentiveBtl.BackColor = System.Drawing.SystemColors.Window;
            this.lblCashbackIncentiveBtl.Location = new System.Drawing.Point(420, 248);
            this.lblCashbackIncentiveBtl.Name = "lblCashbackIncentiveBtl";
            this.lblCashbackIncentiveBtl.Size = new System.Drawing.Size(234, 25);
            this.lblCashbackIncentiveBtl.TabIndex = 1018;
            this.lblCashbackIncentiveBtl.Text = "Do you wish to take a product offering a cashback incentive?";
            this.lblCashbackIncentiveBtl.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ynCashbackIncentiveBtl
            // 
            this.ynCashbackIncentiveBtl.BackColor = System.Drawing.SystemColors.Window;
            this.ynCashbackIncentiveBtl.ControlText = "";
            this.ynCashbackIncentiveBtl.Location = new System.Drawing.Point(670, 248);
            this.ynCashbackIncentiveBtl.Name = "ynCashbackIncentiveBtl";
            this.ynCashbackIncentiveBtl.NoChecked = false;
            this.ynCashbackIncentiveBtl.Size = new System.Drawing.Size(88, 25);
            this.ynCashbackIncentiveBtl.TabIndex = 1017;
            this.ynCashbackIncentiveBtl.YesChecked = false;
            // 
            // btnDeleteProp
            // 
            this.btnDeleteProp.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(96)))), ((int)(((byte)(36)))), ((int)(((byte)(108)))));
            this.btnDeleteProp.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnDeleteProp.ForeColor = System.Drawing.Color.White;
            this.btnDeleteProp.Location = new System.Drawing.Point(412, 306);
            this.btnDeleteProp.Name = "btnDeleteProp";
            this.btnDeleteProp.Size = new System.Drawing.Size(107, 20);
            this.btnDeleteProp.TabIndex = 1011;
            this.btnDeleteProp.Text = "Delete Property";
            this.btnDeleteProp.UseVisualStyleBackColor = false;
            // 
            // lblValuationContact
            // 
            this.lblValuationContact.Location = new System.Drawing.Point(420, 217);
            this.lblValuationContact.Name = "lblValuationContact";
            this.lblValuationContact.Size = new System.Drawing.Size(330, 30);
            this.lblValuationContact.TabIndex = 1002;
            this.lblValuationContact.Text = "As this is a remortgage, we will contact your client directly to arrange the Mort" + 
    "gage Valuation";
            this.lblValuationContact.Visible = false;
            // 
            // ynFreeLegalServiceBtl
            // 
            this.ynFreeLegalServiceBtl.BackColor = System.Drawing.SystemColors.Window;
            this.ynFreeLegalServiceBtl.ControlText = "";
            this.ynFreeLegalServiceBtl.Location = new System.Drawing.Point(670, 276);
            this.ynFreeLegalServiceBtl.Name = "ynFreeLegalServiceBtl";
            this.ynFreeLegalServiceBtl.NoChecked = false;
            this.ynFreeLegalServiceBtl.Size = new System.Drawing.Size(88, 25);
            this.ynFreeLegalServiceBtl.TabIndex = 1000;
            this.ynFreeLegalServiceBtl.Visible = false;
            this.ynFreeLegalServiceBtl.YesChecked = false;
            // 
            // lblFreeLegalServiceBtl
            // 
            this.lblFreeLegalServiceBtl.BackColor = System.Drawing.SystemColors.Window;
            this.lblFreeLegalServiceBtl.Location = new System.Drawing.Point(420, 276);
            this.lblFreeLegalServiceBtl.Name = "lblFreeLegalServiceBtl";
            this.lblFreeLegalServiceBtl.Size = new System.Drawing.Size(234, 25);
            this.lblFreeLegalServiceBtl.TabIndex = 1001;
            this.lblFreeLegalServiceBtl.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblFreeLegalServiceBtl.Visible = false;
            // 
            // lblHeadingMortgage
            // 
            this.lblHeadingMortgage.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblHeadingMortgage.Location = new System.Drawing.Point(22, 14);
            this.lblHeadingMortgage.Name = "lblHeadingMortgage";
            this.lblHeadingMortgage.Size = new System.Drawing.Size(718, 16);
            this.lblHeadingMortgage.TabIndex = 607;
            this.lblHeadingMortgage.Text = "MORTGAGE REQUIRED";
            // 
            // mortgageRequired
            // 
            this.mortgageRequired.Location = new System.Drawing.Point(23, 35);
            this.mortgageRequired.Name = "mortgageRequired";
            this.mortgageRequired.Size = new System.Drawing.Size(390, 471);
            this.mortgageRequired.TabIndex = 1023;
            // 
            // TabMortgageUserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.mortgageRequired);
            this.Controls.Add(this.lblHeadingMortgage);
            this.Controls.Add(this.lblFreeLegalServiceBtl);
            this.Controls.Add(this.ynFreeLegalServiceBtl);
            this.Controls.Add(this.lblValuationContact);
            this.Controls.Add(this.btnDeleteProp);
            this.Controls.Add(this.ynCashbackIncentiveBtl);
            this.Controls.Add(this.lblCashbackIncentiveBtl);
            this.Controls.Add(this.additionalBorrowing);
            this.Name = "TabMortgageUserControl";
            this.Size = new System.Drawing.Size(775, 300);
            this.SubTitle = "";
            this.Title = "";
            this.Controls.SetChildIndex(this.lblHeading, 0);
            this.Controls.SetChildIndex(this.lblSubHeading, 0);
            this.Controls.SetChildIndex(this.additionalBorrowing, 0);
            this.Controls.SetChildIndex(this.lblCashbackIncentiveBtl, 0);
            this.Controls.SetChildIndex(this.ynCashbackIncentiveBtl, 0);
            this.Controls.SetChildIndex(this.btnDeleteProp, 0);
            this.Controls.SetChildIndex(this.lblValuationContact, 0);
            this.Controls.SetChildIndex(this.ynFreeLegalServiceBtl, 0);
            this.Controls.SetChildIndex(this.lblFreeLegalServiceBtl, 0);
            this.Controls.SetChildIndex(this.lblHeadingMortgage, 0);
            this.Controls.SetChildIndex(this.mortgageRequired, 0);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
