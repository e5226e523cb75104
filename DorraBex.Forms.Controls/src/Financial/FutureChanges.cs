/*
 * Shows three yes/no questions about future expenditure, income and credit, each followed by a
 * details label and a multiline text box capped at 255 characters. Initialise stores the financial
 * model and the validation coordinator. It then attaches a handler to the validated event of each
 * question's field manager, so that a new answer reruns the matching scope method. Each scope
 * method reads one flag from the model, shows or hides the details label, and passes the same flag
 * to the coordinator for the details text box. Initialise must run before any of those events
 * fire, since the scope methods use both stored fields.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;
using DorraBex.Offline.Forms.Shared.Model;
using DorraBex.Offline.XmlManager;

namespace DorraBex.Forms.Controls.Financial
{
	public class FutureChanges : SubTabNamelessContainer
	{
		private validationCoordinator _validationCoordinator;
		private IFinancialDetails _financialDetails;
		private DorraBex.Offline.Forms.Shared.YesNo ynIncreaseExpenditure;
		private System.Windows.Forms.Label lblIncrease;
		private System.Windows.Forms.Label lblIncreaseDetails;
		private System.Windows.Forms.TextBox tbIncreaseExpenditureDetails;
		private System.Windows.Forms.TextBox tbDecreaseIncomeDetails;
		private System.Windows.Forms.Label lblDecreaseDetails;
		private System.Windows.Forms.Label lblDecrease;
		private DorraBex.Offline.Forms.Shared.YesNo ynDecreaseIncome;
		private System.Windows.Forms.Label lblFutureCredit;
		private DorraBex.Offline.Forms.Shared.YesNo ynFutureCredit;
		private System.Windows.Forms.TextBox tbFutureCreditDetails;
		private System.Windows.Forms.Label lblFutureCreditDetails;

		public FutureChanges()
		{
			InitializeComponent();
		}

		protected override void OnLoadInitialisation()
		{
		}

	    /// <summary>
	    /// Both fields are set before the handlers are attached and before the first scope calls,
	    /// because every scope method reads them. The three direct calls bring the details fields
	    /// in line with answers already held in the model, since the handlers only react to later
	    /// validations.
	    /// </summary>
	    public void Initialise(IFinancialDetails financialDetails, validationCoordinator validationCoordinator)
		{
			// Save model and coordinator
			_financialDetails = financialDetails;
			_validationCoordinator = validationCoordinator;

            // Set field level scope on the details fields
			xmlManagerDictionary dic = xmlManagerDictionary.getXmlManagerDictionary();
            dic.getXmlManager("increase_expenditure").FieldValidated += delegate(XmlNode data) { SetIncreaseDetailsScope(); };
            dic.getXmlManager("decrease_income").FieldValidated += delegate(XmlNode data) { SetDecreaseDetailsScope(); };
            dic.getXmlManager("future_credit").FieldValidated += delegate(XmlNode data) { SetCreditDetailsScope(); };

            SetIncreaseDetailsScope();
            SetDecreaseDetailsScope();
            SetCreditDetailsScope();
		}

		// Private methods
		private void SetIncreaseDetailsScope()
		{
			// When ExpenditureWillIncrease is false, the prompt is hidden and the coordinator
			// receives false for the text box. The other two scope methods follow the same steps
			// with their own flag.
			bool show = _financialDetails.ExpenditureWillIncrease;
			lblIncreaseDetails.Visible = show;
			_validationCoordinator.ObsoleteSetFieldScope(tbIncreaseExpenditureDetails, show);
		}

		private void SetDecreaseDetailsScope()
		{
			bool show = _financialDetails.IncomeWillDecrease;
			lblDecreaseDetails.Visible = show;
			_validationCoordinator.ObsoleteSetFieldScope(tbDecreaseIncomeDetails, show);
		}

		private void SetCreditDetailsScope()
		{
			bool show = _financialDetails.HasFutureCredit;
			lblFutureCreditDetails.Visible = show;
			_validationCoordinator.ObsoleteSetFieldScope(tbFutureCreditDetails, show);
		}
		
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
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
			this.ynIncreaseExpenditure = new DorraBex.Offline.Forms.Shared.YesNo();
			this.lblIncrease = new System.Windows.Forms.Label();
			this.lblIncreaseDetails = new System.Windows.Forms.Label();
			this.tbIncreaseExpenditureDetails = new System.Windows.Forms.TextBox();
			this.tbDecreaseIncomeDetails = new System.Windows.Forms.TextBox();
			this.lblDecreaseDetails = new System.Windows.Forms.Label();
			this.lblDecrease = new System.Windows.Forms.Label();
			this.ynDecreaseIncome = new DorraBex.Offline.Forms.Shared.YesNo();
			this.lblFutureCredit = new System.Windows.Forms.Label();
			this.ynFutureCredit = new DorraBex.Offline.Forms.Shared.YesNo();
			this.tbFutureCreditDetails = new System.Windows.Forms.TextBox();
			this.lblFutureCreditDetails = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// lblHeading
			// 
			this.lblHeading.Text = "FINANCIAL DETAILS - FUTURE COSTS";
			//
			// lblSubHeading
			//
			this.lblSubHeading.Text = "";
			// 
			// ynIncreaseExpenditure
			// 
			this.ynIncreaseExpenditure.BackColor = Color.Transparent;
			this.ynIncreaseExpenditure.ControlText = "";
			this.ynIncreaseExpenditure.Location = new System.Drawing.Point(340, 45);
			this.ynIncreaseExpenditure.Name = "ynIncreaseExpenditure";
			this.ynIncreaseExpenditure.NoChecked = false;
			this.ynIncreaseExpenditure.Size = new System.Drawing.Size(96, 24);
			this.ynIncreaseExpenditure.TabIndex = 20;
			this.ynIncreaseExpenditure.YesChecked = false;
			// 
			// lblIncrease
			// 
			this.lblIncrease.Location = new System.Drawing.Point(10, 45);
			this.lblIncrease.Name = "lblIncrease";
			this.lblIncrease.Size = new System.Drawing.Size(325, 26);
			this.lblIncrease.TabIndex = 10;
			this.lblIncrease.Text = "Is the applicant aware of any future changes to their expenditure which may impac" +
				"t on their ability to repay the mortgage?";
			// 
			// lblIncreaseDetails
			// 
			this.lblIncreaseDetails.AutoSize = true;
			this.lblIncreaseDetails.Location = new System.Drawing.Point(10, 78);
			this.lblIncreaseDetails.Name = "lblIncreaseDetails";
			this.lblIncreaseDetails.Size = new System.Drawing.Size(110, 13);
			this.lblIncreaseDetails.TabIndex = 30;
			this.lblIncreaseDetails.Text = "Please provide details";
			// 
			// tbIncreaseExpenditureDetails
			// 
			this.tbIncreaseExpenditureDetails.Location = new System.Drawing.Point(340, 78);
			this.tbIncreaseExpenditureDetails.MaxLength = 255;
			this.tbIncreaseExpenditureDetails.Multiline = true;
			this.tbIncreaseExpenditureDetails.Name = "tbIncreaseExpenditureDetails";
			this.tbIncreaseExpenditureDetails.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.tbIncreaseExpenditureDetails.Size = new System.Drawing.Size(313, 46);
			this.tbIncreaseExpenditureDetails.TabIndex = 40;
			// 
			// tbDecreaseIncomeDetails
			// 
			this.tbDecreaseIncomeDetails.Location = new System.Drawing.Point(340, 163);
			this.tbDecreaseIncomeDetails.MaxLength = 255;
			this.tbDecreaseIncomeDetails.Multiline = true;
			this.tbDecreaseIncomeDetails.Name = "tbDecreaseIncomeDetails";
			this.tbDecreaseIncomeDetails.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.tbDecreaseIncomeDetails.Size = new System.Drawing.Size(313, 46);
			this.tbDecreaseIncomeDetails.TabIndex = 80;
			// 
			// lblDecreaseDetails
			// 
			this.lblDecreaseDetails.AutoSize = true;
			this.lblDecreaseDetails.Location = new System.Drawing.Point(10, 163);
			this.lblDecreaseDetails.Name = "lblDecreaseDetails";
			this.lblDecreaseDetails.Size = new System.Drawing.Size(110, 13);
			this.lblDecreaseDetails.TabIndex = 70;
			this.lblDecreaseDetails.Text = "Please provide details";
			// 
			// lblDecrease
			// 
			this.lblDecrease.Location = new System.Drawing.Point(10, 130);
			this.lblDecrease.Name = "lblDecrease";
			this.lblDecrease.Size = new System.Drawing.Size(325, 26);
			this.lblDecrease.TabIndex = 50;
			this.lblDecrease.Text = "Is the applicant aware of any future changes to their income which may impact on " +
				"their ability to repay the mortgage?";
			// 
			// ynDecreaseIncome
			// 
			this.ynDecreaseIncome.BackColor = Color.Transparent;
			this.ynDecreaseIncome.ControlText = "";
			this.ynDecreaseIncome.Location = new System.Drawing.Point(340, 130);
			this.ynDecreaseIncome.Name = "ynDecreaseIncome";
			this.ynDecreaseIncome.NoChecked = false;
			this.ynDecreaseIncome.Size = new System.Drawing.Size(96, 24);
			this.ynDecreaseIncome.TabIndex = 60;
			this.ynDecreaseIncome.YesChecked = false;
			// 
			// lblFutureCredit
			// 
			this.lblFutureCredit.Location = new System.Drawing.Point(10, 215);
			this.lblFutureCredit.Name = "lblFutureCredit";
			this.lblFutureCredit.Size = new System.Drawing.Size(325, 26);
			this.lblFutureCredit.TabIndex = 90;
			this.lblFutureCredit.Text = "Has the applicant made an application for any credit commitments other than those" +
				" that have been declared?";
			this.lblFutureCredit.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// ynFutureCredit
			// 
			this.ynFutureCredit.BackColor = System.Drawing.Color.Transparent;
			this.ynFutureCredit.ControlText = "";
			this.ynFutureCredit.Location = new System.Drawing.Point(340, 215);
			this.ynFutureCredit.Name = "ynFutureCredit";
			this.ynFutureCredit.NoChecked = false;
			this.ynFutureCredit.Size = new System.Drawing.Size(96, 24);
			this.ynFutureCredit.TabIndex = 100;
			this.ynFutureCredit.YesChecked = false;
			// 
			// tbFutureCreditDetails
			// 
			this.tbFutureCreditDetails.Location = new System.Drawing.Point(340, 248);
			this.tbFutureCreditDetails.MaxLength = 255;
			this.tbFutureCreditDetails.Multiline = true;
			this.tbFutureCreditDetails.Name = "tbFutureCreditDetails";
			this.tbFutureCreditDetails.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.tbFutureCreditDetails.Size = new System.Drawing.Size(313, 46);
			this.tbFutureCreditDetails.TabIndex = 120;
			// 
			// lblFutureCreditDetails
			// 
			this.lblFutureCreditDetails.AutoSize = true;
			this.lblFutureCreditDetails.Location = new System.Drawing.Point(10, 248);
			this.lblFutureCreditDetails.Name = "lblFutureCreditDetails";
			this.lblFutureCreditDetails.Size = new System.Drawing.Size(110, 13);
			this.lblFutureCreditDetails.TabIndex = 110;
			this.lblFutureCreditDetails.Text = "Please provide details";
			// 
			// FutureChanges
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.lblFutureCreditDetails);
			this.Controls.Add(this.tbFutureCreditDetails);
			this.Controls.Add(this.lblFutureCredit);
			this.Controls.Add(this.ynFutureCredit);
			this.Controls.Add(this.tbDecreaseIncomeDetails);
			this.Controls.Add(this.lblDecreaseDetails);
			this.Controls.Add(this.lblDecrease);
			this.Controls.Add(this.ynDecreaseIncome);
			this.Controls.Add(this.tbIncreaseExpenditureDetails);
			this.Controls.Add(this.lblIncreaseDetails);
			this.Controls.Add(this.lblIncrease);
			this.Controls.Add(this.ynIncreaseExpenditure);
			this.Name = "FutureChanges";
			this.Size = new System.Drawing.Size(775, 344);
			this.SubTitle = "";	
			this.Title = "FINANCIAL DETAILS - FUTURE COSTS";
			this.Controls.SetChildIndex(this.lblHeading, 0);
			this.Controls.SetChildIndex(this.lblSubHeading, 0);
			this.Controls.SetChildIndex(this.ynIncreaseExpenditure, 0);
			this.Controls.SetChildIndex(this.lblIncrease, 0);
			this.Controls.SetChildIndex(this.lblIncreaseDetails, 0);
			this.Controls.SetChildIndex(this.tbIncreaseExpenditureDetails, 0);
			this.Controls.SetChildIndex(this.ynDecreaseIncome, 0);
			this.Controls.SetChildIndex(this.lblDecrease, 0);
			this.Controls.SetChildIndex(this.lblDecreaseDetails, 0);
			this.Controls.SetChildIndex(this.tbDecreaseIncomeDetails, 0);
			this.Controls.SetChildIndex(this.ynFutureCredit, 0);
			this.Controls.SetChildIndex(this.lblFutureCredit, 0);
			this.Controls.SetChildIndex(this.tbFutureCreditDetails, 0);
			this.Controls.SetChildIndex(this.lblFutureCreditDetails, 0);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
	}
}
