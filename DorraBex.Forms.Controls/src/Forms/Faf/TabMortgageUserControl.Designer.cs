namespace DorraBex.Forms.Controls.Forms.Faf
{
    partial class TabMortgageUserControl
    {
        public System.Windows.Forms.Label lblHeadingMortgage;
        public DorraBex.Forms.Controls.Mortgage.MortgageRequired mortgageRequired;
        public DorraBex.Forms.Controls.Mortgage.MortgageAdditional mortgageAdditional;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Required method for Designer support - do not modify the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.mortgageAdditional = new DorraBex.Forms.Controls.Mortgage.MortgageAdditional();
            this.mortgageRequired = new DorraBex.Forms.Controls.Mortgage.MortgageRequired();
            this.lblHeadingMortgage = new System.Windows.Forms.Label();
            //
            // mortgageAdditional
            //
            this.mortgageAdditional.Location = new System.Drawing.Point(419, 34);
            this.mortgageAdditional.Name = "mortgageAdditional";
            this.mortgageAdditional.Size = new System.Drawing.Size(345, 643);
            this.mortgageAdditional.TabIndex = 1027;
            //
            // mortgageRequired
            //
            this.mortgageRequired.Location = new System.Drawing.Point(23, 35);
            this.mortgageRequired.Name = "mortgageRequired";
            this.mortgageRequired.Size = new System.Drawing.Size(390, 471);
            this.mortgageRequired.TabIndex = 1026;
            //
            // lblHeadingMortgage
            // 
            this.lblHeadingMortgage.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblHeadingMortgage.Location = new System.Drawing.Point(22, 14);
            this.lblHeadingMortgage.Name = "lblHeadingMortgage";
            this.lblHeadingMortgage.Size = new System.Drawing.Size(146, 16);
            this.lblHeadingMortgage.TabIndex = 607;
            this.lblHeadingMortgage.Text = "MORTGAGE REQUIRED";
            //
            // TabMortgageUserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.mortgageAdditional);
            this.Controls.Add(this.mortgageRequired);
            this.Controls.Add(this.lblHeadingMortgage);
            this.Name = "TabMortgageUserControl";
            this.Size = new System.Drawing.Size(775, 300);
            this.SubTitle = "";
            this.Title = "";
            this.Controls.SetChildIndex(this.mortgageAdditional, 0);
            this.Controls.SetChildIndex(this.mortgageRequired, 0);
            this.Controls.SetChildIndex(this.lblHeadingMortgage, 0);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
