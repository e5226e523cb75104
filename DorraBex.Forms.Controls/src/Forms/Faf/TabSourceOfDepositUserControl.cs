/*
 * Builds a Windows Forms sub tab that shows a source-of-deposit dropdown, an amount box, read-only
 * totals, secured-loan and purchase-price labels, and a OneOfXItems control. The constructor
 * creates and places every child control, and the public fields let other code fill them in.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DorraBex.Offline.Forms.Shared;

namespace DorraBex.Forms.Controls.Forms.Faf
{
    /// <summary>
    ///     Source of deposit sub tab
    /// </summary>
    public class TabSourceOfDepositUserControl : SubTabNamelessContainer
    {

		/// <summary>
		///     Constructor
		/// </summary>
		public TabSourceOfDepositUserControl()
        {
            // Creates every child control, so the public fields are null until this runs.
            InitializeComponent();
        }

		/// <summary>
		/// Adds no work at load time.
		/// </summary>
		protected override void OnLoadInitialisation()
		{
		}

		protected override void Dispose(bool disposing)
		{
			// Managed components are released only on an explicit dispose, not from a finalizer.
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			// Runs in both cases so the base class can release its own resources.
			base.Dispose(disposing);
		}


        /// <summary>
        ///     Init
        /// </summary>
        private void InitializeComponent()
		{
            this.label113 = new System.Windows.Forms.Label();
            this.lbl_TotalDepositAndLoan = new System.Windows.Forms.Label();
            this.tbTotalDeposit = new System.Windows.Forms.TextBox();
            this.lblTotalLoanDeposit = new System.Windows.Forms.Label();
            this.lbl_HousePrice = new System.Windows.Forms.Label();
            this.lblTotalDeposit = new System.Windows.Forms.Label();
            this.lblSecuredLoan = new System.Windows.Forms.Label();
            this.lblHousePrice = new System.Windows.Forms.Label();
            this.lblTotal = new System.Windows.Forms.Label();
            this.tbAmountOfDeposit = new System.Windows.Forms.TextBox();
            this.lblHeadingDeposit = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.cmbSourceOfDeposit = new System.Windows.Forms.ComboBox();
            this.label16 = new System.Windows.Forms.Label();
            this.oneOfXItemsDeposit = new DorraBex.Offline.Forms.Shared.OneOfXItems();
            // 
            // label113
            // 
            this.label113.Location = new System.Drawing.Point(536, 114);
            this.label113.Name = "label113";
            this.label113.Size = new System.Drawing.Size(96, 16);
            this.label113.TabIndex = 1009;
            this.label113.Text = "Total";
            this.label113.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lbl_TotalDepositAndLoan
            // 
            this.lbl_TotalDepositAndLoan.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_TotalDepositAndLoan.Location = new System.Drawing.Point(648, 114);
            this.lbl_TotalDepositAndLoan.Name = "lbl_TotalDepositAndLoan";
            this.lbl_TotalDepositAndLoan.Size = new System.Drawing.Size(96, 16);
            this.lbl_TotalDepositAndLoan.TabIndex = 1008;
            this.lbl_TotalDepositAndLoan.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tbTotalDeposit
            // 
            this.tbTotalDeposit.Location = new System.Drawing.Point(648, 78);
            this.tbTotalDeposit.Name = "tbTotalDeposit";
            this.tbTotalDeposit.ReadOnly = true;
            this.tbTotalDeposit.Size = new System.Drawing.Size(96, 20);
            this.tbTotalDeposit.TabIndex = 1007;
            // 
            // lblTotalLoanDeposit
            // 
            this.lblTotalLoanDeposit.Location = new System.Drawing.Point(648, 48);
            this.lblTotalLoanDeposit.Name = "lblTotalLoanDeposit";
            this.lblTotalLoanDeposit.Size = new System.Drawing.Size(96, 16);
            this.lblTotalLoanDeposit.TabIndex = 1006;
            // 
            // lbl_HousePrice
            // 
            this.lbl_HousePrice.BackColor = System.Drawing.SystemColors.Window;
            this.lbl_HousePrice.Location = new System.Drawing.Point(648, 184);
            this.lbl_HousePrice.Name = "lbl_HousePrice";
            this.lbl_HousePrice.Size = new System.Drawing.Size(96, 16);
            this.lbl_HousePrice.TabIndex = 1005;
            // 
            // lblTotalDeposit
            // 
            this.lblTotalDeposit.Location = new System.Drawing.Point(538, 78);
            this.lblTotalDeposit.Name = "lblTotalDeposit";
            this.lblTotalDeposit.Size = new System.Drawing.Size(96, 16);
            this.lblTotalDeposit.TabIndex = 1004;
            this.lblTotalDeposit.Text = "Total deposit";
            this.lblTotalDeposit.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lblSecuredLoan
            // 
            this.lblSecuredLoan.Location = new System.Drawing.Point(538, 48);
            this.lblSecuredLoan.Name = "lblSecuredLoan";
            this.lblSecuredLoan.Size = new System.Drawing.Size(96, 16);
            this.lblSecuredLoan.TabIndex = 1003;
            this.lblSecuredLoan.Text = "Secured loan";
            this.lblSecuredLoan.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lblHousePrice
            // 
            this.lblHousePrice.Location = new System.Drawing.Point(538, 184);
            this.lblHousePrice.Name = "lblHousePrice";
            this.lblHousePrice.Size = new System.Drawing.Size(96, 16);
            this.lblHousePrice.TabIndex = 1002;
            this.lblHousePrice.Text = "Purchase price";
            this.lblHousePrice.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lblTotal
            // 
            this.lblTotal.Location = new System.Drawing.Point(144, 174);
            this.lblTotal.Name = "lblTotal";
            this.lblTotal.Size = new System.Drawing.Size(232, 14);
            this.lblTotal.TabIndex = 573;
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
            this.lblHeadingDeposit.Size = new System.Drawing.Size(280, 16);
            this.lblHeadingDeposit.TabIndex = 570;
            this.lblHeadingDeposit.Text = "MORTGAGE REQUIRED - SOURCE OF DEPOSIT";
            // 
            // label15
            // 
            this.label15.Location = new System.Drawing.Point(22, 78);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(98, 16);
            this.label15.TabIndex = 569;
            this.label15.Text = "Amount of Deposit";
            // 
            // cmbSourceOfDeposit
            // 
            this.cmbSourceOfDeposit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSourceOfDeposit.Location = new System.Drawing.Point(144, 48);
            this.cmbSourceOfDeposit.Name = "cmbSourceOfDeposit";
            this.cmbSourceOfDeposit.Size = new System.Drawing.Size(232, 21);
            this.cmbSourceOfDeposit.TabIndex = 1;
            // 
            // label16
            // 
            this.label16.Location = new System.Drawing.Point(22, 48);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(96, 16);
            this.label16.TabIndex = 568;
            this.label16.Text = "Source of Deposit";
            // 
            // oneOfXItemsDeposit
            // 
            this.oneOfXItemsDeposit.BackColor = System.Drawing.SystemColors.Window;
            this.oneOfXItemsDeposit.innerCeiling = 10;
            this.oneOfXItemsDeposit.Location = new System.Drawing.Point(34, 306);
            this.oneOfXItemsDeposit.Name = "oneOfXItemsDeposit";
            this.oneOfXItemsDeposit.Setup = false;
            this.oneOfXItemsDeposit.Size = new System.Drawing.Size(336, 24);
            this.oneOfXItemsDeposit.SkipRefresh = false;
            this.oneOfXItemsDeposit.TabIndex = 564;
            this.Controls.Add(this.label113);
            this.Controls.Add(this.lbl_TotalDepositAndLoan);
            this.Controls.Add(this.tbTotalDeposit);
            this.Controls.Add(this.lblTotalLoanDeposit);
            this.Controls.Add(this.lbl_HousePrice);
            this.Controls.Add(this.lblTotalDeposit);
            this.Controls.Add(this.lblSecuredLoan);
            this.Controls.Add(this.lblHousePrice);
            this.Controls.Add(this.lblTotal);
            this.Controls.Add(this.tbAmountOfDeposit);
            this.Controls.Add(this.lblHeadingDeposit);
            this.Controls.Add(this.label15);
            this.Controls.Add(this.cmbSourceOfDeposit);
            this.Controls.Add(this.label16);
            this.Controls.Add(this.oneOfXItemsDeposit);
            this.BackColor = System.Drawing.SystemColors.Window;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "TabSourceOfDepositUserControl";
            this.Size = new System.Drawing.Size(775, 300);
            this.Title = "";
            this.SubTitle = "";
            this.Controls.SetChildIndex(this.label113, 0);
            this.Controls.SetChildIndex(this.lbl_TotalDepositAndLoan, 0);
            this.Controls.SetChildIndex(this.tbTotalDeposit, 0);
            this.Controls.SetChildIndex(this.lblTotalLoanDeposit, 0);
            this.Controls.SetChildIndex(this.lbl_HousePrice, 0);
            this.Controls.SetChildIndex(this.lblTotalDeposit, 0);
            this.Controls.SetChildIndex(this.lblSecuredLoan, 0);
            this.Controls.SetChildIndex(this.lblHousePrice, 0);
            this.Controls.SetChildIndex(this.lblTotal, 0);
            this.Controls.SetChildIndex(this.tbAmountOfDeposit, 0);
            this.Controls.SetChildIndex(this.lblHeadingDeposit, 0);
            this.Controls.SetChildIndex(this.label15, 0);
            this.Controls.SetChildIndex(this.cmbSourceOfDeposit, 0);
            this.Controls.SetChildIndex(this.label16, 0);
            this.Controls.SetChildIndex(this.oneOfXItemsDeposit, 0);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Several of these labels start with empty text and are left for outside code to fill.
        /// </summary>
        public System.Windows.Forms.Label lblTotalLoanDeposit;

        public System.Windows.Forms.Label lbl_HousePrice;
        public System.Windows.Forms.Label lblTotalDeposit;
        public System.Windows.Forms.Label lblSecuredLoan;
        public System.Windows.Forms.Label lblHousePrice;

        public System.Windows.Forms.Label label113;

        public System.Windows.Forms.Label lblTotal;

        /// <summary>
        /// The layout sets MaxLength to 7, so typed input stops at seven characters, for example
        /// 1234567.
        /// </summary>
        public System.Windows.Forms.TextBox tbAmountOfDeposit;

        public System.Windows.Forms.Label lblHeadingDeposit;

        public System.Windows.Forms.Label label15;

        public System.Windows.Forms.Label label16;

		public DorraBex.Offline.Forms.Shared.OneOfXItems oneOfXItemsDeposit;

        public System.Windows.Forms.Label lbl_TotalDepositAndLoan;

        /// <summary>
        /// Read-only, so its value can only be set by code.
        /// </summary>
        public System.Windows.Forms.TextBox tbTotalDeposit;

        public System.Windows.Forms.ComboBox cmbSourceOfDeposit;
    }
}
