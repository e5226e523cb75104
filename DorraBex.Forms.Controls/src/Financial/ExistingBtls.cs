/*
 * Builds a form section that asks whether the applicants have existing buy-to-let mortgages, with
 * hidden follow-up fields for whose loan it is, account and application numbers, repayment before
 * the new mortgage, and a one-of-X item selector. The constructor runs the designer setup, and the
 * empty load hook adds nothing, so nothing in this class makes the hidden fields visible.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using DorraBex.Offline.Storage;
using DorraBex.Offline.Forms.Shared;

namespace DorraBex.Forms.Controls.Financial
{
	/// <summary>
	/// Section for existing buy-to-let loans. Only the yes/no question and its label start visible;
	/// every other field and label is created hidden.
	/// </summary>
	public class ExistingBtls : SubTabNamelessContainer
	{
		public ExistingBtls()
		{
			// Every child control is created, placed and added here, so each field below stays
			// null until this call returns.
			InitializeComponent();
		}

        /// <summary>
        /// Left empty, so loading this section runs no setup of its own.
        /// </summary>
        protected override void OnLoadInitialisation()
        {
        }

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			// Components stays null when the designer adds no components, so it is only disposed
			// when set.
			if( disposing && (components != null))
			{
				components.Dispose();
			}
			// The base call runs after the local components are released.
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {this.lblWhoseExistingBtl = new System.Windows.Forms.Label();
         this.yesNoExistingBtls = new DorraBex.Offline.Forms.Shared.YesNo();
         this.lblExistingBtls = new System.Windows.Forms.Label();
         this.tbNRApplicationNumber = new System.Windows.Forms.TextBox();
         this.lblExistingBtlAppNumber = new System.Windows.Forms.Label();
         this.tbNRAccountNumber = new DorraBex.Offline.Forms.Shared.NRAccountNumber();
         this.oneOfXItemsExistingbtl = new DorraBex.Offline.Forms.Shared.OneOfXItems();
         this.app1OrApp2WhoseExistingBtl = new DorraBex.Offline.Forms.Shared.App1OrApp2Checkboxes();
         this.yesNoExistingBtlRepaid = new DorraBex.Offline.Forms.Shared.YesNo();
         this.lblNRAccountNumber = new System.Windows.Forms.Label();
         this.lblRepayExistingBtl = new System.Windows.Forms.Label();
         this.SuspendLayout();
         // 
         // lblWhoseExistingBtl
         // 
         this.lblWhoseExistingBtl.Location = new System.Drawing.Point(21, 92);
         this.lblWhoseExistingBtl.Name = "lblWhoseExistingBtl";
         this.lblWhoseExistingBtl.Size = new System.Drawing.Size(134, 14);
         this.lblWhoseExistingBtl.TabIndex = 1040;
         this.lblWhoseExistingBtl.Text = "Whose loan is this?";
         this.lblWhoseExistingBtl.Visible = false;
         // 
         // yesNoExistingBtls
         // 
         this.yesNoExistingBtls.BackColor = System.Drawing.SystemColors.Window;
         this.yesNoExistingBtls.ControlText = "";
         this.yesNoExistingBtls.Location = new System.Drawing.Point(288, 50);
         this.yesNoExistingBtls.Name = "yesNoExistingBtls";
         this.yesNoExistingBtls.NoChecked = false;
         this.yesNoExistingBtls.Size = new System.Drawing.Size(86, 24);
         this.yesNoExistingBtls.TabIndex = 1039;
         this.yesNoExistingBtls.YesChecked = false;
         // 
         // lblExistingBtls
         // 
         this.lblExistingBtls.Location = new System.Drawing.Point(21, 44);
         this.lblExistingBtls.Name = "lblExistingBtls";
         this.lblExistingBtls.Size = new System.Drawing.Size(203, 44);
         this.lblExistingBtls.TabIndex = 1038;
         this.lblExistingBtls.Text = "Do applicant(s) have any existing DorraBex Buy to Let mortgages or mortgage " +
    "applications in progress?";
         // 
         // tbNRApplicationNumber
         // 
         this.tbNRApplicationNumber.Location = new System.Drawing.Point(286, 156);
         this.tbNRApplicationNumber.MaxLength = 20;
         this.tbNRApplicationNumber.Name = "tbNRApplicationNumber";
         this.tbNRApplicationNumber.Size = new System.Drawing.Size(88, 20);
         this.tbNRApplicationNumber.TabIndex = 1037;
         this.tbNRApplicationNumber.Visible = false;
         // 
         // lblExistingBtlAppNumber
         // 
         this.lblExistingBtlAppNumber.AutoSize = true;
         this.lblExistingBtlAppNumber.Location = new System.Drawing.Point(21, 156);
         this.lblExistingBtlAppNumber.Name = "lblExistingBtlAppNumber";
         this.lblExistingBtlAppNumber.Size = new System.Drawing.Size(147, 13);
         this.lblExistingBtlAppNumber.TabIndex = 1036;
         this.lblExistingBtlAppNumber.Text = "Mortgage Application Number";
         this.lblExistingBtlAppNumber.Visible = false;
         // 
         // tbNRAccountNumber
         // 
         this.tbNRAccountNumber.BackColor = System.Drawing.Color.Transparent;
         this.tbNRAccountNumber.ControlText = "";
         this.tbNRAccountNumber.Location = new System.Drawing.Point(278, 124);
         this.tbNRAccountNumber.Name = "tbNRAccountNumber";
         this.tbNRAccountNumber.ReadOnly = false;
         this.tbNRAccountNumber.Size = new System.Drawing.Size(96, 20);
         this.tbNRAccountNumber.TabIndex = 1035;
         this.tbNRAccountNumber.Visible = false;
         // 
         // oneOfXItemsExistingbtl
         // 
         this.oneOfXItemsExistingbtl.BackColor = System.Drawing.SystemColors.Window;
         this.oneOfXItemsExistingbtl.innerCeiling = 10;
         this.oneOfXItemsExistingbtl.Location = new System.Drawing.Point(30, 305);
         this.oneOfXItemsExistingbtl.Name = "oneOfXItemsExistingbtl";
         this.oneOfXItemsExistingbtl.Setup = false;
         this.oneOfXItemsExistingbtl.Size = new System.Drawing.Size(336, 24);
         this.oneOfXItemsExistingbtl.SkipRefresh = false;
         this.oneOfXItemsExistingbtl.TabIndex = 1034;
         this.oneOfXItemsExistingbtl.Visible = false;
         // 
         // app1OrApp2WhoseExistingBtl
         // 
         this.app1OrApp2WhoseExistingBtl.Applicant1Checked = false;
         this.app1OrApp2WhoseExistingBtl.Applicant2Checked = false;
         this.app1OrApp2WhoseExistingBtl.BackColor = System.Drawing.SystemColors.Window;
         this.app1OrApp2WhoseExistingBtl.ControlText = "0";
         this.app1OrApp2WhoseExistingBtl.Location = new System.Drawing.Point(210, 92);
         this.app1OrApp2WhoseExistingBtl.Name = "app1OrApp2WhoseExistingBtl";
         this.app1OrApp2WhoseExistingBtl.Size = new System.Drawing.Size(164, 20);
         this.app1OrApp2WhoseExistingBtl.TabIndex = 1033;
         this.app1OrApp2WhoseExistingBtl.Visible = false;
         // 
         // yesNoExistingBtlRepaid
         // 
         this.yesNoExistingBtlRepaid.BackColor = System.Drawing.SystemColors.Window;
         this.yesNoExistingBtlRepaid.ControlText = "";
         this.yesNoExistingBtlRepaid.Location = new System.Drawing.Point(288, 188);
         this.yesNoExistingBtlRepaid.Name = "yesNoExistingBtlRepaid";
         this.yesNoExistingBtlRepaid.NoChecked = false;
         this.yesNoExistingBtlRepaid.Size = new System.Drawing.Size(86, 24);
         this.yesNoExistingBtlRepaid.TabIndex = 1032;
         this.yesNoExistingBtlRepaid.Visible = false;
         this.yesNoExistingBtlRepaid.YesChecked = false;
         // 
         // lblNRAccountNumber
         // 
         this.lblNRAccountNumber.AutoSize = true;
         this.lblNRAccountNumber.Location = new System.Drawing.Point(21, 124);
         this.lblNRAccountNumber.Name = "lblNRAccountNumber";
         this.lblNRAccountNumber.Size = new System.Drawing.Size(135, 13);
         this.lblNRAccountNumber.TabIndex = 1029;
         this.lblNRAccountNumber.Text = "Mortgage Account Number";
         this.lblNRAccountNumber.Visible = false;
         // 
         // lblRepayExistingBtl
         // 
         this.lblRepayExistingBtl.AutoSize = true;
         this.lblRepayExistingBtl.Location = new System.Drawing.Point(21, 188);
         this.lblRepayExistingBtl.Name = "lblRepayExistingBtl";
         this.lblRepayExistingBtl.Size = new System.Drawing.Size(222, 13);
         this.lblRepayExistingBtl.TabIndex = 1030;
         this.lblRepayExistingBtl.Text = "To be repaid before the new mortgage starts?";
         this.lblRepayExistingBtl.Visible = false;
         // 
         // ExistingBtls
         // 
         this.BackColor = System.Drawing.SystemColors.Window;
         this.Controls.Add(this.lblWhoseExistingBtl);
         this.Controls.Add(this.yesNoExistingBtls);
         this.Controls.Add(this.lblExistingBtls);
         this.Controls.Add(this.tbNRApplicationNumber);
         this.Controls.Add(this.lblExistingBtlAppNumber);
         this.Controls.Add(this.tbNRAccountNumber);
         this.Controls.Add(this.oneOfXItemsExistingbtl);
         this.Controls.Add(this.app1OrApp2WhoseExistingBtl);
         this.Controls.Add(this.yesNoExistingBtlRepaid);
         this.Controls.Add(this.lblNRAccountNumber);
         this.Controls.Add(this.lblRepayExistingBtl);
         this.Name = "ExistingBtls";
         this.SubTitle = "";
         this.Title = "EXISTING DORRABEX BUY TO LET MORTGAGE DETAILS";
         this.Controls.SetChildIndex(this.lblRepayExistingBtl, 0);
         this.Controls.SetChildIndex(this.lblNRAccountNumber, 0);
         this.Controls.SetChildIndex(this.yesNoExistingBtlRepaid, 0);
         this.Controls.SetChildIndex(this.app1OrApp2WhoseExistingBtl, 0);
         this.Controls.SetChildIndex(this.oneOfXItemsExistingbtl, 0);
         this.Controls.SetChildIndex(this.tbNRAccountNumber, 0);
         this.Controls.SetChildIndex(this.lblExistingBtlAppNumber, 0);
         this.Controls.SetChildIndex(this.tbNRApplicationNumber, 0);
         this.Controls.SetChildIndex(this.lblExistingBtls, 0);
         this.Controls.SetChildIndex(this.yesNoExistingBtls, 0);
         this.Controls.SetChildIndex(this.lblWhoseExistingBtl, 0);
         this.ResumeLayout(false);
         this.PerformLayout();

        }
		#endregion

        /// <summary>
        /// Each field is public and assigned in InitializeComponent, so code outside this class can
        /// read or change these controls.
        /// </summary>
        public System.Windows.Forms.Label lblWhoseExistingBtl;
        public YesNo yesNoExistingBtls;
        public Label lblExistingBtls;
        public TextBox tbNRApplicationNumber;
        public Label lblExistingBtlAppNumber;
        public NRAccountNumber tbNRAccountNumber;
        public OneOfXItems oneOfXItemsExistingbtl;
        public App1OrApp2Checkboxes app1OrApp2WhoseExistingBtl;
        public YesNo yesNoExistingBtlRepaid;
        public Label lblNRAccountNumber;
        public Label lblRepayExistingBtl;
	}
}
