namespace DorraBex.Forms.Controls.Mortgage
{
    partial class StagedPayments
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
            this.tbAmount1 = new System.Windows.Forms.TextBox();
            this.tbAmount2 = new System.Windows.Forms.TextBox();
            this.tbAmount3 = new System.Windows.Forms.TextBox();
            this.tbAmount4 = new System.Windows.Forms.TextBox();
            this.tbAmount5 = new System.Windows.Forms.TextBox();
            this.tbAmount6 = new System.Windows.Forms.TextBox();
            this.tbAmount7 = new System.Windows.Forms.TextBox();
            this.tbAmount8 = new System.Windows.Forms.TextBox();
            this.tbAmount9 = new System.Windows.Forms.TextBox();
            this.lblPound1 = new System.Windows.Forms.Label();
            this.lblStage1 = new System.Windows.Forms.Label();
            this.lblStage2 = new System.Windows.Forms.Label();
            this.lblPound2 = new System.Windows.Forms.Label();
            this.lblPound3 = new System.Windows.Forms.Label();
            this.lblPound4 = new System.Windows.Forms.Label();
            this.lblPound5 = new System.Windows.Forms.Label();
            this.lblPound6 = new System.Windows.Forms.Label();
            this.lblPound7 = new System.Windows.Forms.Label();
            this.lblPound8 = new System.Windows.Forms.Label();
            this.lblPound9 = new System.Windows.Forms.Label();
            this.lblStage3 = new System.Windows.Forms.Label();
            this.lblStage4 = new System.Windows.Forms.Label();
            this.lblStage5 = new System.Windows.Forms.Label();
            this.lblStage6 = new System.Windows.Forms.Label();
            this.lblStage7 = new System.Windows.Forms.Label();
            this.lblStage8 = new System.Windows.Forms.Label();
            this.lblStage9 = new System.Windows.Forms.Label();
            this.lblSecuredLoan = new System.Windows.Forms.Label();
            this.lblAmountEntered = new System.Windows.Forms.Label();
            this.lblSecuredLoanValue = new System.Windows.Forms.Label();
            this.lblAmountEnteredValue = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // tbAmount1
            // 
            this.tbAmount1.Location = new System.Drawing.Point(85, 0);
            this.tbAmount1.Name = "tbAmount1";
            this.tbAmount1.Size = new System.Drawing.Size(145, 20);
            this.tbAmount1.TabIndex = 0;
            // 
            // tbAmount2
            // 
            this.tbAmount2.Location = new System.Drawing.Point(85, 25);
            this.tbAmount2.Name = "tbAmount2";
            this.tbAmount2.Size = new System.Drawing.Size(145, 20);
            this.tbAmount2.TabIndex = 1;
            // 
            // tbAmount3
            // 
            this.tbAmount3.Location = new System.Drawing.Point(85, 50);
            this.tbAmount3.Name = "tbAmount3";
            this.tbAmount3.Size = new System.Drawing.Size(145, 20);
            this.tbAmount3.TabIndex = 2;
            // 
            // tbAmount4
            // 
            this.tbAmount4.Location = new System.Drawing.Point(85, 75);
            this.tbAmount4.Name = "tbAmount4";
            this.tbAmount4.Size = new System.Drawing.Size(145, 20);
            this.tbAmount4.TabIndex = 3;
            // 
            // tbAmount5
            // 
            this.tbAmount5.Location = new System.Drawing.Point(85, 100);
            this.tbAmount5.Name = "tbAmount5";
            this.tbAmount5.Size = new System.Drawing.Size(145, 20);
            this.tbAmount5.TabIndex = 4;
            // 
            // tbAmount6
            // 
            this.tbAmount6.Location = new System.Drawing.Point(85, 125);
            this.tbAmount6.Name = "tbAmount6";
            this.tbAmount6.Size = new System.Drawing.Size(145, 20);
            this.tbAmount6.TabIndex = 5;
            // 
            // tbAmount7
            // 
            this.tbAmount7.Location = new System.Drawing.Point(85, 150);
            this.tbAmount7.Name = "tbAmount7";
            this.tbAmount7.Size = new System.Drawing.Size(145, 20);
            this.tbAmount7.TabIndex = 6;
            // 
            // tbAmount8
            // 
            this.tbAmount8.Location = new System.Drawing.Point(85, 175);
            this.tbAmount8.Name = "tbAmount8";
            this.tbAmount8.Size = new System.Drawing.Size(145, 20);
            this.tbAmount8.TabIndex = 7;
            // 
            // tbAmount9
            // 
            this.tbAmount9.Location = new System.Drawing.Point(85, 200);
            this.tbAmount9.Name = "tbAmount9";
            this.tbAmount9.Size = new System.Drawing.Size(145, 20);
            this.tbAmount9.TabIndex = 8;
            // 
            // lblPound1
            // 
            this.lblPound1.AutoSize = true;
            this.lblPound1.Location = new System.Drawing.Point(71, 3);
            this.lblPound1.Name = "lblPound1";
            this.lblPound1.Size = new System.Drawing.Size(13, 13);
            this.lblPound1.TabIndex = 9;
            this.lblPound1.Text = "£";
            // 
            // lblStage1
            // 
            this.lblStage1.AutoSize = true;
            this.lblStage1.Location = new System.Drawing.Point(0, 3);
            this.lblStage1.Name = "lblStage1";
            this.lblStage1.Size = new System.Drawing.Size(44, 13);
            this.lblStage1.TabIndex = 10;
            this.lblStage1.Text = "Stage 1";
            // 
            // lblStage2
            // 
            this.lblStage2.AutoSize = true;
            this.lblStage2.Location = new System.Drawing.Point(0, 28);
            this.lblStage2.Name = "lblStage2";
            this.lblStage2.Size = new System.Drawing.Size(44, 13);
            this.lblStage2.TabIndex = 11;
            this.lblStage2.Text = "Stage 2";
            // 
            // lblPound2
            // 
            this.lblPound2.AutoSize = true;
            this.lblPound2.Location = new System.Drawing.Point(71, 28);
            this.lblPound2.Name = "lblPound2";
            this.lblPound2.Size = new System.Drawing.Size(13, 13);
            this.lblPound2.TabIndex = 12;
            this.lblPound2.Text = "£";
            // 
            // lblPound3
            // 
            this.lblPound3.AutoSize = true;
            this.lblPound3.Location = new System.Drawing.Point(71, 53);
            this.lblPound3.Name = "lblPound3";
            this.lblPound3.Size = new System.Drawing.Size(13, 13);
            this.lblPound3.TabIndex = 13;
            this.lblPound3.Text = "£";
            // 
            // lblPound4
            // 
            this.lblPound4.AutoSize = true;
            this.lblPound4.Location = new System.Drawing.Point(71, 78);
            this.lblPound4.Name = "lblPound4";
            this.lblPound4.Size = new System.Drawing.Size(13, 13);
            this.lblPound4.TabIndex = 14;
            this.lblPound4.Text = "£";
            // 
            // lblPound5
            // 
            this.lblPound5.AutoSize = true;
            this.lblPound5.Location = new System.Drawing.Point(71, 103);
            this.lblPound5.Name = "lblPound5";
            this.lblPound5.Size = new System.Drawing.Size(13, 13);
            this.lblPound5.TabIndex = 15;
            this.lblPound5.Text = "£";
            // 
            // lblPound6
            // 
            this.lblPound6.AutoSize = true;
            this.lblPound6.Location = new System.Drawing.Point(71, 128);
            this.lblPound6.Name = "lblPound6";
            this.lblPound6.Size = new System.Drawing.Size(13, 13);
            this.lblPound6.TabIndex = 16;
            this.lblPound6.Text = "£";
            // 
            // lblPound7
            // 
            this.lblPound7.AutoSize = true;
            this.lblPound7.Location = new System.Drawing.Point(71, 153);
            this.lblPound7.Name = "lblPound7";
            this.lblPound7.Size = new System.Drawing.Size(13, 13);
            this.lblPound7.TabIndex = 17;
            this.lblPound7.Text = "£";
            // 
            // lblPound8
            // 
            this.lblPound8.AutoSize = true;
            this.lblPound8.Location = new System.Drawing.Point(71, 178);
            this.lblPound8.Name = "lblPound8";
            this.lblPound8.Size = new System.Drawing.Size(13, 13);
            this.lblPound8.TabIndex = 18;
            this.lblPound8.Text = "£";
            // 
            // lblPound9
            // 
            this.lblPound9.AutoSize = true;
            this.lblPound9.Location = new System.Drawing.Point(71, 203);
            this.lblPound9.Name = "lblPound9";
            this.lblPound9.Size = new System.Drawing.Size(13, 13);
            this.lblPound9.TabIndex = 19;
            this.lblPound9.Text = "£";
            // 
            // lblStage3
            // 
            this.lblStage3.AutoSize = true;
            this.lblStage3.Location = new System.Drawing.Point(0, 53);
            this.lblStage3.Name = "lblStage3";
            this.lblStage3.Size = new System.Drawing.Size(44, 13);
            this.lblStage3.TabIndex = 20;
            this.lblStage3.Text = "Stage 3";
            // 
            // lblStage4
            // 
            this.lblStage4.AutoSize = true;
            this.lblStage4.Location = new System.Drawing.Point(0, 78);
            this.lblStage4.Name = "lblStage4";
            this.lblStage4.Size = new System.Drawing.Size(44, 13);
            this.lblStage4.TabIndex = 21;
            this.lblStage4.Text = "Stage 4";
            // 
            // lblStage5
            // 
            this.lblStage5.AutoSize = true;
            this.lblStage5.Location = new System.Drawing.Point(0, 103);
            this.lblStage5.Name = "lblStage5";
            this.lblStage5.Size = new System.Drawing.Size(44, 13);
            this.lblStage5.TabIndex = 22;
            this.lblStage5.Text = "Stage 5";
            // 
            // lblStage6
            // 
            this.lblStage6.AutoSize = true;
            this.lblStage6.Location = new System.Drawing.Point(0, 128);
            this.lblStage6.Name = "lblStage6";
            this.lblStage6.Size = new System.Drawing.Size(44, 13);
            this.lblStage6.TabIndex = 23;
            this.lblStage6.Text = "Stage 6";
            // 
            // lblStage7
            // 
            this.lblStage7.AutoSize = true;
            this.lblStage7.Location = new System.Drawing.Point(0, 153);
            this.lblStage7.Name = "lblStage7";
            this.lblStage7.Size = new System.Drawing.Size(44, 13);
            this.lblStage7.TabIndex = 24;
            this.lblStage7.Text = "Stage 7";
            // 
            // lblStage8
            // 
            this.lblStage8.AutoSize = true;
            this.lblStage8.Location = new System.Drawing.Point(0, 178);
            this.lblStage8.Name = "lblStage8";
            this.lblStage8.Size = new System.Drawing.Size(44, 13);
            this.lblStage8.TabIndex = 25;
            this.lblStage8.Text = "Stage 8";
            // 
            // lblStage9
            // 
            this.lblStage9.AutoSize = true;
            this.lblStage9.Location = new System.Drawing.Point(0, 203);
            this.lblStage9.Name = "lblStage9";
            this.lblStage9.Size = new System.Drawing.Size(44, 13);
            this.lblStage9.TabIndex = 26;
            this.lblStage9.Text = "Stage 9";
            // 
            // lblSecuredLoan
            // 
            this.lblSecuredLoan.AutoSize = true;
            this.lblSecuredLoan.Location = new System.Drawing.Point(505, 3);
            this.lblSecuredLoan.Name = "lblSecuredLoan";
            this.lblSecuredLoan.Size = new System.Drawing.Size(70, 13);
            this.lblSecuredLoan.TabIndex = 27;
            this.lblSecuredLoan.Text = "Secured loan";
            // 
            // lblAmountEntered
            // 
            this.lblAmountEntered.AutoSize = true;
            this.lblAmountEntered.Location = new System.Drawing.Point(505, 28);
            this.lblAmountEntered.Name = "lblAmountEntered";
            this.lblAmountEntered.Size = new System.Drawing.Size(82, 13);
            this.lblAmountEntered.TabIndex = 28;
            this.lblAmountEntered.Text = "Amount entered";
            // 
            // lblSecuredLoanValue
            // 
            this.lblSecuredLoanValue.Location = new System.Drawing.Point(595, 3);
            this.lblSecuredLoanValue.Name = "lblSecuredLoanValue";
            this.lblSecuredLoanValue.Size = new System.Drawing.Size(49, 13);
            this.lblSecuredLoanValue.TabIndex = 29;
            this.lblSecuredLoanValue.Text = "9999999";
            // 
            // lblAmountEnteredValue
            // 
            this.lblAmountEnteredValue.Location = new System.Drawing.Point(595, 28);
            this.lblAmountEnteredValue.Name = "lblAmountEnteredValue";
            this.lblAmountEnteredValue.Size = new System.Drawing.Size(49, 13);
            this.lblAmountEnteredValue.TabIndex = 30;
            this.lblAmountEnteredValue.Text = "9999999";
            // 
            // StagedPayments
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lblAmountEnteredValue);
            this.Controls.Add(this.lblSecuredLoanValue);
            this.Controls.Add(this.lblAmountEntered);
            this.Controls.Add(this.lblSecuredLoan);
            this.Controls.Add(this.lblStage9);
            this.Controls.Add(this.lblStage8);
            this.Controls.Add(this.lblStage7);
            this.Controls.Add(this.lblStage6);
            this.Controls.Add(this.lblStage5);
            this.Controls.Add(this.lblStage4);
            this.Controls.Add(this.lblStage3);
            this.Controls.Add(this.lblPound9);
            this.Controls.Add(this.lblPound8);
            this.Controls.Add(this.lblPound7);
            this.Controls.Add(this.lblPound6);
            this.Controls.Add(this.lblPound5);
            this.Controls.Add(this.lblPound4);
            this.Controls.Add(this.lblPound3);
            this.Controls.Add(this.lblPound2);
            this.Controls.Add(this.lblStage2);
            this.Controls.Add(this.lblStage1);
            this.Controls.Add(this.lblPound1);
            this.Controls.Add(this.tbAmount9);
            this.Controls.Add(this.tbAmount8);
            this.Controls.Add(this.tbAmount7);
            this.Controls.Add(this.tbAmount6);
            this.Controls.Add(this.tbAmount5);
            this.Controls.Add(this.tbAmount4);
            this.Controls.Add(this.tbAmount3);
            this.Controls.Add(this.tbAmount2);
            this.Controls.Add(this.tbAmount1);
            this.Name = "StagedPayments";
            this.Size = new System.Drawing.Size(660, 222);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TextBox tbAmount1;
        private System.Windows.Forms.TextBox tbAmount2;
        private System.Windows.Forms.TextBox tbAmount3;
        private System.Windows.Forms.TextBox tbAmount4;
        private System.Windows.Forms.TextBox tbAmount5;
        private System.Windows.Forms.TextBox tbAmount6;
        private System.Windows.Forms.TextBox tbAmount7;
        private System.Windows.Forms.TextBox tbAmount8;
        private System.Windows.Forms.TextBox tbAmount9;
        private System.Windows.Forms.Label lblPound1;
        private System.Windows.Forms.Label lblStage1;
        private System.Windows.Forms.Label lblStage2;
        private System.Windows.Forms.Label lblPound2;
        private System.Windows.Forms.Label lblPound3;
        private System.Windows.Forms.Label lblPound4;
        private System.Windows.Forms.Label lblPound5;
        private System.Windows.Forms.Label lblPound6;
        private System.Windows.Forms.Label lblPound7;
        private System.Windows.Forms.Label lblPound8;
        private System.Windows.Forms.Label lblPound9;
        private System.Windows.Forms.Label lblStage3;
        private System.Windows.Forms.Label lblStage4;
        private System.Windows.Forms.Label lblStage5;
        private System.Windows.Forms.Label lblStage6;
        private System.Windows.Forms.Label lblStage7;
        private System.Windows.Forms.Label lblStage8;
        private System.Windows.Forms.Label lblStage9;
        private System.Windows.Forms.Label lblSecuredLoan;
        private System.Windows.Forms.Label lblAmountEntered;
        private System.Windows.Forms.Label lblSecuredLoanValue;
        private System.Windows.Forms.Label lblAmountEnteredValue;
    }
}
