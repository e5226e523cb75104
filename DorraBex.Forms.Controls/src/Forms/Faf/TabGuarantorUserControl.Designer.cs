namespace DorraBex.Forms.Controls.Forms.Faf
{
    partial class TabGuarantorUserControl
    {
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
            this.ckGuarantorForm = new System.Windows.Forms.CheckBox();
            this.label130 = new System.Windows.Forms.Label();
            this.label131 = new System.Windows.Forms.Label();
            this.btnGuarantorForm = new DorraBex.Offline.Forms.Shared.BriterioButton();
            this.label129 = new System.Windows.Forms.Label();
            this.tbReadGuarantorForm = new System.Windows.Forms.TextBox();

            this.SuspendLayout();

            this.lblHeading.Text = "";
            this.lblSubHeading.Text = "";

            // 
            // ckGuarantorForm
            // 
            this.ckGuarantorForm.Location = new System.Drawing.Point(370, 121);
            this.ckGuarantorForm.Name = "ckGuarantorForm";
            this.ckGuarantorForm.Size = new System.Drawing.Size(19, 24);
            this.ckGuarantorForm.TabIndex = 1025;
            // 
            // tbReadGuarantorForm
            // 
            this.tbReadGuarantorForm.Location = new System.Drawing.Point(25, 82);
            this.tbReadGuarantorForm.Name = "tbReadGuarantorForm";
            this.tbReadGuarantorForm.Size = new System.Drawing.Size(173, 20);
            this.tbReadGuarantorForm.TabIndex = 1026;
            this.tbReadGuarantorForm.TabStop = false;
            this.tbReadGuarantorForm.Text = "tbReadGuarantorForm";
            // 
            // label130
            // 
            this.label130.Location = new System.Drawing.Point(22, 125);
            this.label130.Name = "label130";
            this.label130.Size = new System.Drawing.Size(361, 20);
            this.label130.TabIndex = 1024;
            this.label130.Text = "Please tick to confirm this document will be provided to the Guarantor";
            // 
            // label131
            // 
            this.label131.Location = new System.Drawing.Point(22, 51);
            this.label131.Name = "label131";
            this.label131.Size = new System.Drawing.Size(706, 28);
            this.label131.TabIndex = 1023;
            this.label131.Text = "Please view and print the Guarantor Information Form. This document must be provi" +
    "ded to the Guarantor(s) applicable to this mortgage application.";
            // 
            // btnGuarantorForm
            // 
            this.btnGuarantorForm.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(96)))), ((int)(((byte)(36)))), ((int)(((byte)(108)))));
            this.btnGuarantorForm.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnGuarantorForm.ForeColor = System.Drawing.Color.White;
            this.btnGuarantorForm.Location = new System.Drawing.Point(25, 82);
            this.btnGuarantorForm.Name = "btnGuarantorForm";
            this.btnGuarantorForm.Size = new System.Drawing.Size(173, 20);
            this.btnGuarantorForm.TabIndex = 565;
            this.btnGuarantorForm.Text = "Guarantor Information Form";
            this.btnGuarantorForm.UseVisualStyleBackColor = false;
            // 
            // label129
            // 
            this.label129.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label129.Location = new System.Drawing.Point(22, 14);
            this.label129.Name = "label129";
            this.label129.Size = new System.Drawing.Size(230, 16);
            this.label129.TabIndex = 1020;
            this.label129.Text = "GUARANTOR INFORMATION FORM";

            // 
            // TabGuarantorUserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.label129);
            this.Controls.Add(this.btnGuarantorForm);
            this.Controls.Add(this.label131);
            this.Controls.Add(this.ckGuarantorForm);
            this.Controls.Add(this.label130);
            this.Controls.Add(this.tbReadGuarantorForm);
            this.Name = "TabGuarantorUserControl";
            this.Size = new System.Drawing.Size(775, 300);
            this.SubTitle = "";
            this.Title = "";
            this.Controls.SetChildIndex(this.tbReadGuarantorForm, 0);
            this.Controls.SetChildIndex(this.label130, 0);
            this.Controls.SetChildIndex(this.lblHeading, 0);
            this.Controls.SetChildIndex(this.lblSubHeading, 0);
            this.Controls.SetChildIndex(this.ckGuarantorForm, 0);
            this.Controls.SetChildIndex(this.label131, 0);
            this.Controls.SetChildIndex(this.btnGuarantorForm, 0);
            this.Controls.SetChildIndex(this.label129, 0);

            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        public System.Windows.Forms.CheckBox ckGuarantorForm;
        public System.Windows.Forms.Label label130;
        public System.Windows.Forms.Label label131;
        public DorraBex.Offline.Forms.Shared.BriterioButton btnGuarantorForm;
        public System.Windows.Forms.Label label129;
        public System.Windows.Forms.TextBox tbReadGuarantorForm;
    }
}
