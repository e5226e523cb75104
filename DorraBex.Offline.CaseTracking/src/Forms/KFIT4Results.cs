/*
 * Shows illustration search results as a hand-built grid and lets the user either download one as
 * a PDF or open a T2KFI form pre-populated from it. The constructor stores the results, user and
 * parent, then PopulateResults lays out one row per result inside the scrolling panel and keeps a
 * parallel list of each row's text. Each row ends in two radio buttons tagged "PDF" and "Prepop".
 * All of them sit directly in the same panel, so checking one unchecks every other. On OK, the
 * checked button's position among the panel's radio buttons is mapped back to its row, and its tag
 * picks the action.
 */
#region Using Directives

using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

using DorraBex.Offline.UserData;
using DorraBex.Offline.CaseTracking.Services.KFI;
using DorraBex.Offline.TabControl;
using DorraBex.Offline.Forms.Shared;
using DorraBex.Shared.Utilities;

#endregion

namespace DorraBex.Offline.CaseTracking.Forms
{
   	/// <summary>
	/// Summary description for KFIT4Results.
	/// </summary>
	public class KFIT4Results : Form
	{
		private CaseManagement m_parentCaseManagement;
		private System.Collections.Generic.List<KfiSearchResult> m_Results;

        private BriterioButton btnOK;
		private BriterioButton btnCancel;
		private GroupBox grpbxResults;
		private Label lblOpenPDF;
        private User m_User;
        /// <summary>
        /// Per-row copy of the displayed texts, each entry an ArrayList in column order, so entry
        /// [row][0] is the reference that btnOK_Click passes to the download calls.
        /// </summary>
        private ArrayList results;


		#region Drawing Constants		
		private const int LABEL_HEIGHT = 16;
		private const int TOP_OFFSET = 54;
		private const int COL1_OFFSET = 0;
		private const int COL2_OFFSET = 115;
		private const int COL3_OFFSET = 260;
        private const int COL4_OFFSET = 385;
        private const int COL5_OFFSET = 485;
		private const int COL6_OFFSET = 605;
		private const int COL7_OFFSET = 685;
		private const int DATA_COLS = 5;
		#endregion



		private Label lblPrepopulate;
		private Label lblRefNum;
		private Label lblProductDesc;
		private Label lblSecLoanAmount;
        private Label lblDateCreated;
		private Label lblUnsecLoanAmount;		
		private Panel pnlResults;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// InitializeComponent must run first, since PopulateResults adds its rows to pnlResults,
		/// which is created there.
		/// </summary>
		public KFIT4Results(CaseManagement parentCM, System.Collections.Generic.List<KfiSearchResult> results, User user)
		{
			InitializeComponent();
            m_parentCaseManagement = parentCM;
			m_Results = results;
            m_User = user;
            PopulateResults();
		}

