using System;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;
using DorraBex.Forms.Controls.Mortgage;
using DorraBex.Offline.Forms.Shared;


namespace DorraBex.Forms.Controls.Forms.Dip
{
    public class TabMortgageUserControl : SubTabNamelessContainer
    {
        public System.Windows.Forms.Label lblHeadingMortgage;
        public DorraBex.Offline.Forms.Shared.BriterioButton btnDeleteProp;
        public System.Windows.Forms.Label lblCompletePropDetNow;
        public YesNo yesNoCompletePropDetailsNow;
        public DorraBex.Offline.Forms.Shared.BriterioButton btnAddProp;
        public System.Windows.Forms.Label lblRTBDiscount;
        public System.Windows.Forms.TextBox txtRTBDiscount;
        public DorraBex.Forms.Controls.Mortgage.AdditionalBorrowing additionalBorrowing;
        public DorraBex.Forms.Controls.Mortgage.MortgageRequired mortgageRequired;
        public Client.Utilities.NamelessFlowLayoutPanel pnlMortgageAdditional;
        public DorraBex.Forms.Controls.Mortgage.SharedOwnership sharedOwnership;
        public ComboBox cmbProductInterestRate;
        public Label lblProductInterestRate;
        public ComboBox cmbTypeOfProduct;
        private Client.Utilities.NamelessPanel pnlTypeOfProduct;
        private Client.Utilities.NamelessPanel pnlProductInterestRate;
        public Label lblTypeOfProduct;

