/*
 * Shows a modal dialog listing, as radio buttons, the forms that can be pre-populated from a
 * source case, then either records the chosen target for the caller or runs the pre-population
 * itself. The constructor stores the case, the optional source form, the parent and the current
 * user, then Initialise fills the shared mRadioButtonsArray. It does this from legacy rules for
 * buy-to-let KFI and DIP sources and from the source form's valid targets, and
 * PositionRadioButtons then lays the buttons out. When a source form exists, OK only raises
 * BeforeFafPrepopulate for a resi FAF and stores the button name in FormTypeSelected. Otherwise OK
 * calls the legacy PrePopTo methods, which create a new case through Storage.PrePopulation and
 * open it via the IShowForm parent. The search index XML is read under XmlReadLock and changed
 * under XmlWriteLock when the decision certificate is viewed.
 */
using DorraBex.Offline.Auditing;
using DorraBex.Offline.CaseTracking.PrePopulation;
using DorraBex.Offline.Forms.Shared;
using DorraBex.Offline.Storage;
using DorraBex.Offline.Storage.FormIllustration;
using DorraBex.Offline.Storage.FormIllustration.Types;
using DorraBex.Offline.UserData;
using Shared = DorraBex.Offline.Forms.Shared;
using Utilities = DorraBex.Utilities;
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using DorraBex.Offline.Registration;
using DorraBex.Shared.Utilities;
using DorraBex.Offline.CaseTracking.CaseTracking;
using DorraBex.Utilities.Logging;
using DorraBex.DataModel.Enums;
using DorraBex.Shared.Utilities.Enums;

namespace DorraBex.Offline.CaseTracking.Forms
{
	/// <summary>
	/// Summary description for Generate.
	/// </summary>
	public class Generate : Form
	{
		/// <summary>
		/// Case that pre-population starts from; PrePopToFaf replaces it with the case returned by
		/// the BeforeFafPrepopulate handler.
		/// </summary>
		Case mSourceFormCase;
		/// <summary>
		/// Parent window used by the legacy paths to open the newly generated case, and passed on
		/// to PropertyManagement.
		/// </summary>
		IShowForm mMdiParent;
		/// <summary>
		/// Taken once at construction and cast to Administrator for per-feature checks; a user who
		/// is not an Administrator gets a null cast, which every check treats as allowed.
		/// </summary>
		User mUser;
		/// <summary>
		/// Buttons in display order; each button's Name holds the target form type string that the
		/// OK handler and BeginLegacyPrePopulation route on.
		/// </summary>
		ArrayList mRadioButtonsArray;
		/// <summary>
		/// Data-driven source of targets; when null, OK falls back to the legacy pre-population
		/// methods.
		/// </summary>
		private PrePopSourceForm mSourceForm;
		/// <summary>
		/// Name of the button chosen with OK when a source form exists; stays null on every other
		/// path.
		/// </summary>
		private string formTypeSelected;

		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		private System.Windows.Forms.GroupBox grpbxChoose;
		private System.Windows.Forms.Label lblIntro;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Label lblErrorMessage;
		private System.Windows.Forms.Button btnViewDecisionCertificate;
		private System.Windows.Forms.Label lblDecisionCertificate;

		/// <summary>
		/// Denotes an event handler to handle the BeforeFafPrepopulate event for this form.
		/// </summary>
		public BeforeFafPrepopulateHandler BeforeFafPrepopulate;

		/// <summary>
		/// InitializeComponent must run before Initialise, because Initialise writes label text and
		/// adds buttons to the group box created there.
		/// </summary>
		public Generate(Case formCase, PrePopSourceForm sourcePrePopForm, IShowForm mdiParent)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			mSourceForm = sourcePrePopForm;

			this.mSourceFormCase = formCase;
			this.mMdiParent = mdiParent;
			this.mUser = UserManager.ObsoleteCurrentUser;

			this.mRadioButtonsArray = new ArrayList();