		private void PopulateResults()
		{
			results = new ArrayList(m_Results.Count);
			grpbxResults.Text = string.Format("Results: {0} found", m_Results.Count.ToString());
			
			int totalResults = 0;

			foreach (KfiSearchResult aResult in m_Results)
			{
				ArrayList results_Desc = new ArrayList();

				//Ref Number
				string refNum = aResult.Reference.ToString();
				results_Desc.Add(refNum);

				Label lblResult = new Label();
				lblResult.Text = refNum;
				// Rows are stacked 54 pixels apart by index: the third result (totalResults 2)
				// sits at Top 108 within the panel, which scrolls once rows overflow its 264-pixel
				// height.
				lblResult.Top = TOP_OFFSET * totalResults;
				lblResult.Left = COL1_OFFSET;
				lblResult.Width = 110;
				lblResult.Height = LABEL_HEIGHT;
				pnlResults.Controls.Add(lblResult);



				//Product Description
				string productDesc = aResult.ProductDescription;
				results_Desc.Add(productDesc);
				
				Label lblProdDesc = new Label();
				lblProdDesc.Text = productDesc;
				lblProdDesc.Top = TOP_OFFSET * totalResults;
				lblProdDesc.Left = COL2_OFFSET;
				lblProdDesc.Width = 125;
                // Taller than the other cells so a long description can wrap onto several lines
                // while still fitting inside the 54-pixel row pitch.
                lblProdDesc.Height = 48;
				pnlResults.Controls.Add(lblProdDesc);

				
				//Secured Loan Amount
				string secloanAmt = aResult.SecuredAmount.HasValue ? aResult.SecuredAmount.Value.ToString() : string.Empty;
				results_Desc.Add(secloanAmt);

				Label lblsecloanAmt = new Label();
 
                string currency = string.Empty;
                // The pound sign is added only when there is an amount, so a missing amount shows
                // as a blank cell rather than a lone symbol.
                if (secloanAmt != string.Empty)
	                currency = "£";

                lblsecloanAmt.Text = currency + secloanAmt;
				lblsecloanAmt.Top = TOP_OFFSET * totalResults;
				lblsecloanAmt.Left = COL3_OFFSET;
				lblsecloanAmt.Width = 75;
				lblsecloanAmt.Height = LABEL_HEIGHT;
				pnlResults.Controls.Add(lblsecloanAmt);




				//Unsecured Loan Amount
				string unsecloanAmt = string.Empty;
				if (aResult.UnsecuredAmount.HasValue)
				{
					unsecloanAmt= aResult.UnsecuredAmount.Value.ToString();
				}
				results_Desc.Add(unsecloanAmt);

				Label lblunsecloanAmt = new Label();

                string currency1 = string.Empty;
                if (unsecloanAmt != string.Empty)
                    currency1 = "£";

                lblunsecloanAmt.Text = currency1 +  unsecloanAmt;
				lblunsecloanAmt.Top = TOP_OFFSET * totalResults;
				lblunsecloanAmt.Left = COL4_OFFSET;
				lblunsecloanAmt.Width = 75;
				lblunsecloanAmt.Height = LABEL_HEIGHT;
				pnlResults.Controls.Add(lblunsecloanAmt);

                // Unlike the amounts, the date is read through .Value with no HasValue check, so
                // each result is expected to carry a creation date.
                string dateCreated = aResult.CreationDate.Value.ToShortDateString();
                results_Desc.Add(dateCreated);

                Label lblDate = new Label();
                lblDate.Text = dateCreated;
                lblDate.Top = TOP_OFFSET * totalResults;
                lblDate.Left = COL5_OFFSET;
                lblDate.Width = 100;
                lblDate.Height = LABEL_HEIGHT;
                pnlResults.Controls.Add(lblDate);
				

				//Display Selection Radio Buttons
				RadioButton rdoBtnSelection = new RadioButton();
				rdoBtnSelection.Text= "";
				rdoBtnSelection.Top = TOP_OFFSET * totalResults;
                rdoBtnSelection.Left = COL6_OFFSET;
                rdoBtnSelection.Width = 50;
				rdoBtnSelection.Height = LABEL_HEIGHT;
				// btnOK_Click switches on this tag to pick the action; each row adds its PDF
				// button before its Prepop button, which the OK handler's divide-by-two relies on.
				rdoBtnSelection.Tag = "PDF";
				pnlResults.Controls.Add(rdoBtnSelection);


				//Prepopulate Selection Radio Buttons
				RadioButton rdoBtnPrepopulate = new RadioButton();
				rdoBtnPrepopulate.Text= "";
				rdoBtnPrepopulate.Top = TOP_OFFSET * totalResults;
                rdoBtnPrepopulate.Left = COL7_OFFSET;
                rdoBtnPrepopulate.Width = 50;
				rdoBtnPrepopulate.Height = LABEL_HEIGHT;
				rdoBtnPrepopulate.Tag = "Prepop";
				pnlResults.Controls.Add(rdoBtnPrepopulate);


				// Added once per row in the same order as the rows are drawn, so its index equals
				// the row index.
				results.Add(results_Desc);
				
				totalResults += 1;
			}
		}			

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(KFIT4Results));
			this.btnOK = new DorraBex.Offline.Forms.Shared.BriterioButton();
			this.btnCancel = new DorraBex.Offline.Forms.Shared.BriterioButton();
			this.grpbxResults = new System.Windows.Forms.GroupBox();
			this.pnlResults = new System.Windows.Forms.Panel();
            this.lblDateCreated = new System.Windows.Forms.Label();
			this.lblUnsecLoanAmount = new System.Windows.Forms.Label();
			this.lblSecLoanAmount = new System.Windows.Forms.Label();
			this.lblProductDesc = new System.Windows.Forms.Label();
			this.lblRefNum = new System.Windows.Forms.Label();
			this.lblPrepopulate = new System.Windows.Forms.Label();
			this.lblOpenPDF = new System.Windows.Forms.Label();
			this.grpbxResults.SuspendLayout();
			this.SuspendLayout();
			// 
			// btnOK
			// 
			this.btnOK.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.btnOK.Location = new System.Drawing.Point(328, 334);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(82, 20);
			this.btnOK.TabIndex = 7;
			this.btnOK.Text = "&OK";
			this.btnOK.UseVisualStyleBackColor = false;
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.btnCancel.Location = new System.Drawing.Point(412, 334);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(82, 20);
			this.btnCancel.TabIndex = 8;
			this.btnCancel.Text = "&Close";
			this.btnCancel.UseVisualStyleBackColor = false;
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// grpbxResults
			// 
			this.grpbxResults.Controls.Add(this.pnlResults);
			this.grpbxResults.Controls.Add(this.lblDateCreated);
			this.grpbxResults.Controls.Add(this.lblUnsecLoanAmount);
			this.grpbxResults.Controls.Add(this.lblSecLoanAmount);
			this.grpbxResults.Controls.Add(this.lblProductDesc);
			this.grpbxResults.Controls.Add(this.lblRefNum);
			this.grpbxResults.Controls.Add(this.lblPrepopulate);
			this.grpbxResults.Controls.Add(this.lblOpenPDF);
			this.grpbxResults.Location = new System.Drawing.Point(12, 8);
			this.grpbxResults.Name = "grpbxResults";
			this.grpbxResults.Size = new System.Drawing.Size(802, 318);
			this.grpbxResults.TabIndex = 9;
			this.grpbxResults.TabStop = false;
			// 
			// pnlResults
			// 
			this.pnlResults.AutoScroll = true;
			this.pnlResults.Location = new System.Drawing.Point(10, 48);
			this.pnlResults.Name = "pnlResults";
			this.pnlResults.Size = new System.Drawing.Size(782, 264);
			this.pnlResults.TabIndex = 7;
			// 
			// lblDateCreated
			// 
			this.lblDateCreated.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblDateCreated.Location = new System.Drawing.Point(490, 28);
            this.lblDateCreated.Name = "lblDateCreated";
            this.lblDateCreated.Size = new System.Drawing.Size(80, 16);
			this.lblDateCreated.TabIndex = 6;
			this.lblDateCreated.Text = "Date Created";
			// 
			// lblUnsecLoanAmount
			// 
			this.lblUnsecLoanAmount.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblUnsecLoanAmount.Location = new System.Drawing.Point(350, 28);
			this.lblUnsecLoanAmount.Name = "lblUnsecLoanAmount";
			this.lblUnsecLoanAmount.Size = new System.Drawing.Size(140, 16);
			this.lblUnsecLoanAmount.TabIndex = 5;
			this.lblUnsecLoanAmount.Text = "Unsecured Loan Amount";
			// 
			// lblSecLoanAmount
			// 
			this.lblSecLoanAmount.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblSecLoanAmount.Location = new System.Drawing.Point(222, 28);
			this.lblSecLoanAmount.Name = "lblSecLoanAmount";
			this.lblSecLoanAmount.Size = new System.Drawing.Size(127, 16);
			this.lblSecLoanAmount.TabIndex = 4;
			this.lblSecLoanAmount.Text = "Secured Loan Amount";
			// 
			// lblProductDesc
			// 
			this.lblProductDesc.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblProductDesc.Location = new System.Drawing.Point(126, 28);
			this.lblProductDesc.Name = "lblProductDesc";
			this.lblProductDesc.Size = new System.Drawing.Size(84, 16);
			this.lblProductDesc.TabIndex = 3;
			this.lblProductDesc.Text = "Product Desc.";
			// 
			// lblRefNum
			// 
			this.lblRefNum.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblRefNum.Location = new System.Drawing.Point(10, 28);
			this.lblRefNum.Name = "lblRefNum";
			this.lblRefNum.Size = new System.Drawing.Size(84, 16);
			this.lblRefNum.TabIndex = 2;
			this.lblRefNum.Text = "Reference No.";
			// 
			// lblPrepopulate
			// 
			this.lblPrepopulate.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblPrepopulate.Location = new System.Drawing.Point(652, 28);
			this.lblPrepopulate.Name = "lblPrepopulate";
			this.lblPrepopulate.Size = new System.Drawing.Size(142, 16);
			this.lblPrepopulate.TabIndex = 1;
			this.lblPrepopulate.Text = "Pre-populate Illustration";
			// 
			// lblOpenPDF
			// 
			this.lblOpenPDF.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblOpenPDF.Location = new System.Drawing.Point(588, 28);
			this.lblOpenPDF.Name = "lblOpenPDF";
			this.lblOpenPDF.Size = new System.Drawing.Size(64, 16);
			this.lblOpenPDF.TabIndex = 0;
			this.lblOpenPDF.Text = "Open PDF";
			// 
			// KFIT4Results
			// 
			this.AcceptButton = this.btnOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.SystemColors.Window;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(826, 368);
			this.Controls.Add(this.grpbxResults);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.btnCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "KFIT4Results";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Illustration Search Results";
			this.grpbxResults.ResumeLayout(false);
			this.ResumeLayout(false);

		}		
		#endregion

		/// <summary>
		/// btnCancel is also the form's CancelButton, so pressing Escape ends up here too.
		/// </summary>
		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			Close();
		}

		private void btnOK_Click(object sender, System.EventArgs e)
		{
			bool rbtnselected = false;

			int i=0;
			// Only radio buttons are counted in i, and two are added per row, so i / 2 gives the
			// row: the checked button with i = 5 is the Prepop button of row 2.
			foreach (var control in pnlResults.Controls)
			{
				if (control is RadioButton)
				{
					if (((RadioButton)control).Checked)
					{
						rbtnselected = true;
						int positionInList = i / 2;

						//Get Ref Code
						string refCode = (string)((ArrayList)results[positionInList])[0];
						string tag = (string)((RadioButton)control).Tag;

						switch (tag)
						{
							case "PDF":
								CaseManager.DownloadKfiPdf(refCode, m_User);
								break;

							case "Prepop":
								string stringResult = CaseManager.DownloadKfi(refCode, null, m_User);

                                // The dialog stays open when the download failed (no name). It also
                                // stays open after opening a PDF. The form loads the stored data by
                                // its type and id: the name is "T2KFI" followed by the reference.
                                if (!string.IsNullOrEmpty(stringResult))
                                {
									((IShowForm)m_parentCaseManagement.MdiParent).ShowForm("T2KFI", stringResult.Substring("T2KFI".Length), false, true);
                                    Close();
                                }
		
		
								break;
						}

						//Quit foreach Loop
						break;
					}
					
					// Counts only unchecked radio buttons, which is enough because the loop stops
					// at the first checked one.
					i+=1;
				}
			}

			//No records selected
			if (!rbtnselected)
			{
				// Reached when no radio button in the panel is checked, including when the search
				// returned no results.
				BriterioMessageBox.Show("Please select a Illustration to open or pre-populate from.", this.Text);
			}
		}
	}
}