        public TabMortgageUserControl()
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
            this.btnDeleteProp = new DorraBex.Offline.Forms.Shared.BriterioButton();
            this.lblRTBDiscount = new System.Windows.Forms.Label();
            this.txtRTBDiscount = new System.Windows.Forms.TextBox();
            this.btnAddProp = new DorraBex.Offline.Forms.Shared.BriterioButton();
            this.yesNoCompletePropDetailsNow = new DorraBex.Offline.Forms.Shared.YesNo();
            this.lblCompletePropDetNow = new System.Windows.Forms.Label();
            this.lblHeadingMortgage = new System.Windows.Forms.Label();
            this.mortgageRequired = new DorraBex.Forms.Controls.Mortgage.MortgageRequired();
            this.pnlMortgageAdditional = new DorraBex.Client.Utilities.NamelessFlowLayoutPanel();
            this.sharedOwnership = new DorraBex.Forms.Controls.Mortgage.SharedOwnership();
            this.additionalBorrowing = new DorraBex.Forms.Controls.Mortgage.AdditionalBorrowing();
            this.pnlTypeOfProduct = new DorraBex.Client.Utilities.NamelessPanel();
            this.cmbTypeOfProduct = new System.Windows.Forms.ComboBox();
            this.lblTypeOfProduct = new System.Windows.Forms.Label();
            this.pnlProductInterestRate = new DorraBex.Client.Utilities.NamelessPanel();
            this.lblProductInterestRate = new System.Windows.Forms.Label();
            this.cmbProductInterestRate = new System.Windows.Forms.ComboBox();
            this.pnlMortgageAdditional.SuspendLayout();
            this.pnlTypeOfProduct.SuspendLayout();
            this.pnlProductInterestRate.SuspendLayout();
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
            // btnDeleteProp
            // 
            this.btnDeleteProp.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(96)))), ((int)(((byte)(36)))), ((int)(((byte)(108)))));
            this.btnDeleteProp.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnDeleteProp.ForeColor = System.Drawing.Color.White;
            this.btnDeleteProp.Location = new System.Drawing.Point(148, 306);
            this.btnDeleteProp.Name = "btnDeleteProp";
            this.btnDeleteProp.Size = new System.Drawing.Size(107, 20);
            this.btnDeleteProp.TabIndex = 1004;
            this.btnDeleteProp.Text = "Delete Property";
            this.btnDeleteProp.UseVisualStyleBackColor = false;
            // 
            // lblRTBDiscount
            // 
            this.lblRTBDiscount.BackColor = System.Drawing.Color.Transparent;
            this.lblRTBDiscount.Location = new System.Drawing.Point(396, 238);
            this.lblRTBDiscount.Margin = new System.Windows.Forms.Padding(0);
            this.lblRTBDiscount.Name = "lblRTBDiscount";
            this.lblRTBDiscount.Size = new System.Drawing.Size(168, 28);
            this.lblRTBDiscount.TabIndex = 1008;
            this.lblRTBDiscount.Text = "Discounted Purchase Price";
            this.lblRTBDiscount.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtRTBDiscount
            // 
            this.txtRTBDiscount.Location = new System.Drawing.Point(564, 243);
            this.txtRTBDiscount.Name = "txtRTBDiscount";
            this.txtRTBDiscount.Size = new System.Drawing.Size(180, 20);
            this.txtRTBDiscount.TabIndex = 1007;
            // 
            // btnAddProp
            // 
            this.btnAddProp.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(96)))), ((int)(((byte)(36)))), ((int)(((byte)(108)))));
            this.btnAddProp.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAddProp.ForeColor = System.Drawing.Color.White;
            this.btnAddProp.Location = new System.Drawing.Point(276, 306);
            this.btnAddProp.Name = "btnAddProp";
            this.btnAddProp.Size = new System.Drawing.Size(107, 20);
            this.btnAddProp.TabIndex = 1004;
            this.btnAddProp.Text = "Add Property";
            this.btnAddProp.UseVisualStyleBackColor = false;
            // 
            // yesNoCompletePropDetailsNow
            // 
            this.yesNoCompletePropDetailsNow.BackColor = System.Drawing.SystemColors.Window;
            this.yesNoCompletePropDetailsNow.ControlText = "";
            this.yesNoCompletePropDetailsNow.Location = new System.Drawing.Point(648, 267);
            this.yesNoCompletePropDetailsNow.Name = "yesNoCompletePropDetailsNow";
            this.yesNoCompletePropDetailsNow.NoChecked = false;
            this.yesNoCompletePropDetailsNow.Size = new System.Drawing.Size(96, 24);
            this.yesNoCompletePropDetailsNow.TabIndex = 8;
            this.yesNoCompletePropDetailsNow.YesChecked = false;
            // 
            // lblCompletePropDetNow
            // 
            this.lblCompletePropDetNow.BackColor = System.Drawing.Color.Transparent;
            this.lblCompletePropDetNow.Location = new System.Drawing.Point(396, 265);
            this.lblCompletePropDetNow.Margin = new System.Windows.Forms.Padding(0);
            this.lblCompletePropDetNow.Name = "lblCompletePropDetNow";
            this.lblCompletePropDetNow.Size = new System.Drawing.Size(168, 28);
            this.lblCompletePropDetNow.TabIndex = 563;
            this.lblCompletePropDetNow.Text = "Do you want to complete the property details now?";
            this.lblCompletePropDetNow.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblHeadingMortgage
            // 
            this.lblHeadingMortgage.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblHeadingMortgage.Location = new System.Drawing.Point(11, 14);
            this.lblHeadingMortgage.Name = "lblHeadingMortgage";
            this.lblHeadingMortgage.Size = new System.Drawing.Size(750, 16);
            this.lblHeadingMortgage.TabIndex = 545;
            this.lblHeadingMortgage.Text = "MORTGAGE REQUIRED";
            // 
            // mortgageRequired
            // 
            this.mortgageRequired.Location = new System.Drawing.Point(12, 35);
            this.mortgageRequired.Margin = new System.Windows.Forms.Padding(0);
            this.mortgageRequired.Name = "mortgageRequired";
            this.mortgageRequired.Size = new System.Drawing.Size(376, 622);
            this.mortgageRequired.TabIndex = 1;
            // 
            // pnlMortgageAdditional
            // 
            this.pnlMortgageAdditional.Controls.Add(this.sharedOwnership);
            this.pnlMortgageAdditional.Controls.Add(this.additionalBorrowing);
            this.pnlMortgageAdditional.Controls.Add(this.pnlTypeOfProduct);
            this.pnlMortgageAdditional.Controls.Add(this.pnlProductInterestRate);
            this.pnlMortgageAdditional.Location = new System.Drawing.Point(396, 35);
            this.pnlMortgageAdditional.Margin = new System.Windows.Forms.Padding(0);
            this.pnlMortgageAdditional.Name = "pnlMortgageAdditional";
            this.pnlMortgageAdditional.Size = new System.Drawing.Size(376, 500);
            this.pnlMortgageAdditional.TabIndex = 2;

            // 
            // sharedOwnership
            // 
            this.sharedOwnership.BackColor = System.Drawing.SystemColors.Window;
            this.sharedOwnership.Location = new System.Drawing.Point(0, 0);
            this.sharedOwnership.Margin = new System.Windows.Forms.Padding(0, 0, 0, 15);
            this.sharedOwnership.Name = "sharedOwnership";
            this.sharedOwnership.Size = new System.Drawing.Size(376, 130);
            this.sharedOwnership.TabIndex = 1025;

            // 
            // additionalBorrowing
            // 
            this.additionalBorrowing.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.additionalBorrowing.BackColor = System.Drawing.SystemColors.Window;
            this.additionalBorrowing.Location = new System.Drawing.Point(0, 145);
            this.additionalBorrowing.Margin = new System.Windows.Forms.Padding(0, 0, 0, 15);
            this.additionalBorrowing.Name = "additionalBorrowing";
            this.additionalBorrowing.Padding = new System.Windows.Forms.Padding(0, 0, 0, 5);
            this.additionalBorrowing.Size = new System.Drawing.Size(376, 170);
            this.additionalBorrowing.TabIndex = 1024;
            // 
            // pnlTypeOfProduct
            // 
            this.pnlTypeOfProduct.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlTypeOfProduct.Controls.Add(this.cmbTypeOfProduct);
            this.pnlTypeOfProduct.Controls.Add(this.lblTypeOfProduct);
            this.pnlTypeOfProduct.Location = new System.Drawing.Point(0, 330);
            this.pnlTypeOfProduct.Margin = new System.Windows.Forms.Padding(0);
            this.pnlTypeOfProduct.Name = "pnlTypeOfProduct";
            this.pnlTypeOfProduct.Size = new System.Drawing.Size(376, 27);
            this.pnlTypeOfProduct.TabIndex = 1026;
            // 
            // cmbTypeOfProduct
            // 
            this.cmbTypeOfProduct.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbTypeOfProduct.Location = new System.Drawing.Point(168, 3);
            this.cmbTypeOfProduct.Name = "cmbTypeOfProduct";
            this.cmbTypeOfProduct.Size = new System.Drawing.Size(180, 21);
            this.cmbTypeOfProduct.TabIndex = 1;
            // 
            // lblTypeOfProduct
            // 
            this.lblTypeOfProduct.Location = new System.Drawing.Point(0, 0);
            this.lblTypeOfProduct.Margin = new System.Windows.Forms.Padding(0);
            this.lblTypeOfProduct.Name = "lblTypeOfProduct";
            this.lblTypeOfProduct.Size = new System.Drawing.Size(168, 28);
            this.lblTypeOfProduct.TabIndex = 0;
            this.lblTypeOfProduct.Text = "Type of Product";
            this.lblTypeOfProduct.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pnlProductInterestRate
            // 
            this.pnlProductInterestRate.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlProductInterestRate.Controls.Add(this.lblProductInterestRate);
            this.pnlProductInterestRate.Controls.Add(this.cmbProductInterestRate);
            this.pnlProductInterestRate.Location = new System.Drawing.Point(0, 357);
            this.pnlProductInterestRate.Margin = new System.Windows.Forms.Padding(0);
            this.pnlProductInterestRate.Name = "pnlProductInterestRate";
            this.pnlProductInterestRate.Size = new System.Drawing.Size(376, 27);
            this.pnlProductInterestRate.TabIndex = 1027;
            // 
            // lblProductInterestRate
            // 
            this.lblProductInterestRate.Location = new System.Drawing.Point(0, 0);
            this.lblProductInterestRate.Margin = new System.Windows.Forms.Padding(0);
            this.lblProductInterestRate.Name = "lblProductInterestRate";
            this.lblProductInterestRate.Size = new System.Drawing.Size(168, 28);
            this.lblProductInterestRate.TabIndex = 0;
            this.lblProductInterestRate.Text = "Product Interest Rate";
            this.lblProductInterestRate.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cmbProductInterestRate
            // 
            this.cmbProductInterestRate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbProductInterestRate.Location = new System.Drawing.Point(168, 3);
            this.cmbProductInterestRate.Name = "cmbProductInterestRate";
            this.cmbProductInterestRate.Size = new System.Drawing.Size(90, 21);
            this.cmbProductInterestRate.TabIndex = 1;
            //
            // TabMortgageUserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.yesNoCompletePropDetailsNow);
            this.Controls.Add(this.txtRTBDiscount);
            this.Controls.Add(this.lblRTBDiscount);
            this.Controls.Add(this.lblHeadingMortgage);
            this.Controls.Add(this.lblCompletePropDetNow);
            this.Controls.Add(this.btnAddProp);
            this.Controls.Add(this.btnDeleteProp);
            this.Controls.Add(this.pnlMortgageAdditional);
            this.Controls.Add(this.mortgageRequired);
            this.Name = "TabMortgageUserControl";
            this.Size = new System.Drawing.Size(775, 683);
            this.SubTitle = "";
            this.Title = "";
            this.Controls.SetChildIndex(this.lblSubHeading, 0);
            this.Controls.SetChildIndex(this.mortgageRequired, 0);
            this.Controls.SetChildIndex(this.pnlMortgageAdditional, 0);
            this.Controls.SetChildIndex(this.btnDeleteProp, 0);
            this.Controls.SetChildIndex(this.btnAddProp, 0);
            this.Controls.SetChildIndex(this.lblHeading, 0);
            this.Controls.SetChildIndex(this.lblCompletePropDetNow, 0);
            this.Controls.SetChildIndex(this.lblHeadingMortgage, 0);
            this.Controls.SetChildIndex(this.lblRTBDiscount, 0);
            this.Controls.SetChildIndex(this.txtRTBDiscount, 0);
            this.Controls.SetChildIndex(this.yesNoCompletePropDetailsNow, 0);
            this.pnlMortgageAdditional.ResumeLayout(false);
            this.pnlTypeOfProduct.ResumeLayout(false);
            this.pnlProductInterestRate.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }

}
