/*
 * Builds a fixed-size panel asking whether the applicants have ever been refused credit. It
 * collects whose record it is, the date and a free-text reason of up to 180 characters, plus a
 * pager configured for 1 through 5 items. Unlike the credit card panel it declares no change event
 * and wires no handlers, so editing its fields notifies nobody.
 */
using System;
using DorraBex.Offline.Forms.Shared;

namespace DorraBex.Forms.Controls.Financial
{
	public class CreditDetails : SubTabNamelessContainer
	{
		#region WINFORMS_UI stuff

		private System.Windows.Forms.TextBox tbCreditDetails;
		private System.Windows.Forms.Label lblCreditDetails;
		private System.Windows.Forms.Label lblDateOfCreditRefused;
		private System.Windows.Forms.Label lblWhoseCredit;
		private System.Windows.Forms.Label lblRefusedCredit;
		
		// custom
		private DorraBex.Offline.Forms.Shared.YesNo yesNoRefusedCredit;
		private DorraBex.Offline.Forms.Shared.App1OrApp2Checkboxes app1OrApp2CheckboxesWhoseCredit;
		private DorraBex.Offline.Forms.Shared.DateFields dfDateOfCreditRefused;

		#endregion 

		public CreditDetails()
		{
			InitializeComponent();
			// Depends on InitializeComponent having already created oneOfXItemsCredit, which is
			// declared further down in the layout region.
			oneOfXItemsCredit.SetItems( "Credit", "Credits", 1, 5 );
		}

		#region WINFORMS_UI stuff

		#region Custom Code - to be overwritten, discarded etc by the UI designer

		protected override void OnLoadInitialisation()
		{			
		}
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// from the designer

			if( disposing )
				if(components != null)
					components.Dispose();

			base.Dispose( disposing );
		}

		#endregion

		#region Layout stuff - can be overwritten

		private DorraBex.Offline.Forms.Shared.OneOfXItems oneOfXItemsCredit;

