namespace DorraBex.Forms.Controls.Mortgage
{
    partial class SharedOwnership
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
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
            lblHeader = new System.Windows.Forms.Label();
            lblPurchasePercentage = new System.Windows.Forms.Label();
            lblPurchasePricePortion = new System.Windows.Forms.Label();
            txtPurchasePercentage = new System.Windows.Forms.TextBox();
            txtPurchasePricePortion = new System.Windows.Forms.TextBox();
            lblMortgageAmountRequired = new System.Windows.Forms.Label();
            txtMortageAmountRequired = new System.Windows.Forms.TextBox();
            lblTotalLoan = new System.Windows.Forms.Label();
            txtTotalLoan = new System.Windows.Forms.TextBox();
            this.lblPercentage = new System.Windows.Forms.Label();
            SuspendLayout();
            //
            // lblHeader
            //
            lblHeader.AutoSize = true;
            lblHeader.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, (byte)0);
            lblHeader.Location = new System.Drawing.Point(6, 0);
            lblHeader.Name = "lblHeader";
            lblHeader.Size = new System.Drawing.Size(194, 13);
            lblHeader.TabIndex = 0;
            lblHeader.Text = "SHARED OWNERSHIP DETAILS";
            //
            // lblPurchasePercentage
            //
            lblPurchasePercentage.Location = new System.Drawing.Point(6, 20);
            lblPurchasePercentage.Name = "lblPurchasePercentage";
            lblPurchasePercentage.Size = new System.Drawing.Size(166, 26);
            lblPurchasePercentage.TabIndex = 1;
            lblPurchasePercentage.Text = "% of the property the applicant(s) is purchasing";
            lblPurchasePercentage.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            // lblPurchasePricePortion
            //
            lblPurchasePricePortion.Location = new System.Drawing.Point(6, 48);
            lblPurchasePricePortion.Name = "lblPurchasePricePortion";
            lblPurchasePricePortion.Size = new System.Drawing.Size(166, 26);
            lblPurchasePricePortion.TabIndex = 2;
            lblPurchasePricePortion.Text = "Purchase price";
            lblPurchasePricePortion.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            // txtPurchasePercentage
            //
            txtPurchasePercentage.Location = new System.Drawing.Point(178, 24);
            txtPurchasePercentage.Name = "txtPurchasePercentage";
            txtPurchasePercentage.Size = new System.Drawing.Size(70, 20);
            txtPurchasePercentage.TabIndex = 3;
            //
            // txtPurchasePricePortion
            //
            txtPurchasePricePortion.Location = new System.Drawing.Point(178, 52);
            txtPurchasePricePortion.Name = "txtPurchasePricePortion";
            txtPurchasePricePortion.ReadOnly = true;
            txtPurchasePricePortion.Size = new System.Drawing.Size(130, 20);
            txtPurchasePricePortion.TabIndex = 4;
            txtPurchasePricePortion.TabStop = false;
            //
            // lblMortgageAmountRequired
            //
            lblMortgageAmountRequired.Location = new System.Drawing.Point(6, 74);
            lblMortgageAmountRequired.Name = "lblMortgageAmountRequired";
            lblMortgageAmountRequired.Size = new System.Drawing.Size(166, 26);
            lblMortgageAmountRequired.TabIndex = 2;
            lblMortgageAmountRequired.Text = "Mortgage amount required";
            lblMortgageAmountRequired.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            // txtMortageAmountRequired
            //
            txtMortageAmountRequired.Location = new System.Drawing.Point(178, 78);
            txtMortageAmountRequired.Name = "txtMortageAmountRequired";
            txtMortageAmountRequired.Size = new System.Drawing.Size(130, 20);
            txtMortageAmountRequired.TabIndex = 4;
            //
            // lblTotalLoan
            //
            lblTotalLoan.Location = new System.Drawing.Point(6, 100);
            lblTotalLoan.Name = "lblTotalLoan";
            lblTotalLoan.Size = new System.Drawing.Size(166, 26);
            lblTotalLoan.TabIndex = 2;
            lblTotalLoan.Text = "Total loan";
            lblTotalLoan.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            // txtTotalLoan
            //
            txtTotalLoan.Location = new System.Drawing.Point(178, 104);
            txtTotalLoan.Name = "txtTotalLoan";
            txtTotalLoan.ReadOnly = true;
            txtTotalLoan.Size = new System.Drawing.Size(130, 20);
            txtTotalLoan.TabIndex = 4;
            txtTotalLoan.TabStop = false;
            //
            // lblPercentage
            //
            this.lblPercentage.Location = new System.Drawing.Point(264, 20);
            this.lblPercentage.Name = "lblPercentage";
            this.lblPercentage.Size = new System.Drawing.Size(44, 26);
            this.lblPercentage.TabIndex = 5;
            this.lblPercentage.Text = "%";
            this.lblPercentage.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            // SharedOwnership
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.lblPercentage);
            this.Controls.Add(txtTotalLoan);
            this.Controls.Add(txtMortageAmountRequired);
            this.Controls.Add(lblTotalLoan);
            this.Controls.Add(txtPurchasePricePortion);
            this.Controls.Add(lblMortgageAmountRequired);
            this.Controls.Add(txtPurchasePercentage);
            this.Controls.Add(lblPurchasePricePortion);
            this.Controls.Add(lblPurchasePercentage);
            this.Controls.Add(lblHeader);
            this.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.MaximumSize = new System.Drawing.Size(345, 170);
            this.Name = "SharedOwnership";
            this.Size = new System.Drawing.Size(345, 130);
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label lblHeader;
        private System.Windows.Forms.Label lblPurchasePercentage;
        private System.Windows.Forms.Label lblPurchasePricePortion;
        private System.Windows.Forms.TextBox txtPurchasePercentage;
        private System.Windows.Forms.TextBox txtPurchasePricePortion;
        private System.Windows.Forms.Label lblMortgageAmountRequired;
        private System.Windows.Forms.TextBox txtMortageAmountRequired;
        private System.Windows.Forms.Label lblTotalLoan;
        private System.Windows.Forms.TextBox txtTotalLoan;
        private System.Windows.Forms.Label lblPercentage;
    }
}
