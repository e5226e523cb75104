namespace DorraBex.Forms.Controls.Financial
{
    partial class SingleExpenditure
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
            this.lblDescription = new System.Windows.Forms.Label();
            this.lblPoundSign = new System.Windows.Forms.Label();
            this.txtAmount = new System.Windows.Forms.TextBox();
            this.txtSupportingInformation = new System.Windows.Forms.TextBox();
            this.chkDeductFromSalary = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // lblDescription
            // 
            this.lblDescription.Location = new System.Drawing.Point(0, -1);
            this.lblDescription.Name = "lblDescription";
            this.lblDescription.Size = new System.Drawing.Size(151, 26);
            this.lblDescription.TabIndex = 0;
            this.lblDescription.Text = "Expenditure Type Label and that is particularly long";
            this.lblDescription.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblDescription.UseMnemonic = false;
            // 
            // lblPoundSign
            // 
            this.lblPoundSign.AutoSize = true;
            this.lblPoundSign.Location = new System.Drawing.Point(157, 6);
            this.lblPoundSign.Name = "lblPoundSign";
            this.lblPoundSign.Size = new System.Drawing.Size(13, 13);
            this.lblPoundSign.TabIndex = 1;
            this.lblPoundSign.Text = "£";
            this.lblPoundSign.UseMnemonic = false;
            // 
            // txtAmount
            // 
            this.txtAmount.Location = new System.Drawing.Point(176, 3);
            this.txtAmount.Name = "txtAmount";
            this.txtAmount.Size = new System.Drawing.Size(78, 20);
            this.txtAmount.TabIndex = 2;
            // 
            // txtSupportingInformation
            // 
            this.txtSupportingInformation.Location = new System.Drawing.Point(315, 3);
            this.txtSupportingInformation.Name = "txtSupportingInformation";
            this.txtSupportingInformation.Size = new System.Drawing.Size(213, 20);
            this.txtSupportingInformation.TabIndex = 3;
            // 
            // chkDeductFromSalary
            // 
            this.chkDeductFromSalary.AutoSize = true;
            this.chkDeductFromSalary.Location = new System.Drawing.Point(277, 6);
            this.chkDeductFromSalary.Name = "chkDeductFromSalary";
            this.chkDeductFromSalary.Size = new System.Drawing.Size(15, 14);
            this.chkDeductFromSalary.TabIndex = 4;
            this.chkDeductFromSalary.UseVisualStyleBackColor = true;
            // 
            // SingleExpenditure
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.chkDeductFromSalary);
            this.Controls.Add(this.txtSupportingInformation);
            this.Controls.Add(this.txtAmount);
            this.Controls.Add(this.lblPoundSign);
            this.Controls.Add(this.lblDescription);
            this.Name = "SingleExpenditure";
            this.Size = new System.Drawing.Size(553, 26);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lblDescription;
        private System.Windows.Forms.Label lblPoundSign;
        private System.Windows.Forms.TextBox txtAmount;
        private System.Windows.Forms.TextBox txtSupportingInformation;
        private System.Windows.Forms.CheckBox chkDeductFromSalary;
    }
}
