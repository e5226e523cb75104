/*
 * Builds a print dialog whose options depend on the case type and its stored form data, then
 * produces the chosen document. A caller constructs it with a Case and calls LoadDataForPrinting,
 * which fetches the form XML through StorageManager and then runs Initialise to add one radio
 * button per available option to grpbxChoose. Generate checks that one option is picked, and
 * DoPrinting dispatches on the button text to full-form or summary markup, the final declaration
 * template, or a fixed direct debit PDF. The loaded document m_FormData, m_Case and
 * m_RadioButtonArray are shared state read by those later steps.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;
using System.IO;

using DorraBex.Offline.XmlManager;
using DorraBex.Offline.Storage;
using DorraBex.Offline.Documents;
using DorraBex.Shared.Utilities;
using DorraBex.Utilities;
using DorraBex.Utilities.Logging;
using DorraBex.Offline.Forms.Shared.DocumentViewer;

namespace DorraBex.Offline.CaseTracking.Forms
{
	/// <summary>
	/// Summary description for Print.
	/// </summary>
	public class Print : System.Windows.Forms.Form
	{
		/// <summary>
		/// Null until LoadDataForPrinting runs, so that call must come before the form is shown.
		/// </summary>
		Case m_Case;		
		/// <summary>
		/// Null until Initialise runs, then holds the options in display order: Form, Final
		/// Declarations, Application Summary, Direct Debit Instruction, each present only when its
		/// condition holds.
		/// </summary>
		ArrayList m_RadioButtonArray= null;
		StorageManager m_StorageMgr;
		XmlDocument m_FormData;
		/// <summary>
		/// These strings are both the radio button captions and the case labels in DoPrinting's
		/// switch, so changing one changes the other.
		/// </summary>
		const string m_LABEL_FORM = "Form";
		const string m_LABEL_FINAL_DECLARATIONS = "Final Declarations";
		const string m_APPLICATION_SUMMARY = "Application Summary";
		const string m_LABEL_DIRECT_DEBIT_INSTRUCTION = "Direct Debit Instruction";
		/// <summary>
		/// Resolved by ShowPDF under the documentation PDF folder.
		/// </summary>
		const string m_DD_INSTRUCTION_FILENAME = "Direct Debit Mandate.pdf";

		#region Controls
		private DorraBex.Offline.Forms.Shared.BriterioButton btnPrint;
		private DorraBex.Offline.Forms.Shared.BriterioButton btnCancel;
		private System.Windows.Forms.GroupBox grpbxChoose;
		private System.Windows.Forms.Label lblIntro; 
		#endregion
		
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		#region Constructors
		/// <summary>
		/// Keeps the owning document of the given node, not the node itself.
		/// </summary>
		public Print(XmlNode formData)
		{			
			m_FormData = formData.OwnerDocument;
			m_StorageMgr = new StorageManager();
			
		}
		/// <summary>
		/// Builds only the designer controls. The option buttons are added later by
		/// LoadDataForPrinting.
		/// </summary>
		public Print(Case caseToPrint)
		{
			InitializeComponent();
			m_Case = caseToPrint;
			m_StorageMgr = new StorageManager();
		} 
		#endregion

		#region Dispose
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
		#endregion

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Print));
            this.btnPrint = new DorraBex.Offline.Forms.Shared.BriterioButton();
            this.btnCancel = new DorraBex.Offline.Forms.Shared.BriterioButton();
            this.grpbxChoose = new System.Windows.Forms.GroupBox();
            this.lblIntro = new System.Windows.Forms.Label();
            this.grpbxChoose.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnPrint
            // 
            this.btnPrint.Location = new System.Drawing.Point(60, 234);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Size = new System.Drawing.Size(82, 23);
            this.btnPrint.TabIndex = 518;
            this.btnPrint.Text = "&Generate";
            this.btnPrint.UseVisualStyleBackColor = false;
            this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(150, 234);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(82, 23);
            this.btnCancel.TabIndex = 517;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.UseVisualStyleBackColor = false;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // grpbxChoose
            // 
            this.grpbxChoose.Controls.Add(this.lblIntro);
            this.grpbxChoose.Location = new System.Drawing.Point(16, 8);
            this.grpbxChoose.Name = "grpbxChoose";
            this.grpbxChoose.Size = new System.Drawing.Size(264, 210);
            this.grpbxChoose.TabIndex = 519;
            this.grpbxChoose.TabStop = false;
            // 
            // lblIntro
            // 
            this.lblIntro.Location = new System.Drawing.Point(10, 24);
            this.lblIntro.Name = "lblIntro";
            this.lblIntro.Size = new System.Drawing.Size(246, 40);
            this.lblIntro.TabIndex = 1;
            // 
            // Print
            // 
            this.AcceptButton = this.btnPrint;
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.BackColor = System.Drawing.SystemColors.Window;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(294, 273);
            this.Controls.Add(this.btnPrint);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.grpbxChoose);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = DorraBex.Utilities.Properties.Resources.ApplicationIcon;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(300, 300);
            this.Name = "Print";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Print";
            this.grpbxChoose.ResumeLayout(false);
            this.ResumeLayout(false);

		}		
		#endregion

		public bool LoadDataForPrinting()
		{
			// Cleared first so a failed lookup returns false instead of keeping an earlier
			// document.
			m_FormData = null;

			// The live store is checked first and the archive is used as a fallback. The method
			// returns false when neither yields a document.
			if (m_StorageMgr.Contains(m_Case.StorageKey))
			{
				// The stored object is cast directly, so a value of another type throws
				// InvalidCastException here.
				m_FormData = (XmlDocument)m_StorageMgr.GetData(m_Case.StorageKey);
			}
			else
			{
				m_FormData = (XmlDocument)m_StorageMgr.GetDataFromArchiveWithConfig(m_Case.StorageKey);
			}

			if (m_FormData != null)
			{
                XmlNode temp_config_node = m_FormData.SelectSingleNode("/form/config");
				// The option buttons are built only once data is loaded, because the direct debit
				// check reads m_FormData.
				Initialise();
			}

			return (m_FormData != null);
		}

		private void Initialise()
		{
			// A null or empty case id gives an intro without a case number.
			string caseID = m_Case.CaseID;
			if (string.IsNullOrEmpty(caseID))
			{
				lblIntro.Text = "Please choose what to print from this " + m_Case.DisplayType + ":";
			}
			else
			{
				lblIntro.Text = "Please choose what to print from case " + m_Case.CaseID + " (" + m_Case.DisplayType + "):";
			}

			m_RadioButtonArray = new ArrayList();

			// The full form is always offered. The other options depend on m_Case.Type.
			RadioButton rdoBtnForm = new RadioButton();
			rdoBtnForm.Text= m_LABEL_FORM;

			m_RadioButtonArray.Add(rdoBtnForm);

			// Final Declarations is offered only for FAF and BTLFAF cases.
			if (m_Case.Type == "FAF" || m_Case.Type == "BTLFAF")
			{
				RadioButton rdoBtnFinalDeclaration= new RadioButton();
				rdoBtnFinalDeclaration.Text = m_LABEL_FINAL_DECLARATIONS;

				m_RadioButtonArray.Add(rdoBtnFinalDeclaration);
			}
            // The summary is offered for DIP, FAF and their BTL forms. A FAF case with both direct
            // debit fields set gets four options. A type outside these lists gets only Form, which
            // is then pre-selected.
            if (m_Case.Type == "DIP" || m_Case.Type == "FAF" ||
                m_Case.Type == "BTLDIP" || m_Case.Type == "BTLFAF")
			{
				RadioButton rdoBtnSummary= new RadioButton();
				rdoBtnSummary.Text = m_APPLICATION_SUMMARY;

				m_RadioButtonArray.Add(rdoBtnSummary);
			}
			
			bool ableToDisplayDDInstructions = false;
			// Only FAF is checked, so a BTLFAF case never gets the direct debit option.
			switch (m_Case.Type)
			{
				case "FAF":
					string yesNoPayByDirectDebit = XmlUtils.GetAttribute(m_FormData, 
						"value", "/form/data/field[@name='yesNoPayByDirectDebit']");

					string yesNoOnlineDirectDebit = XmlUtils.GetAttribute(m_FormData, 
						"value", "/form/data/field[@name='yesNoOnlineDirectDebit']");

                    // The instruction is offered only for FAF cases whose stored fields hold
                    // exactly "1" and "2" respectively.
                    if (yesNoPayByDirectDebit == "1" && yesNoOnlineDirectDebit == "2")
						ableToDisplayDDInstructions = true;
					break;
			}
			if (ableToDisplayDDInstructions)
			{
				RadioButton rdoBtnDirectDebitInstruction= new RadioButton();
				rdoBtnDirectDebitInstruction.Text = m_LABEL_DIRECT_DEBIT_INSTRUCTION;
				m_RadioButtonArray.Add(rdoBtnDirectDebitInstruction);
			}

			// Used only to measure each caption in its button's font, so the widest one sets the
			// column width.
			Graphics graphics = grpbxChoose.CreateGraphics();
			
			float widthOfButtonText = 0;
			
			for (int arrayPos=0; arrayPos < m_RadioButtonArray.Count; arrayPos+=1)
			{
				float widthOfString = graphics.MeasureString(((RadioButton)m_RadioButtonArray[arrayPos]).Text, 
					((RadioButton)m_RadioButtonArray[arrayPos]).Font).Width;
			
				if (widthOfString > widthOfButtonText)
					widthOfButtonText = widthOfString;
			}

			// Centres the column on its widest label. A 264-pixel box and 120-pixel text give 132
			// - 60 = 72.
			int leftPositionOfButtons = 
				(grpbxChoose.Width/2) - 
				(Convert.ToInt32(widthOfButtonText)/2);
			
			// Rows start at 60 and are 30 pixels apart, so the fourth option sits at 150. Each
			// button is 20 pixels wider than the widest caption.
			for (int arrayPos=0; arrayPos < m_RadioButtonArray.Count; arrayPos+=1)
			{			
				((RadioButton)m_RadioButtonArray[arrayPos]).Top = 60 + (arrayPos * 30);
				((RadioButton)m_RadioButtonArray[arrayPos]).Height = 35;
				((RadioButton)m_RadioButtonArray[arrayPos]).Left = leftPositionOfButtons;
				((RadioButton)m_RadioButtonArray[arrayPos]).Width = Convert.ToInt32(widthOfButtonText)+20;
		
				grpbxChoose.Controls.Add((RadioButton)m_RadioButtonArray[arrayPos]);
			}

			// With only one choice it is pre-selected, so Generate works without a click.
			if (m_RadioButtonArray.Count == 1)
			{
				((RadioButton)m_RadioButtonArray[0]).Checked = true;
			}

			return;
		}

		/// <summary>
		/// Only checks that some option is chosen. DoPrinting works out which one it is.
		/// </summary>
		private void btnPrint_Click(object sender, System.EventArgs e)
		{
			bool validPrintOption = false;

			// All buttons share grpbxChoose, so at most one can be checked.
			foreach (RadioButton rdbtnPrint in m_RadioButtonArray)
			{
				if (rdbtnPrint.Checked)
				{
					validPrintOption = true;
				}
			}

			if (!validPrintOption)
			{
				DorraBex.Offline.Forms.Shared.BriterioMessageBox.Show("Please select what you wish to print.", this.Text);
				return;
			}
			try
			{
				// Exceptions from generation are shown to the user. Viewer errors in
				// PreviewPrintForm are only logged and never reach this handler.
				DoPrinting();
			}
			catch (Exception ex)
			{
				System.Diagnostics.Trace.TraceError(ex.ToString());
				DorraBex.Offline.Forms.Shared.BriterioMessageBox.Show("Failed to generate PDF \n\n" + ex.Message, 
					"Document Failed", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		/// <summary>
		/// The path form/data is evaluated from the document node, so it finds the data element
		/// under the root form element.
		/// </summary>
		private void DoPrinting()
		{
			foreach (RadioButton rdbtnPrint in m_RadioButtonArray)
			{
				if (rdbtnPrint.Checked)
				{
					// Dispatch is by button text, so each label must match its constant exactly.
					switch (rdbtnPrint.Text)
					{
						case m_LABEL_FORM:
							// The full form and the summary both go through
							// PrintFormTransformation into PreviewPrintForm. Final Declarations
							// goes to the PDF template generator instead.
							DoPrintFullForm(m_FormData.SelectSingleNode("form/data"));
							break;
						case m_LABEL_FINAL_DECLARATIONS:
							FormPdfGenerator.CreateFinalDeclarationFromTemplate(m_FormData.SelectSingleNode("form/data"));
							break;
						case m_APPLICATION_SUMMARY:
							DoPrintSummary(m_FormData.SelectSingleNode("form/data"));
							break;
						case m_LABEL_DIRECT_DEBIT_INSTRUCTION:
							ShowDirectDebitInstruction();
							// Only the direct debit option closes the dialog. The others leave it
							// open for another choice.
							Close();
							break;
					}
				}
			}
		}

		private void DoPrintSummary(XmlNode formData)
		{
			// Turns the form data into summary print markup for the document viewer.
			XmlDocument designerData = PrintFormTransformation.GetSummaryPrintMarkup(formData);
			PreviewPrintForm(designerData);
		}
        
		private void DoPrintFullForm(XmlNode formData)
		{
            XmlDocument designerData = PrintFormTransformation.GetFullFormPrintMarkup(formData);
			PreviewPrintForm(designerData);
		}

        /// <summary>
        /// Any exception from the viewer is logged and swallowed, so btnPrint_Click shows no error
        /// for it.
        /// </summary>
        private void PreviewPrintForm(XmlDocument printMarkup)
        {
            try
            {
                BriterioDocumentViewer.ShowPrintFormDocument(printMarkup);
            }
            catch (Exception ex)
            {
                Logging.Log.Error("Error Print CaseTrack", ex);
            }
        }

		#region Cancel & Done	
		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			Close();			
		}
	
		#endregion

		/// <summary>
		/// Opens the same fixed PDF whatever the case data holds.
		/// </summary>
		private void ShowDirectDebitInstruction()
		{
			ShowPDF(m_DD_INSTRUCTION_FILENAME);
		}

		/// <summary>
		/// Opening the file is left to FileUtils.ProcessStartFile.
		/// </summary>
		private void ShowPDF(string fileName)
		{
			// The file name is resolved under the documentation PDF folder, not the case data.
			FileUtils.ProcessStartFile(
				Path.Combine(Offline.Storage.StorageProviders.StorageLocator.DocumentationPDFs, fileName));
		}
	}
}