		private void InitializeComponent()
		{
			this.tbCreditDetails = new System.Windows.Forms.TextBox();
			this.lblCreditDetails = new System.Windows.Forms.Label();
			this.lblDateOfCreditRefused = new System.Windows.Forms.Label();
			this.lblWhoseCredit = new System.Windows.Forms.Label();
			this.lblRefusedCredit = new System.Windows.Forms.Label();
			this.app1OrApp2CheckboxesWhoseCredit = new DorraBex.Offline.Forms.Shared.App1OrApp2Checkboxes();
			this.yesNoRefusedCredit = new DorraBex.Offline.Forms.Shared.YesNo();
			this.dfDateOfCreditRefused = new DorraBex.Offline.Forms.Shared.DateFields();
			this.oneOfXItemsCredit = new DorraBex.Offline.Forms.Shared.OneOfXItems();
			this.SuspendLayout();
			// 
			// tbCreditDetails
			// 
			this.tbCreditDetails.Location = new System.Drawing.Point(184, 144);
			this.tbCreditDetails.MaxLength = 180;
			this.tbCreditDetails.Multiline = true;
			this.tbCreditDetails.Name = "tbCreditDetails";
			this.tbCreditDetails.Size = new System.Drawing.Size(192, 52);
			this.tbCreditDetails.TabIndex = 1008;
			// 
			// lblCreditDetails
			// 
			this.lblCreditDetails.ForeColor = System.Drawing.SystemColors.WindowText;
			this.lblCreditDetails.Location = new System.Drawing.Point(20, 144);
			this.lblCreditDetails.Name = "lblCreditDetails";
			this.lblCreditDetails.Size = new System.Drawing.Size(102, 14);
			this.lblCreditDetails.TabIndex = 1015;
			this.lblCreditDetails.Text = "Reason Credit Refused";
			// 
			// lblDateOfCreditRefused
			// 
			this.lblDateOfCreditRefused.ForeColor = System.Drawing.SystemColors.ControlText;
			this.lblDateOfCreditRefused.Location = new System.Drawing.Point(20, 112);
			this.lblDateOfCreditRefused.Name = "lblDateOfCreditRefused";
			this.lblDateOfCreditRefused.Size = new System.Drawing.Size(136, 28);
			this.lblDateOfCreditRefused.TabIndex = 1012;
			this.lblDateOfCreditRefused.Text = "Date credit refused";
			// 
			// lblWhoseCredit
			// 
			this.lblWhoseCredit.Location = new System.Drawing.Point(20, 80);
			this.lblWhoseCredit.Name = "lblWhoseCredit";
			this.lblWhoseCredit.Size = new System.Drawing.Size(172, 28);
			this.lblWhoseCredit.TabIndex = 1011;
			this.lblWhoseCredit.Text = "Whose credit details are these?";
			// 
			// lblRefusedCredit
			// 
			this.lblRefusedCredit.AutoSize = true;
			this.lblRefusedCredit.Location = new System.Drawing.Point(20, 48);
			this.lblRefusedCredit.Name = "lblRefusedCredit";
			this.lblRefusedCredit.Size = new System.Drawing.Size(177, 13);
			this.lblRefusedCredit.TabIndex = 1010;
			this.lblRefusedCredit.Text = "Have you ever been refused credit?";
			// 
			// app1OrApp2CheckboxesWhoseCredit
			// 
			this.app1OrApp2CheckboxesWhoseCredit.Applicant1Checked = false;
			this.app1OrApp2CheckboxesWhoseCredit.Applicant2Checked = false;
			this.app1OrApp2CheckboxesWhoseCredit.BackColor = System.Drawing.SystemColors.Window;
			this.app1OrApp2CheckboxesWhoseCredit.ControlText = "0";
			this.app1OrApp2CheckboxesWhoseCredit.Location = new System.Drawing.Point(212, 80);
			this.app1OrApp2CheckboxesWhoseCredit.Name = "app1OrApp2CheckboxesWhoseCredit";
			this.app1OrApp2CheckboxesWhoseCredit.Size = new System.Drawing.Size(164, 20);
			this.app1OrApp2CheckboxesWhoseCredit.TabIndex = 1020;
			// 
			// yesNoRefusedCredit
			// 
			this.yesNoRefusedCredit.BackColor = System.Drawing.SystemColors.Window;
			this.yesNoRefusedCredit.ControlText = "";
			this.yesNoRefusedCredit.Location = new System.Drawing.Point(288, 50);
			this.yesNoRefusedCredit.Name = "yesNoRefusedCredit";
			this.yesNoRefusedCredit.NoChecked = false;
			this.yesNoRefusedCredit.Size = new System.Drawing.Size(88, 24);
			this.yesNoRefusedCredit.TabIndex = 1018;
			this.yesNoRefusedCredit.YesChecked = false;
			// 
			// dfDateOfCreditRefused
			// 
			this.dfDateOfCreditRefused.BackColor = System.Drawing.SystemColors.Window;
			this.dfDateOfCreditRefused.ControlText = "";
			this.dfDateOfCreditRefused.Location = new System.Drawing.Point(188, 112);
			this.dfDateOfCreditRefused.Name = "dfDateOfCreditRefused";
			this.dfDateOfCreditRefused.Size = new System.Drawing.Size(188, 20);
			this.dfDateOfCreditRefused.TabIndex = 1019;
			// 
			// oneOfXItemsCredit
			// 
			this.oneOfXItemsCredit.BackColor = System.Drawing.SystemColors.Window;
			this.oneOfXItemsCredit.innerCeiling = 10;
			this.oneOfXItemsCredit.Location = new System.Drawing.Point(30, 305);
			this.oneOfXItemsCredit.Name = "oneOfXItemsCredit";
			this.oneOfXItemsCredit.Setup = false;
			this.oneOfXItemsCredit.Size = new System.Drawing.Size(336, 24);
			this.oneOfXItemsCredit.SkipRefresh = false;
			this.oneOfXItemsCredit.TabIndex = 1021;
			// 
			// CreditDetails
			// 
			this.BackColor = System.Drawing.SystemColors.Window;
			this.Controls.Add(this.oneOfXItemsCredit);
			this.Controls.Add(this.lblCreditDetails);
			this.Controls.Add(this.lblDateOfCreditRefused);
			this.Controls.Add(this.lblWhoseCredit);
			this.Controls.Add(this.lblRefusedCredit);
			this.Controls.Add(this.app1OrApp2CheckboxesWhoseCredit);
			this.Controls.Add(this.yesNoRefusedCredit);
			this.Controls.Add(this.dfDateOfCreditRefused);
			this.Controls.Add(this.tbCreditDetails);
			this.Name = "CreditDetails";
			this.Size = new System.Drawing.Size(760, 344);
			this.Title = "FINANCIAL DETAILS - CREDIT HISTORY";
			this.Load += new System.EventHandler(this.CreditDetails_Load);
			this.Controls.SetChildIndex(this.tbCreditDetails, 0);
			this.Controls.SetChildIndex(this.dfDateOfCreditRefused, 0);
			this.Controls.SetChildIndex(this.yesNoRefusedCredit, 0);
			this.Controls.SetChildIndex(this.app1OrApp2CheckboxesWhoseCredit, 0);
			this.Controls.SetChildIndex(this.lblRefusedCredit, 0);
			this.Controls.SetChildIndex(this.lblWhoseCredit, 0);
			this.Controls.SetChildIndex(this.lblDateOfCreditRefused, 0);
			this.Controls.SetChildIndex(this.lblCreditDetails, 0);
			this.Controls.SetChildIndex(this.oneOfXItemsCredit, 0);
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		private void CreditDetails_Load(object sender, System.EventArgs e)
		{
		}

		#endregion

		#endregion
	}
}
