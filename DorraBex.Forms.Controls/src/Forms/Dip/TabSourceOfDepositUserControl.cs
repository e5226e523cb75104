/*
 * Lays out a deposit tab for a hosting form. The constructor runs InitializeComponent once, which
 * builds the source and amount inputs, the deposit list control and a right-hand column of secured
 * loan, total and purchase price labels. It adds each control to Controls and then brings each to
 * the front in turn. The host fills and reads the public fields, and nothing here handles events
 * or computes a value.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DorraBex.Forms;
using DorraBex.DataModel;
using DorraBex.Offline.Forms.Shared;

namespace DorraBex.Forms.Controls.Forms.Dip
{
	/// <summary>
	/// Deposit tab of the form. The controls are public so the hosting form can fill and read them
	/// directly. This class holds no values of its own, and the totals and purchase price are shown
	/// only in whatever the host writes into these controls.
	/// </summary>
	public class TabSourceOfDepositUserControl : SubTabNamelessContainer
	{
        /// <summary>
        /// MaxLength 7 limits the typed amount to seven characters, and nothing here checks that
        /// they are digits.
        /// </summary>
        public TextBox tbAmountOfDeposit;
        public Label lblHeadingDeposit;
        public Label lblAmountOfDeposit;
        public ComboBox cmbSourceOfDeposit;
        public Label lblSourceOfDeposit;
        public OneOfXItems oneOfXItemsDeposit;
        /// <summary>
        /// This label only captions the row; lbl_HousePrice shows the price and starts as "0" until
        /// the host writes to it.
        /// </summary>
        public Label lblHousePrice;
        public Label lblSecuredLoan;
        public Label lblTotalDeposit;
        public Label lbl_HousePrice;
        /// <summary>
        /// Read-only, so the total deposit shown here is never typed by the user.
        /// </summary>
        public TextBox tbTotalDeposit;
        public Label lbl_TotalDepositAndLoan;
        public Label lblTotalLoanDeposit;
        public Label label3;

		public TabSourceOfDepositUserControl():base()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Deliberately empty. This tab needs no set-up when it loads.
		/// </summary>
		protected override void OnLoadInitialisation()
		{		
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Managed children are released only on an explicit dispose. Finalizer calls skip
			// them.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.label3 = new System.Windows.Forms.Label();
			this.lbl_TotalDepositAndLoan = new System.Windows.Forms.Label();
			this.tbTotalDeposit = new System.Windows.Forms.TextBox();
			this.lblTotalLoanDeposit = new System.Windows.Forms.Label();
			this.lbl_HousePrice = new System.Windows.Forms.Label();
			this.lblTotalDeposit = new System.Windows.Forms.Label();
			this.lblSecuredLoan = new System.Windows.Forms.Label();
			this.lblHousePrice = new System.Windows.Forms.Label();
			this.oneOfXItemsDeposit = new DorraBex.Offline.Forms.Shared.OneOfXItems();
			this.tbAmountOfDeposit = new System.Windows.Forms.TextBox();
			this.lblHeadingDeposit = new System.Windows.Forms.Label();
			this.lblAmountOfDeposit = new System.Windows.Forms.Label();
			this.cmbSourceOfDeposit = new System.Windows.Forms.ComboBox();
			this.lblSourceOfDeposit = new System.Windows.Forms.Label();
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(536, 114);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(96, 16);
			this.label3.TabIndex = 1001;
			this.label3.Text = "Total";
			this.label3.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// lbl_TotalDepositAndLoan
			// 
			this.lbl_TotalDepositAndLoan.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lbl_TotalDepositAndLoan.Location = new System.Drawing.Point(648, 114);
			this.lbl_TotalDepositAndLoan.Name = "lbl_TotalDepositAndLoan";
			this.lbl_TotalDepositAndLoan.Size = new System.Drawing.Size(96, 16);
			this.lbl_TotalDepositAndLoan.TabIndex = 567;
			this.lbl_TotalDepositAndLoan.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// tbTotalDeposit
			// 
			this.tbTotalDeposit.Location = new System.Drawing.Point(648, 78);
			this.tbTotalDeposit.Name = "tbTotalDeposit";
			this.tbTotalDeposit.ReadOnly = true;
			this.tbTotalDeposit.Size = new System.Drawing.Size(96, 20);
			this.tbTotalDeposit.TabIndex = 565;
			// 
			// lblTotalLoanDeposit
			// 
			this.lblTotalLoanDeposit.Location = new System.Drawing.Point(648, 48);
			this.lblTotalLoanDeposit.Name = "lblTotalLoanDeposit";
			this.lblTotalLoanDeposit.Size = new System.Drawing.Size(96, 16);
			this.lblTotalLoanDeposit.TabIndex = 562;
			// 
			// lbl_HousePrice
			// 
			this.lbl_HousePrice.BackColor = System.Drawing.SystemColors.Window;
			this.lbl_HousePrice.Location = new System.Drawing.Point(648, 184);
			this.lbl_HousePrice.Name = "lbl_HousePrice";
			this.lbl_HousePrice.Size = new System.Drawing.Size(96, 16);
			this.lbl_HousePrice.TabIndex = 561;
			this.lbl_HousePrice.Text = "0";
			// 
			// lblTotalDeposit
			// 
			this.lblTotalDeposit.Location = new System.Drawing.Point(538, 78);
			this.lblTotalDeposit.Name = "lblTotalDeposit";
			this.lblTotalDeposit.Size = new System.Drawing.Size(96, 16);
			this.lblTotalDeposit.TabIndex = 560;
			this.lblTotalDeposit.Text = "Total deposit";
			this.lblTotalDeposit.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// lblSecuredLoan
			// 
			this.lblSecuredLoan.Location = new System.Drawing.Point(538, 48);
			this.lblSecuredLoan.Name = "lblSecuredLoan";
			this.lblSecuredLoan.Size = new System.Drawing.Size(96, 16);
			this.lblSecuredLoan.TabIndex = 559;
			this.lblSecuredLoan.Text = "Secured loan";
			this.lblSecuredLoan.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// lblHousePrice
			// 
			this.lblHousePrice.Location = new System.Drawing.Point(538, 184);
			this.lblHousePrice.Name = "lblHousePrice";
			this.lblHousePrice.Size = new System.Drawing.Size(96, 16);
			this.lblHousePrice.TabIndex = 558;
			this.lblHousePrice.Text = "Purchase price";
			this.lblHousePrice.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// oneOfXItemsDeposit
			// 
			this.oneOfXItemsDeposit.BackColor = System.Drawing.SystemColors.Window;
			this.oneOfXItemsDeposit.innerCeiling = 10;
			this.oneOfXItemsDeposit.Location = new System.Drawing.Point(32, 306);
			this.oneOfXItemsDeposit.Name = "oneOfXItemsDeposit";
			this.oneOfXItemsDeposit.Setup = false;
			this.oneOfXItemsDeposit.Size = new System.Drawing.Size(336, 24);
			this.oneOfXItemsDeposit.SkipRefresh = false;
			this.oneOfXItemsDeposit.TabIndex = 557;
			// 
			// tbAmountOfDeposit
			// 
			this.tbAmountOfDeposit.Location = new System.Drawing.Point(144, 76);
			this.tbAmountOfDeposit.MaxLength = 7;
			this.tbAmountOfDeposit.Name = "tbAmountOfDeposit";
			this.tbAmountOfDeposit.Size = new System.Drawing.Size(232, 20);
			this.tbAmountOfDeposit.TabIndex = 2;
			// 
			// lblHeadingDeposit
			// 
			this.lblHeadingDeposit.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblHeadingDeposit.Location = new System.Drawing.Point(22, 14);
			this.lblHeadingDeposit.Name = "lblHeadingDeposit";
			this.lblHeadingDeposit.Size = new System.Drawing.Size(750, 16);
			this.lblHeadingDeposit.TabIndex = 550;
			this.lblHeadingDeposit.Text = "MORTGAGE REQUIRED - SOURCE OF DEPOSIT";
			// 
			// lblAmountOfDeposit
			// 
			this.lblAmountOfDeposit.Location = new System.Drawing.Point(22, 78);
			this.lblAmountOfDeposit.Name = "lblAmountOfDeposit";
			this.lblAmountOfDeposit.Size = new System.Drawing.Size(98, 16);
			this.lblAmountOfDeposit.TabIndex = 549;
			this.lblAmountOfDeposit.Text = "Amount of Deposit";
			// 
			// cmbSourceOfDeposit
			// 
			this.cmbSourceOfDeposit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbSourceOfDeposit.Location = new System.Drawing.Point(144, 48);
			this.cmbSourceOfDeposit.Name = "cmbSourceOfDeposit";
			this.cmbSourceOfDeposit.Size = new System.Drawing.Size(232, 21);
			this.cmbSourceOfDeposit.TabIndex = 1;
			// 
			// lblSourceOfDeposit
			// 
			this.lblSourceOfDeposit.Location = new System.Drawing.Point(22, 48);
			this.lblSourceOfDeposit.Name = "lblSourceOfDeposit";
			this.lblSourceOfDeposit.Size = new System.Drawing.Size(96, 16);
			this.lblSourceOfDeposit.TabIndex = 548;
			this.lblSourceOfDeposit.Text = "Source of Deposit";
			// 
			// TabSourceOfDepositUserControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.SystemColors.Window;
			this.Controls.Add(this.label3);
			this.Controls.Add(this.lbl_TotalDepositAndLoan);
			this.Controls.Add(this.tbTotalDeposit);
			this.Controls.Add(this.lblTotalLoanDeposit);
			this.Controls.Add(this.lbl_HousePrice);
			this.Controls.Add(this.lblTotalDeposit);
			this.Controls.Add(this.lblSecuredLoan);
			this.Controls.Add(this.lblHousePrice);
			this.Controls.Add(this.oneOfXItemsDeposit);
			this.Controls.Add(this.tbAmountOfDeposit);
			this.Controls.Add(this.lblHeadingDeposit);
			this.Controls.Add(this.lblAmountOfDeposit);
			this.Controls.Add(this.cmbSourceOfDeposit);
			this.Controls.Add(this.lblSourceOfDeposit);
			this.Name = "TabSourceOfDepositUserControl";
			this.Size = new System.Drawing.Size(775, 300);
			this.SubTitle = "";
			this.Title = "";
			this.Controls.SetChildIndex(this.label3, 0);
			this.Controls.SetChildIndex(this.lbl_TotalDepositAndLoan, 0);
			this.Controls.SetChildIndex(this.tbTotalDeposit, 0);
			this.Controls.SetChildIndex(this.lblTotalLoanDeposit, 0);
			this.Controls.SetChildIndex(this.lbl_HousePrice, 0);
			this.Controls.SetChildIndex(this.lblTotalDeposit, 0);
			this.Controls.SetChildIndex(this.lblSecuredLoan, 0);
			this.Controls.SetChildIndex(this.lblHousePrice, 0);
			this.Controls.SetChildIndex(this.oneOfXItemsDeposit, 0);
			this.Controls.SetChildIndex(this.tbAmountOfDeposit, 0);
			this.Controls.SetChildIndex(this.lblHeadingDeposit, 0);
			this.Controls.SetChildIndex(this.lblAmountOfDeposit, 0);
			this.Controls.SetChildIndex(this.cmbSourceOfDeposit, 0);
			this.Controls.SetChildIndex(this.lblSourceOfDeposit, 0);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
