namespace DorraBex.Forms.Controls.Forms.Dip
{
    public partial class TabAffordabilityUserControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        public System.Windows.Forms.TextBox tbOutstandingResiMortgageBalance;
        public System.Windows.Forms.Label lblOutstandingResiMortgageBalance;
        public System.Windows.Forms.TextBox tbCreditCardBalance;
        public System.Windows.Forms.Label lblCreditCardBalance;
        public System.Windows.Forms.TextBox tbRegularOutgoings;
        public System.Windows.Forms.Label lblRegularOutgoings;
        public System.Windows.Forms.Label lblHeadingAffordability;
        public System.Windows.Forms.Label lblAffordabilityDecimalNote;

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
            this.lblAffordabilityDecimalNote = new System.Windows.Forms.Label();
            this.tbOutstandingResiMortgageBalance = new System.Windows.Forms.TextBox();
            this.lblOutstandingResiMortgageBalance = new System.Windows.Forms.Label();
            this.tbCreditCardBalance = new System.Windows.Forms.TextBox();
            this.lblCreditCardBalance = new System.Windows.Forms.Label();
            this.tbRegularOutgoings = new System.Windows.Forms.TextBox();
            this.lblRegularOutgoings = new System.Windows.Forms.Label();
            this.lblHeadingAffordability = new System.Windows.Forms.Label();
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
            // lblAffordabilityDecimalNote
            // 
            this.lblAffordabilityDecimalNote.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAffordabilityDecimalNote.Location = new System.Drawing.Point(22, 34);
            this.lblAffordabilityDecimalNote.Name = "lblAffordabilityDecimalNote";
            this.lblAffordabilityDecimalNote.Size = new System.Drawing.Size(734, 32);
            this.lblAffordabilityDecimalNote.TabIndex = 1013;
            this.lblAffordabilityDecimalNote.Text = "Please enter the details below, including those which are shared with another App" +
    "licant. The values must be in whole pounds, decimal points will not be recognise" +
    "d.";
            // 
            // tbOutstandingResiMortgageBalance
            // 
            this.tbOutstandingResiMortgageBalance.Location = new System.Drawing.Point(253, 84);
            this.tbOutstandingResiMortgageBalance.MaxLength = 7;
            this.tbOutstandingResiMortgageBalance.Name = "tbOutstandingResiMortgageBalance";
            this.tbOutstandingResiMortgageBalance.Size = new System.Drawing.Size(188, 20);
            this.tbOutstandingResiMortgageBalance.TabIndex = 1;
            // 
            // lblOutstandingResiMortgageBalance
            // 
            this.lblOutstandingResiMortgageBalance.ForeColor = System.Drawing.SystemColors.WindowText;
            this.lblOutstandingResiMortgageBalance.Location = new System.Drawing.Point(32, 87);
            this.lblOutstandingResiMortgageBalance.Name = "lblOutstandingResiMortgageBalance";
            this.lblOutstandingResiMortgageBalance.Size = new System.Drawing.Size(225, 25);
            this.lblOutstandingResiMortgageBalance.TabIndex = 6;
            this.lblOutstandingResiMortgageBalance.Text = "Outstanding Residential Mortgage Balance";
            // 
            // tbCreditCardBalance
            // 
            this.tbCreditCardBalance.Location = new System.Drawing.Point(253, 122);
            this.tbCreditCardBalance.MaxLength = 7;
            this.tbCreditCardBalance.Name = "tbCreditCardBalance";
            this.tbCreditCardBalance.Size = new System.Drawing.Size(188, 20);
            this.tbCreditCardBalance.TabIndex = 2;
            // 
            // lblCreditCardBalance
            // 
            this.lblCreditCardBalance.ForeColor = System.Drawing.SystemColors.WindowText;
            this.lblCreditCardBalance.Location = new System.Drawing.Point(32, 125);
            this.lblCreditCardBalance.Name = "lblCreditCardBalance";
            this.lblCreditCardBalance.Size = new System.Drawing.Size(225, 25);
            this.lblCreditCardBalance.TabIndex = 7;
            this.lblCreditCardBalance.Text = "Credit Card Balance";
            // 
            // tbRegularOutgoings
            // 
            this.tbRegularOutgoings.Location = new System.Drawing.Point(253, 160);
            this.tbRegularOutgoings.MaxLength = 7;
            this.tbRegularOutgoings.Name = "tbRegularOutgoings";
            this.tbRegularOutgoings.Size = new System.Drawing.Size(188, 20);
            this.tbRegularOutgoings.TabIndex = 4;
            // 
            // lblRegularOutgoings
            // 
            this.lblRegularOutgoings.ForeColor = System.Drawing.SystemColors.WindowText;
            this.lblRegularOutgoings.Location = new System.Drawing.Point(32, 163);
            this.lblRegularOutgoings.Name = "lblRegularOutgoings";
            this.lblRegularOutgoings.Size = new System.Drawing.Size(225, 25);
            this.lblRegularOutgoings.TabIndex = 8;
            this.lblRegularOutgoings.Text = "Other Regular Outgoings";
            // 
            // lblHeadingAffordability
            // 
            this.lblHeadingAffordability.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblHeadingAffordability.Location = new System.Drawing.Point(22, 14);
            this.lblHeadingAffordability.Name = "lblHeadingAffordability";
            this.lblHeadingAffordability.Size = new System.Drawing.Size(748, 16);
            this.lblHeadingAffordability.TabIndex = 5;
            this.lblHeadingAffordability.Text = "AFFORDABILITY DETAILS";
            // 
            // TabAffordabilityUserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.lblHeadingAffordability);
            this.Controls.Add(this.tbRegularOutgoings);
            this.Controls.Add(this.tbCreditCardBalance);
            this.Controls.Add(this.tbOutstandingResiMortgageBalance);
            this.Controls.Add(this.lblAffordabilityDecimalNote);
            this.Controls.Add(this.lblRegularOutgoings);
            this.Controls.Add(this.lblCreditCardBalance);
            this.Controls.Add(this.lblOutstandingResiMortgageBalance);
            this.Name = "TabAffordabilityUserControl";
            this.Size = new System.Drawing.Size(775, 300);
            this.Title = "";
            this.SubTitle = "";
            this.Controls.SetChildIndex(this.lblOutstandingResiMortgageBalance, 0);
            this.Controls.SetChildIndex(this.lblCreditCardBalance, 0);
            this.Controls.SetChildIndex(this.lblRegularOutgoings, 0);
            this.Controls.SetChildIndex(this.lblHeading, 0);
            this.Controls.SetChildIndex(this.lblSubHeading, 0);
            this.Controls.SetChildIndex(this.lblAffordabilityDecimalNote, 0);
            this.Controls.SetChildIndex(this.tbOutstandingResiMortgageBalance, 0);
            this.Controls.SetChildIndex(this.tbCreditCardBalance, 0);
            this.Controls.SetChildIndex(this.tbRegularOutgoings, 0);
            this.Controls.SetChildIndex(this.lblHeadingAffordability, 0);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