			Initialise();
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Generate));
			this.grpbxChoose = new System.Windows.Forms.GroupBox();
			this.lblDecisionCertificate = new System.Windows.Forms.Label();
			this.btnViewDecisionCertificate = new DorraBex.Offline.Forms.Shared.BriterioButton();
			this.lblErrorMessage = new System.Windows.Forms.Label();
			this.lblIntro = new System.Windows.Forms.Label();
			this.btnCancel = new DorraBex.Offline.Forms.Shared.BriterioButton();
			this.btnOK = new DorraBex.Offline.Forms.Shared.BriterioButton();
			this.grpbxChoose.SuspendLayout();
			this.SuspendLayout();
			// 
			// grpbxChoose
			// 
			this.grpbxChoose.Controls.Add(this.lblDecisionCertificate);
			this.grpbxChoose.Controls.Add(this.btnViewDecisionCertificate);
			this.grpbxChoose.Controls.Add(this.lblErrorMessage);
			this.grpbxChoose.Controls.Add(this.lblIntro);
			this.grpbxChoose.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.grpbxChoose.Location = new System.Drawing.Point(16, 8);
			this.grpbxChoose.Name = "grpbxChoose";
			this.grpbxChoose.Size = new System.Drawing.Size(264, 286);
			this.grpbxChoose.TabIndex = 1;
			this.grpbxChoose.TabStop = false;
			// 
			// lblDecisionCertificate
			// 
			this.lblDecisionCertificate.Location = new System.Drawing.Point(0, 222);
			this.lblDecisionCertificate.Name = "lblDecisionCertificate";
			this.lblDecisionCertificate.Size = new System.Drawing.Size(264, 28);
			this.lblDecisionCertificate.TabIndex = 4;
			this.lblDecisionCertificate.Text = "The Decision Certificate must be viewed before you are able to proceed to a Full " +
				"Application";
			this.lblDecisionCertificate.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.lblDecisionCertificate.Visible = false;
			// 
			// btnViewDecisionCertificate
			// 
			this.btnViewDecisionCertificate.Location = new System.Drawing.Point(58, 256);
			this.btnViewDecisionCertificate.Name = "btnViewDecisionCertificate";
			this.btnViewDecisionCertificate.Size = new System.Drawing.Size(148, 23);
			this.btnViewDecisionCertificate.TabIndex = 3;
			this.btnViewDecisionCertificate.Text = "&View Decision Certificate";
			this.btnViewDecisionCertificate.UseVisualStyleBackColor = false;
			this.btnViewDecisionCertificate.Visible = false;
			this.btnViewDecisionCertificate.Click += new System.EventHandler(this.btnViewDecisionCertificate_Click);
			// 
			// lblErrorMessage
			// 
			this.lblErrorMessage.Location = new System.Drawing.Point(16, 164);
			this.lblErrorMessage.Name = "lblErrorMessage";
			this.lblErrorMessage.Size = new System.Drawing.Size(236, 47);
			this.lblErrorMessage.TabIndex = 2;
			// 
			// lblIntro
			// 
			this.lblIntro.Location = new System.Drawing.Point(16, 24);
			this.lblIntro.Name = "lblIntro";
			this.lblIntro.Size = new System.Drawing.Size(236, 40);
			this.lblIntro.TabIndex = 1;
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(150, 300);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(82, 23);
			this.btnCancel.TabIndex = 515;
			this.btnCancel.Text = "&Cancel";
			this.btnCancel.UseVisualStyleBackColor = false;
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// btnOK
			// 
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.None;
			this.btnOK.Location = new System.Drawing.Point(60, 300);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(82, 23);
			this.btnOK.TabIndex = 516;
			this.btnOK.Text = "&OK";
			this.btnOK.UseVisualStyleBackColor = false;
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// Generate
			// 
			this.AcceptButton = this.btnOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.SystemColors.Window;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(294, 332);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.grpbxChoose);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = DorraBex.Utilities.Properties.Resources.ApplicationIcon;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(300, 300);
			this.Name = "Generate";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Pre-populate new form";
			this.grpbxChoose.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Sets the intro text, builds the button list from the legacy rules and the source form,
		/// and lays the buttons out last so that all of them share one layout.
		/// </summary>
		private void Initialise()
		{
			// An empty CaseID makes the intro name only the form's display type instead of a case
			// number.
			if (mSourceFormCase.CaseID.Length == 0)
			{
				this.lblIntro.Text = "Please choose what to pre-populate from this " + this.mSourceFormCase.DisplayType + ":";
			}
			else
			{
				this.lblIntro.Text = "Please choose what to pre-populate from case " + this.mSourceFormCase.CaseID + " (" + this.mSourceFormCase.DisplayType + "):";
			}

            // The source case's form type and illustration type decide which legacy builder runs;
            // only buy-to-let KFI and buy-to-let DIP sources get legacy buttons here.
            IFormIllustration formIllustration = FormTypeUtils.GetFormIllustration(mSourceFormCase);

            switch (formIllustration.FormType)
            {
                case DorraBex.DataModel.Enums.FormType.Kfi:
                    if (formIllustration.IllustrationType.Equals(DorraBex.DataModel.Enums.IllustrationType.BuyToLet))
                        BuildKfiRadioButtons();
                    break;
                case DorraBex.DataModel.Enums.FormType.Dip:
                    if (formIllustration.IllustrationType.Equals(DorraBex.DataModel.Enums.IllustrationType.BuyToLet))
                        BuildDipRadioButtons();
                    break;
            }

            // The source form's targets are appended after any legacy buttons, and error text and
            // FAF disabling apply only on this path.
            if (mSourceForm != null)
            {
                PrePopTargets prePopTargets = mSourceForm.GetValidPrePopTargets();
                RadioButton newButton = null;
                foreach (PrePopTarget prePopTarget in prePopTargets)
                {
                    newButton = new System.Windows.Forms.RadioButton();
                    newButton.Name = prePopTarget.TargetName;
                    newButton.Text = prePopTarget.TargetText;
                    mRadioButtonsArray.Add(newButton);
                    // For a DIP source, a FAF among the valid targets may reveal the
                    // decision-certificate controls, subject to the checks in
                    // ShowDipDecisionControls.
                    if (formIllustration.FormType.Equals(DorraBex.DataModel.Enums.FormType.Dip))
                    {
                        if (prePopTarget.TargetFormIllustration.FormType.Equals(DorraBex.DataModel.Enums.FormType.Faf))
                        {
                            ShowDipDecisionControls();
                        }
                    }
                }
                ShowFormInformation();
                DisableRadioButtons();
            }
			PositionRadioButtons();
		}

        /// <summary>
        /// Both controls appear together only when the decision is accepted and the certificate
        /// file exists on disk; otherwise both are hidden.
        /// </summary>
        private void ShowDipDecisionControls()
        {
            bool showDecisionControls = mSourceFormCase.Decision == CaseTrackingConstants.DECISION_ACCEPTED
                && File.Exists(mSourceFormCase.DecisionCertificate);

            this.lblDecisionCertificate.Visible = showDecisionControls;
            this.btnViewDecisionCertificate.Visible = showDecisionControls;
        }

		/// <summary>
		/// Puts an error message from the invalid targets into lblErrorMessage.
		/// </summary>
		private void ShowFormInformation()
		{
			// Select all the invalid links to display the error messages
			PrePopTargets prePopTargets = mSourceForm.GetInvalidPrePopTargets();
			// The inner break stops at the first condition that has a message, but this loop
			// continues. The label therefore ends up with that message from the last invalid
			// target that has one, and keeps earlier text if none has one.
			foreach (PrePopTarget prePopTarget in prePopTargets)
			{
				PrePopConditions prePopConditions = prePopTarget.GetInvalidConditions();
				foreach (IPrePopCondition condition in prePopConditions)
				{
					String errorMessage = condition.ErrorMessage;
					if ((condition != null) && (!String.IsNullOrEmpty(errorMessage)))
					{
						lblErrorMessage.Text = condition.ErrorMessage;
						break;
					}
				}
			}
		}

		/// <summary>
		/// Applies only to a DIP whose decision is accepted and whose certificate file exists. In
		/// that case the FAF button is disabled until the index records that the certificate was
		/// viewed, and btnViewDecisionCertificate_Click re-enables it.
		/// </summary>
		private void DisableRadioButtons()
		{
			// DIP decision accepted pre-pop to FAF only if the decision certificate has been viewed
			if (this.mSourceFormCase.Type == raldaroFormType.DIP.ToString() && this.mSourceFormCase.Decision == CaseTrackingConstants.DECISION_ACCEPTED)
			{
				// if the decision certificate is missing exit out of this code
				if(!File.Exists(this.mSourceFormCase.DecisionCertificate))
					return;

				using (XmlReadLock readLock = SearchIndex.Instance.Read())
				{
					// The XPath union matches either the document element or a property element
					// carrying this caseID; the first match in document order is used.
					XmlNode nodeForm = readLock.Data.SelectSingleNode(string.Format("/index/document[caseID='{0}']|index/document/properties/property[caseID='{0}']", this.mSourceFormCase.CaseID));
					XmlNode certificateViewedNode = nodeForm.SelectSingleNode("decisionCertHasBeenViewed");

					// A missing flag or the text "0" counts as not viewed; any other value leaves
					// the FAF button enabled.
					if (certificateViewedNode == null || certificateViewedNode.InnerText == "0")
					{
						foreach (RadioButton button in this.mRadioButtonsArray)
						{
							if (button.Name == raldaroFormType.FAF.ToString())
							{
								button.Enabled = false;
								break;
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Adds a button to repeat the DIP. For an accepted decision that is still within the
		/// timeout, it also adds Illustration and Full App buttons, each subject to the user's
		/// permissions.
		/// </summary>
		private void BuildDipRadioButtons()
		{
			RadioButton newButton = null;

			Administrator admin = this.mUser as Administrator;

			//sales administrators allow ai access regards
			if (admin == null || admin.AllowAIPFunctionality || admin.AllowBuyToLet)
			{
				newButton = new RadioButton();
				newButton.Name = this.mSourceFormCase.Type;
				newButton.Text = this.mSourceFormCase.DisplayType;
				mRadioButtonsArray.Add(newButton);
			}

			// Decision is an int on the case, so the enum value is cast for the comparison.
			if (this.mSourceFormCase.Decision == (int)Decision.Accept)
			{
				// This starting value is always overwritten by the TryParse below.
				double ageInDaysValueForDipAcceptDecisionTimeoutInSeconds = 90;

				// Get the DIP Decision timeout
				string dipDecisionTimeoutInSeconds = ReferenceDataManager.ObsoleteGetSystemParameter(ReferenceDataManager.DIP_ACCEPT_DECISION_TIMEOUT);

				// AllowDecimalPoint with the current culture rejects signs and group separators.
				// On any parse failure TryParse sets the value to 0, so the age check below is
				// skipped.
				double.TryParse(dipDecisionTimeoutInSeconds, NumberStyles.AllowDecimalPoint, NumberFormatInfo.CurrentInfo, out ageInDaysValueForDipAcceptDecisionTimeoutInSeconds);

				if (ageInDaysValueForDipAcceptDecisionTimeoutInSeconds > 0)
				{
					DateTime todaysDate = DateTime.Today;
					// Only the date part of DecisionDate is used, and the parameter is added as
					// days. For example, a decision on 1 March plus 90 gives 30 May, so from 31
					// May on the message shows.
					DateTime decisionDateAddedToAgeInSeconds = new DateTime(this.mSourceFormCase.DecisionDate.Year, this.mSourceFormCase.DecisionDate.Month, this.mSourceFormCase.DecisionDate.Day).AddDays(ageInDaysValueForDipAcceptDecisionTimeoutInSeconds);
					if (todaysDate > decisionDateAddedToAgeInSeconds)
					{
						lblErrorMessage.Text = "This application can not be progressed as the decision certificate is " +
							"more than " + ageInDaysValueForDipAcceptDecisionTimeoutInSeconds.ToString() + " days old. To proceed please pre-populate to a new DIP.";

						// Returning here leaves only the repeat-DIP button, if one was added, and
						// skips the KFI and FAF buttons.
						return;
					}
				}

				//sales administrators allow ai access regards
				if (admin == null || admin.AllowKFIFunctionality)
				{
					newButton = new RadioButton();
					newButton.Name = "KFI";
					// The button is named "KFI" for both source types; only its text differs for
					// BTLDIP.
					newButton.Text = this.mSourceFormCase.Type == "BTLDIP" ? "BTL Illustration" : "Illustration";
					mRadioButtonsArray.Add(newButton);
				}

                if (this.mSourceFormCase.Decision == (int)Decision.Accept)
                {
                    using (XmlReadLock readLock = SearchIndex.Instance.Read())
                    {
                        // don't create a button if there is already a faf!
                        XmlNode formNode = readLock.Data.SelectSingleNode(string.Format("/index/document[caseID='{0}' and (type='FAF' or type='BTLFAF')]", this.mSourceFormCase.CaseID));
                        if (formNode == null)
                        {
                            if (admin == null || admin.AllowFAFFunctionality || admin.AllowBuyToLet)
                            {
                                newButton = new RadioButton();
                                newButton.Name = "FAF";
                                // The name is "FAF" even for a BTL source, so
                                // BeginLegacyPrePopulation sends it to PrePopToFaf, which picks
                                // FAF or BTLFAF from the source type.
                                newButton.Text = this.mSourceFormCase.Type == "DIP" ? "Full App" : "BTL FAF";
                                mRadioButtonsArray.Add(newButton);

                                // if the decision certificate has not been viewed disable the FAF
                                XmlNode nodeForm = readLock.Data.SelectSingleNode(string.Format("/index/document[caseID='{0}']|index/document/properties/property[caseID='{0}']", this.mSourceFormCase.CaseID));
                                XmlNode certificateViewedNode = nodeForm.SelectSingleNode("decisionCertHasBeenViewed");

                                // Only disable FAF button if a normal DIP.  For BTL we pop to the FAF and prompt
                                if ((certificateViewedNode == null || certificateViewedNode.InnerText != "1") && this.mSourceFormCase.Type == "DIP")
                                {
                                    foreach (RadioButton button in this.mRadioButtonsArray)
                                    {
                                        if (button.Name == "FAF")
                                        {
                                            button.Enabled = false;
                                            break;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
			}
		}

		/// <summary>
		/// Adds the illustration button and, for a completed transaction with one or two
		/// applicants, a DIP button when no DIP exists yet and the user is permitted.
		/// </summary>
		private void BuildKfiRadioButtons()
		{
            RadioButton newButton = null;

			Administrator admin = this.mUser as Administrator;
			string btl = string.Empty;

			// The "BTL " prefix feeds the text of both buttons below.
			if ( mSourceFormCase.IsBuyToLetKFI  )
			{
				btl = "BTL ";
			}

			//sales administrators allow Kfi access
			if (admin == null || admin.AllowKFIFunctionality)
			{
				newButton = new RadioButton();
				newButton.Name = this.mSourceFormCase.Type;
				newButton.Text = string.Format ("{0}Illustration", btl);
				mRadioButtonsArray.Add(newButton);
			}

            if (this.mSourceFormCase.TransactionStatus.Equals("Complete"))
            {
                if (admin == null || admin.AllowAIPFunctionality)
                {
                    if (mSourceFormCase.NumberOfApplicants > 0 && mSourceFormCase.NumberOfApplicants < 3)
                    {
                        bool showDipButton = true;

                        if (string.IsNullOrEmpty(this.mSourceFormCase.CaseID) == false)
                        {
                            // The '+' is trimmed only to test the length, and the substring is
                            // taken from the untrimmed ID. For example, "ABCD12345678" gives
                            // "12345678", while an ID of at most 8 characters after trimming is
                            // used as trimmed.
                            string caseID = this.mSourceFormCase.CaseID.TrimStart('+');
                            if (caseID.Length > 8)
                            {
                                caseID = this.mSourceFormCase.CaseID.Substring(4, 8);
                            }

                            using (XmlReadLock readLock = SearchIndex.Instance.Read())
                            {
                                // don't create a button if there is already a dip!
                                XmlNode formNode = readLock.Data.SelectSingleNode(string.Format("/index/document[caseID='{0}' and (type='DIP' or type='BTLDIP')]", caseID));
                                if (formNode != null)
                                {
                                    showDipButton = false;
                                }
                            }
                        }

                        // A buy-to-let KFI gets a DIP button only when the BTL DIP system option
                        // is on.
                        if (showDipButton && this.mSourceFormCase.IsBuyToLetKFI)
                        {
                            showDipButton = SystemOptions.IsBtlDipEnabled;
                        }

                        if (showDipButton)
                        {
                            newButton = new RadioButton();
                            // The name is BTLDIP or DIP, so BeginLegacyPrePopulation routes it to
                            // PrePopToDip with the matching target.
                            newButton.Name = this.mSourceFormCase.IsBuyToLetKFI ? raldaroFormType.BTLDIP.ToString() : raldaroFormType.DIP.ToString();
                            newButton.Text = string.Format("{0}DIP", btl);
                            mRadioButtonsArray.Add(newButton);
                        }
					}
				}
			}
		}

	/// <summary>
	/// Creates a DIP from a DIP or BTLDIP source via GenerateForm, or from a KFI via GenerateDip,
	/// and opens it in the parent. Permission exceptions show their own message, and other
	/// exceptions are traced and reported generically.
	/// </summary>
	private void PrePopToDip(string targetFormName)
	{
		formLoadResult loadResult = formLoadResult.Success;
		StorageManager storageManager = new StorageManager();

		try
		{
			string newCaseId = string.Empty;
			string key = string.Empty;
			raldaroFormType sourceFormType;

			switch (this.mSourceFormCase.Type)
			{
				case "DIP":
				case "BTLDIP":
					// to dip
					newCaseId = string.Empty;
					// The storage key is the type followed by the form ID; for example, type "DIP"
					// and FormID 42 give "DIP42".
					key = this.mSourceFormCase.Type + this.mSourceFormCase.FormID;

					sourceFormType =
						(this.mSourceFormCase.Type == raldaroFormType.DIP.ToString())
						? raldaroFormType.DIP
						: raldaroFormType.BTLDIP;

					// Source and target types are the same, so this copies the DIP into a new case
					// of its own type.
					loadResult = Storage.PrePopulation.GenerateForm(storageManager, sourceFormType, sourceFormType, key, out newCaseId, mUser);

					if (loadResult == formLoadResult.Success)
					{
						mMdiParent.ShowForm(
							this.mSourceFormCase.Type,
							newCaseId,
							false,
							true);
					}
					else if (loadResult == formLoadResult.TimeoutExceeded)
					{
						// On timeout, the text that GenerateForm left in newCaseId is shown as the
						// message itself.
						BriterioMessageBox.Show(
							newCaseId);
					}
					else
					{
						BriterioMessageBox.Show(
							"Error pre-populating DIP from DIP.",
							"Pre-populate Error");
					}
					break;

				case "KFI":
					// to dip
					newCaseId = Storage.PrePopulation.GenerateDip(storageManager, this.mSourceFormCase.Type + this.mSourceFormCase.FormID, mUser, targetFormName == raldaroFormType.BTLDIP.ToString());

					if (newCaseId != string.Empty)
					{
							// The new case opens under the chosen target name, not under the
							// source type.
							mMdiParent.ShowForm(
								targetFormName,
								newCaseId,
								false,
								true);
					}
					else
					{
						BriterioMessageBox.Show(
							string.Format("Error pre-populating {0}.", targetFormName),
							"Pre-populate Error");
					}
					break;
			}
		}
		catch (FsaPermissionPrePopException exception)
		{
			BriterioMessageBox.Show(exception.Message, "DorraBex Online Information");
		}
		catch (Exception e)
		{
			Trace.Write(e);
			BriterioMessageBox.Show(
				"Error pre-populating DIP.", "Pre-populate Error");
		}
	}

	/// <summary>
	/// Lets the handler veto or replace the case, asks for confirmation when a BTL DIP has declined
	/// properties, then generates a FAF and opens it as FAF or BTLFAF.
	/// </summary>
	private void PrePopToFaf()
	{
		StorageManager storageManager = new StorageManager();

		try
		{
			if (BeforeFafPrepopulate != null)
			{
				BeforeFafPrepopulateEventArgs eventArgs = new BeforeFafPrepopulateEventArgs(mSourceFormCase);
				BeforeFafPrepopulate(this, eventArgs);
				// Any status other than None closes the dialog without generating anything.
				if (eventArgs.Status != BeforeFafPrepopulateEventArgs.EventStatus.None)
				{
					Close();
					return;
				}
				// The rest of the method, including the storage key, uses the case returned by the
				// handler.
				mSourceFormCase = eventArgs.Case;
			}

			// check property decisions
			if (mSourceFormCase.Type == raldaroFormType.BTLDIP.ToString())
			{
				// check for a declined property and ask if the user is sure that they want to proceed

				bool declinedProperty = false;
				// A single declined property is enough to trigger the prompt.
				foreach (Storage.Property property in mSourceFormCase.PropertyList)
				{
					if (property.Decision == (int) Decision.Decline)
					{
						declinedProperty = true;
						break;
					}
				}

				if (declinedProperty)
				{
					string message = "Properties within this application have been declined. Proceeding to Full Application will result in these properties being removed from the application.\nDo you wish to continue to Full Application?";
					// prompt for confirmation
					DialogResult result = BriterioMessageBox.Show(
						message,
						"DorraBex Online",
						MessageBoxButtons.YesNo,
						MessageBoxIcon.Question);

					// Answering No closes the dialog without generating anything.
					if (result == DialogResult.No)
					{
						Close();
						return;
					}
				}
			}

			string newCaseId = Storage.PrePopulation.GenerateFaf(storageManager, this.mSourceFormCase.Type + this.mSourceFormCase.FormID, mUser);
			if (newCaseId != string.Empty)
			{
				// A "DIP" source opens as FAF, and every other source type opens as BTLFAF.
				if(this.mSourceFormCase.Type == raldaroFormType.DIP.ToString())
				{
					mMdiParent.ShowForm(
						raldaroFormType.FAF.ToString(),
						newCaseId,
						false,
						true);
				}
				else
				{
					mMdiParent.ShowForm(
						raldaroFormType.BTLFAF.ToString(),
						newCaseId,
						false,
						true);
				}
			}
			else
			{
				BriterioMessageBox.Show(
					"Error pre-populating FAF.", "Pre-populate Error");
			}
		}
		catch (FsaPermissionPrePopException exception)
		{
			BriterioMessageBox.Show(exception.Message, "DorraBex Online Information");
		}
		catch (Exception e)
		{
			Trace.Write(e);
			BriterioMessageBox.Show(
				"Error pre-populating FAF.", "Pre-populate Error");
		}

	}

	/// <summary>
	/// Branches on the source type. A KFI is copied and its reference number reset from the index,
	/// a BTLDIP opens property management, and a DIP generates a KFI.
	/// </summary>
	private void PrePopToKfi()
	{
		formLoadResult loadResult = formLoadResult.Success;
		StorageManager storageManager = new StorageManager();

		try
		{
			string newCaseId = string.Empty;
			string key = string.Empty;

			// to kfi
            switch (this.mSourceFormCase.Type)
            {
                case "KFI":
                    newCaseId = string.Empty;
                    key = this.mSourceFormCase.Type + this.mSourceFormCase.FormID;

                    loadResult = Storage.PrePopulation.GenerateForm(storageManager, raldaroFormType.KFI, raldaroFormType.KFI, key, out newCaseId, mUser);

                    if (loadResult == formLoadResult.Success)
                    {
                        // Reads the generated form back from storage under the "KFI" prefix so its
                        // referenceNumber field can be changed.
                        XmlDocument xmlDoc = (XmlDocument)storageManager.GetData("KFI" + newCaseId);
                        XmlNode referenceNo = xmlDoc.SelectSingleNode("/form/data/field[@name='referenceNumber']");
                        if (referenceNo != null)
                        {
                            using (XmlReadLock readLock = SearchIndex.Instance.Read())
                            {
                                XmlDocument dictionary = readLock.Data;
                                // FormID is inserted unquoted, so the index value is compared as a
                                // number.
                                XmlNode formNode = dictionary.SelectSingleNode("/index/document[formID=" + this.mSourceFormCase.FormID + "]");
                                if (formNode != null)
                                {
                                    string transactionStatus = XmlUtils.GetInnerText(formNode, "transactionStatus");
                                    string caseId = XmlUtils.GetInnerText(formNode, "caseID");
                                    string refenceNumber = string.Empty;

                                    // For example, status "1" with caseId "ABCDEFGHIJKLMNOP" gives
                                    // "ABCDEFGHIJKL". Status "0" keeps the whole ID, status "3"
                                    // clears it, and any other status leaves it empty.
                                    switch (transactionStatus)
                                    {
                                        case "0":
                                            refenceNumber = caseId;
                                            break;

                                        case "1":
                                        case "2":
                                            refenceNumber = caseId.Substring(0, 12);
                                            break;

                                        case "3":
                                            refenceNumber = "";
                                            break;
                                    }

                                    referenceNo.InnerText = refenceNumber;

                                    // Writing the data node back means the form opened below shows
                                    // the new reference; without an index entry the copy is left
                                    // unchanged.
                                    storageManager.Add("KFI" + newCaseId, xmlDoc.SelectSingleNode("/form/data"));
                                }
                            }
                        }
                        mMdiParent.ShowForm(
                            raldaroFormType.KFI.ToString(),
                            newCaseId,
                            false,
                            true);
                    }
                    else if (loadResult == formLoadResult.TimeoutExceeded)
                    {
                        BriterioMessageBox.Show(
                            newCaseId);
                    }
                    else
                    {
                        BriterioMessageBox.Show(
                            "Error pre-populating Illustration from Illustration.", "Pre-populate Error");
                    }
                    break;

                case "BTLDIP":
                    // open the property management and load either the next property or all of them to we can select a property to pop to
                    var form = new PropertyManagement(this.mMdiParent, PropertyFormMode.DIPPrepop);
                    form.SetPropertyData(this.mSourceFormCase);
                    form.ShowDialog(this);
                    break;

                case "DIP":
                    // to kfi
                    newCaseId = Storage.PrePopulation.GenerateKfi(storageManager, this.mSourceFormCase.Type + this.mSourceFormCase.FormID, mUser, 1, raldaroFormType.DIP);

                    if (newCaseId != string.Empty)
                    {
                        mMdiParent.ShowForm(
                            "KFI",
                            newCaseId,
                            false,
                            true);
                    }
                    else
                    {
                        BriterioMessageBox.Show(
                            "Error pre-populating Illustration.",
                            "Pre-populate Error");
                    }
                    break;
            }
		}
		catch (FsaPermissionPrePopException exception)
		{
			BriterioMessageBox.Show(exception.Message, "DorraBex Online Information");
		}
		catch
		{
			BriterioMessageBox.Show(
				"Error pre-populating Illustration.", "Pre-populate Error");
		}
	}

		#region COMMENT LEGACY CODE
		// ================================= Legacy ==================================================
		private void BeginLegacyPrePopulation(string targetFormName)
		{
			if (targetFormName == raldaroFormType.DIP.ToString() || 
				targetFormName == raldaroFormType.BTLDIP.ToString() )
			{
				PrePopToDip(targetFormName);
			}
			else if (targetFormName == raldaroFormType.FAF.ToString() || 
					targetFormName == raldaroFormType.BTLFAF.ToString()) 
			{
				PrePopToFaf();
			}
			else if (targetFormName == raldaroFormType.KFI.ToString())  
			{
				PrePopToKfi();
			}
		}	
		#endregion

		/// <summary>
		/// An empty message is replaced with a generic one, and the dialog's title is used as the
		/// caption.
		/// </summary>
		private void ShowErrorMessage(string errorMessage)
		{
			if (errorMessage.Length == 0) errorMessage = "Error pre-populating form.";
			DorraBex.Offline.Forms.Shared.BriterioMessageBox.Show(errorMessage, this.Text);
		}

		/// <summary>
		/// Sizes every button to the widest measured text plus 20, centres the column in the group
		/// box, and stacks the buttons 25 pixels apart from a top of 75.
		/// </summary>
		private void PositionRadioButtons()
		{
			Graphics graphic = grpbxChoose.CreateGraphics();
			float buttonWidth = 0;

			for (int i = 0; i < mRadioButtonsArray.Count; i++)
			{
				float width = graphic.MeasureString(((RadioButton)mRadioButtonsArray[i]).Text, ((RadioButton)mRadioButtonsArray[i]).Font).Width;

				if (width > buttonWidth)
				{
					buttonWidth = width;
				}
			}

			buttonWidth += 20;   // give a little more room

			// For example, a widest text of 80.4 becomes 100.4 and then 100, so the left margin is
			// 264 / 2 - 100 / 2 = 82.
			int leftMargin = grpbxChoose.Width / 2 - Convert.ToInt32(buttonWidth) / 2;

			for (int i = 0; i < mRadioButtonsArray.Count; i++)
			{
				((RadioButton)mRadioButtonsArray[i]).Top = 75 + (i * 25);
				((RadioButton)mRadioButtonsArray[i]).Left = leftMargin;
				grpbxChoose.Controls.Add((RadioButton)mRadioButtonsArray[i]);
			}

			// With exactly one option it is pre-checked, so OK works without a click.
			if (mRadioButtonsArray.Count == 1)
			{
				((RadioButton)mRadioButtonsArray[0]).Checked = true;
			}
		}

		/// <summary>
		/// Finds the checked button and either records its name for the caller or runs legacy
		/// generation, then closes the dialog with OK.
		/// </summary>
		private void btnOK_Click(object sender, EventArgs e)
		{
			// Disabling OK blocks a second click while generation runs; it is enabled again at the
			// end of the handler.
			this.btnOK.Enabled = false;

			RadioButton chosenRadioButton = null;
			foreach (RadioButton button in mRadioButtonsArray)
			{
				if (button.Checked)
				{
					chosenRadioButton = button;
					break;
				}
			}

			// With nothing checked the dialog stays open and DialogResult is left unchanged.
			if (chosenRadioButton == null)
			{
				ShowErrorMessage("Please select which form you wish to pre-populate.");
			}
			else
			{
				string targetFormName = chosenRadioButton.Name;
                raldaroFormType targetType = FormTypeUtils.GetRaldaroFormTypeFromString(targetFormName);
                // The target illustration is used only to decide whether the AML check event is
                // raised.
                IFormIllustration targetFormIllustration = FormTypeUtils.GetTargetFormIllustration(mSourceFormCase, targetType);
				Cursor.Current = Cursors.WaitCursor;

				if (mSourceForm != null)
				{
					// Check if this prepopulation requires AML validation first
                    if (targetFormIllustration.GetType() == typeof(ResiFaf) && BeforeFafPrepopulate != null)
					{
						BeforeFafPrepopulateEventArgs eventArgs = new BeforeFafPrepopulateEventArgs(mSourceFormCase);
						BeforeFafPrepopulate(this, eventArgs);
						if (eventArgs.Status != BeforeFafPrepopulateEventArgs.EventStatus.None)
						{
							Close();
							return;
						}
						// The updated case goes onto the source form, and mSourceFormCase keeps
						// the original.
						mSourceForm.SourceFormCase = eventArgs.Case;
					}

					// Mark form as selected so completion of the wizard, open the correct form
					formTypeSelected = targetFormName;
				}
				else
				{
					// Old prepopulation
					BeginLegacyPrePopulation(targetFormName);
				}

				Cursor.Current = Cursors.Default;
				
				// Setting DialogResult closes the modal dialog; OK is set even when legacy
				// generation reported an error.
				this.DialogResult = DialogResult.OK;
			}
			this.btnOK.Enabled = true;
		}

		/// <summary>
		/// The button's DialogResult is Cancel, so the dialog result is Cancel when it closes.
		/// </summary>
		private void btnCancel_Click(object sender, EventArgs e)
		{
			this.Close();
		}

        /// <summary>
        /// Opens the certificate PDF, records in the search index that it was viewed, then enables
        /// the FAF button for a plain DIP source. An empty path shows an error, and an IOException
        /// is logged and shown.
        /// </summary>
        private void btnViewDecisionCertificate_Click(object sender, EventArgs e)
        {
            try
            {
                if (mSourceFormCase.DecisionCertificate != string.Empty)
                {
                    DorraBex.Offline.Forms.Shared.Utilities.OpenPDFDocument(mSourceFormCase.DecisionCertificate);

                    using (XmlWriteLock writeLock = SearchIndex.Instance.CheckOut(true))
                    {
                        // Unlike the read queries, this matches only a DIP or BTLDIP document
                        // element for the caseID.
                        XmlNode nodeForm = writeLock.Data.SelectSingleNode(string.Format("/index/document[caseID='{0}' and (type='DIP' or type='BTLDIP')]", this.mSourceFormCase.CaseID));
                        XmlNode certificateViewedNode = nodeForm.SelectSingleNode("decisionCertHasBeenViewed");
                        if (certificateViewedNode == null)
                        {
                            // The flag is appended as a child element when missing, so later reads
                            // by DisableRadioButtons and BuildDipRadioButtons find "1".
                            nodeForm.InnerXml += "<decisionCertHasBeenViewed>1</decisionCertHasBeenViewed>";
                        }
                        else
                        {
                            certificateViewedNode.InnerText = "1";
                        }
                    }

                    // the certificate has now been viewed so the FAF can be selected
                    foreach (Control control in grpbxChoose.Controls)
                    {
                        RadioButton radioButton = control as RadioButton;
                        if (radioButton != null
                            && this.mSourceFormCase.Type == raldaroFormType.DIP.ToString()
                            && radioButton.Name == raldaroFormType.FAF.ToString())
                        {
                            radioButton.Enabled = true;
                            break;
                        }
                    }
                }
                else
                {
                    BriterioMessageBox.Show("The PDF Decision Certificate document could not be found.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            catch (IOException ioEx)
            {
                string message = "Error opening the Decision Certificate document (" + mSourceFormCase.DecisionCertificate + ")";
                Logging.Log.Error(message, ioEx);
                BriterioMessageBox.Show(message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

		/// <summary>
		/// Null unless OK was pressed with a source form present; otherwise it holds the chosen
		/// button's name.
		/// </summary>
		public string FormTypeSelected
		{
			get { return formTypeSelected; }
		}
	}
}
