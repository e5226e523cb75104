namespace DorraBex.Forms.Controls
{
	partial class BuildersDeposit
	{
		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.lblBuildersDeposit = new System.Windows.Forms.Label();
            this.yesNoBuildersDeposit = new DorraBex.Offline.Forms.Shared.YesNo();
            this.txtBuildersDepositAmount = new System.Windows.Forms.TextBox();
            this.lblBuildersScheme = new System.Windows.Forms.Label();
            this.lblBuildersDepositAmount = new System.Windows.Forms.Label();
            this.cmbBuildersScheme = new System.Windows.Forms.ComboBox();
            this.lblBuildersSchemeNote = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lblBuildersDeposit
            // 
            this.lblBuildersDeposit.Location = new System.Drawing.Point(8, 48);
            this.lblBuildersDeposit.Name = "lblBuildersDeposit";
            this.lblBuildersDeposit.Size = new System.Drawing.Size(176, 40);
            this.lblBuildersDeposit.TabIndex = 1010;
            this.lblBuildersDeposit.Text = "Will your customer receive any builders deposits as a part of the purchase?";
            // 
            // yesNoBuildersDeposit
            // 
            this.yesNoBuildersDeposit.BackColor = System.Drawing.SystemColors.Window;
            this.yesNoBuildersDeposit.ControlText = "";
            this.yesNoBuildersDeposit.Location = new System.Drawing.Point(288, 56);
            this.yesNoBuildersDeposit.Name = "yesNoBuildersDeposit";
            this.yesNoBuildersDeposit.NoChecked = false;
            this.yesNoBuildersDeposit.Size = new System.Drawing.Size(86, 24);
            this.yesNoBuildersDeposit.TabIndex = 1018;
            this.yesNoBuildersDeposit.YesChecked = false;
            // 
            // txtBuildersDepositAmount
            // 
            this.txtBuildersDepositAmount.Location = new System.Drawing.Point(184, 96);
            this.txtBuildersDepositAmount.MaxLength = 30;
            this.txtBuildersDepositAmount.Name = "txtBuildersDepositAmount";
            this.txtBuildersDepositAmount.Size = new System.Drawing.Size(200, 20);
            this.txtBuildersDepositAmount.TabIndex = 1039;
            // 
            // lblBuildersScheme
            // 
            this.lblBuildersScheme.Location = new System.Drawing.Point(8, 120);
            this.lblBuildersScheme.Name = "lblBuildersScheme";
            this.lblBuildersScheme.Size = new System.Drawing.Size(168, 16);
            this.lblBuildersScheme.TabIndex = 1041;
            this.lblBuildersScheme.Text = "Builders Scheme";
            // 
            // lblBuildersDepositAmount
            // 
            this.lblBuildersDepositAmount.Location = new System.Drawing.Point(8, 96);
            this.lblBuildersDepositAmount.Name = "lblBuildersDepositAmount";
            this.lblBuildersDepositAmount.Size = new System.Drawing.Size(160, 16);
            this.lblBuildersDepositAmount.TabIndex = 1040;
            this.lblBuildersDepositAmount.Text = "Amount of Builders Deposit";
            // 
            // cmbBuildersScheme
            // 
            this.cmbBuildersScheme.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbBuildersScheme.Location = new System.Drawing.Point(8, 136);
            this.cmbBuildersScheme.Name = "cmbBuildersScheme";
            this.cmbBuildersScheme.Size = new System.Drawing.Size(376, 21);
            this.cmbBuildersScheme.TabIndex = 1038;
            // 
            // lblBuildersSchemeNote
            // 
            this.lblBuildersSchemeNote.Location = new System.Drawing.Point(184, 168);
            this.lblBuildersSchemeNote.Name = "lblBuildersSchemeNote";
            this.lblBuildersSchemeNote.Size = new System.Drawing.Size(216, 56);
            this.lblBuildersSchemeNote.TabIndex = 1040;
            this.lblBuildersSchemeNote.Text = "Only those builders selected from the above list will be accepted, otherwise you " +
                "will not be eligible for a builder\'s deposit.";
            // 
            // BuildersDeposit
            // 
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.txtBuildersDepositAmount);
            this.Controls.Add(this.lblBuildersScheme);
            this.Controls.Add(this.lblBuildersDepositAmount);
            this.Controls.Add(this.cmbBuildersScheme);
            this.Controls.Add(this.lblBuildersDeposit);
            this.Controls.Add(this.yesNoBuildersDeposit);
            this.Controls.Add(this.lblBuildersSchemeNote);
            this.Name = "BuildersDeposit";
            this.Size = new System.Drawing.Size(760, 280);
            this.SubTitle = "";
            this.Title = "MORTGAGE REQUIRED - BUILDERS DEPOSIT";
            this.Controls.SetChildIndex(this.lblBuildersSchemeNote, 0);
            this.Controls.SetChildIndex(this.yesNoBuildersDeposit, 0);
            this.Controls.SetChildIndex(this.lblBuildersDeposit, 0);
            this.Controls.SetChildIndex(this.cmbBuildersScheme, 0);
            this.Controls.SetChildIndex(this.lblBuildersDepositAmount, 0);
            this.Controls.SetChildIndex(this.lblBuildersScheme, 0);
            this.Controls.SetChildIndex(this.txtBuildersDepositAmount, 0);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

		#endregion

        private System.Windows.Forms.Label lblBuildersDeposit;
		private DorraBex.Offline.Forms.Shared.YesNo yesNoBuildersDeposit;

		private System.Windows.Forms.TextBox txtBuildersDepositAmount;
		private System.Windows.Forms.Label lblBuildersScheme;
		private System.Windows.Forms.Label lblBuildersDepositAmount;
		private System.Windows.Forms.Label lblBuildersSchemeNote;
		private System.Windows.Forms.ComboBox cmbBuildersScheme;
    }
}
