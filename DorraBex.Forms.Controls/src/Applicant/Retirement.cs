/*
 * Shows the applicant's retirement-age field and a lending-into-retirement warning, both as an
 * inline label and as a one-time popup. Initialise stores the lists and model and subscribes to
 * employment-status, date-of-birth, retirement-age, loan-term and applicant-switch events. Every
 * one of those handlers ends in ShouldShowWarningForApplicant, which combines applicant age,
 * retirement age, the selected property's loan term and policy ages. The applicant and property
 * XML managers' selectedIndex decide which applicant and property are read, so Initialise must run
 * before any handler fires.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Linq.Expressions;
using System.Windows.Forms;
using System.Xml;
using DorraBex.DataModel;
using DorraBex.DataModel.ValidationRules;
using DorraBex.DataModel.Enums;
using DorraBex.Framework.Model;
using DorraBex.Offline.Forms.Shared;
using DorraBex.Offline.Forms.Shared.Model;
using DorraBex.Offline.Forms.Shared.Model.DIP;
using DorraBex.Offline.XmlManager;
using DorraBex.Shared.Utilities.Enums;
using DorraBex.Utilities.StringUtils;
using DorraBex.ViewModels.LegacyIntegration.TabViewModels;
using Policy = DorraBex.DataModel.ValidationRules.Constants.Policy;

namespace DorraBex.Forms.Controls.Applicant
{
	public class Retirement : SubTabNamelessContainer
	{
		/// <summary>
		/// Used both as the inline label text and as the popup body, so the two always match.
		/// </summary>
		public const string WarningMessage =
			"Please note: Applicant is lending into retirement please refer to our lending criteria for further " +
			"information. If the applicant is planning to retire in less than 10 years (or is less than 10 years " +
			"away from the age of 67) we will assess affordability for this case on the lower of the current salary " +
			"or retirement income. We will require evidence of the applicants current income and pension income.";

		private IApplicantList<IDIPApplicant> _applicantList;
		private xmlDataManager _applicantMgr;
		private IPropertyList<IDipProperty> _propertyList;
		private xmlDataManager _propertyMgr;
		private IllustrationType _illustrationType;
		/// <summary>
		/// Set after the first popup and never cleared, so each control instance shows the popup at
		/// most once.
		/// </summary>
		private bool _popupHasBeenShown;
		private NewLoanDataModel _frameworkModel;
		private Label lblRetirementNote;
		private Label lblRetirementAge;
		private TextBox tbRetirementAge;
		private Label lblRetirementWarning;

		#region Initialisation

		public Retirement()
		{
			InitializeComponent();
		}

		protected override void OnLoadInitialisation()
		{
			// The designer leaves the warning label empty, and it is filled here from the shared
			// constant.
			lblRetirementWarning.Text = WarningMessage;
		}

		/// <summary>
		///     To be called before any other method on form startup
		/// </summary>
		/// <param name="illustrationType"></param>
		/// <param name="applicantList"></param>
		/// <param name="propertyList"></param>
		/// <param name="frameworkModel"></param>
		/// <param name="applicants"></param>
		public void Initialise(
			IllustrationType illustrationType,
			IApplicantList<IDIPApplicant> applicantList,
			IPropertyList<IDipProperty> propertyList,
			NewLoanDataModel frameworkModel,
			List<ApplicantTab> applicants)
		{
			_illustrationType = illustrationType;
			_propertyList = propertyList;
			_applicantList = applicantList;
			_frameworkModel = frameworkModel;

			// The managers fetched by name supply selectedIndex, which picks the current applicant
			// and property for every later check.
			var managerDictionary = xmlManagerDictionary.getXmlManagerDictionary();
			_applicantMgr = managerDictionary.getXmlManager("applicant");
			_propertyMgr = managerDictionary.getXmlManager("property");

			// listen for employment changes to update field wording
			_frameworkModel.Applicants.AllItemsForLegacy[0].Employments.PropertyChanged +=
				(sender, args) =>
				{
					EmploymentDetails employmentDetails = null;
					// Only changes to the EmploymentStatus property refresh the label wording;
					// other employment changes are ignored.
					if (args.PropertyName == StringFrom.Expr(() => employmentDetails.EmploymentStatus))
					{
						UpdateFieldWording();
					}
				};
			_frameworkModel.Applicants.AllItemsForLegacy[1].Employments.PropertyChanged +=
				(sender, args) =>
				{
					EmploymentDetails employmentDetails = null;
					if (args.PropertyName == StringFrom.Expr(() => employmentDetails.EmploymentStatus))
					{
						UpdateFieldWording();
					}
				};

			// listen for applicant DOB changes, as this can determine whether warning is shown
			applicants[0].Personal.DateOfBirthChanged += (sender, args) =>
			{
				EnsureUserWarningHasBeenShown(0);
			};
			applicants[1].Personal.DateOfBirthChanged += (sender, args) =>
			{
				EnsureUserWarningHasBeenShown(1);
			};

			// listen to retirement age field changes, as this can determine whether warning is shown
			managerDictionary.getFieldManager("retirement_age").SubscribeFieldValidated(
				(str) =>
				{
					// A retirement-age edit re-checks only the applicant currently selected in the
					// applicant manager.
					EnsureUserWarningHasBeenShown(_applicantMgr.selectedIndex);
				});

			// listen to loan term field changes, as this can determine whether warning is shown
			managerDictionary.getFieldManager("term_of_loan").SubscribeFieldValidated(
				(str) =>
				{
					// The loan term applies to every applicant, so the parameterless overload
					// checks both of them.
					EnsureUserWarningHasBeenShown();
				});

			// keep label visibility in sync with user action
			_applicantMgr.contextChanging += (XmlNode data) =>
			{
				UpdateLabelVisibility(_applicantMgr.selectedIndex);
				UpdateFieldWording();
			};
			UpdateLabelVisibility(applicantIndex: 0);
		}

		#endregion Initialisation

		private void UpdateFieldWording()
		{
			// Leaves the wording unchanged when the selected index is beyond the model's
			// applicants, e.g. index 1 when Count is 1.
			if (_applicantMgr.selectedIndex >= _frameworkModel.Applicants.Count)
			{
				return;
			}

			// The question changes to a past-tense retirement question if any employment of the
			// selected applicant is Retired.
			lblRetirementAge.Text =
				_frameworkModel.Applicants[_applicantMgr.selectedIndex].Employments.Any(
					(emp) => emp.EmploymentStatus.HasValue && emp.EmploymentStatus.Value == EmploymentStatus.Retired)
					? "What age did you retire?"
					: "Anticipated retirement age";
		}

		#region Warning Display Logic

		private void EnsureUserWarningHasBeenShown()
		{
			bool showWarning = ShouldShowWarningForApplicant(applicantIndex: 0);
			// Applicant 1 is checked only on joint applications, and only when applicant 0 did not
			// already trigger the warning.
			if (_applicantList.IsJoint && !showWarning)
			{
				showWarning = ShouldShowWarningForApplicant(applicantIndex: 1);
			}

			ShowWarningPopup(showWarning);
			// The popup may come from either applicant, but the label reflects only the selected
			// applicant.
			UpdateLabelVisibility(_applicantMgr.selectedIndex);
		}

		private void EnsureUserWarningHasBeenShown(int applicantIndex)
		{
			bool showWarning = ShouldShowWarningForApplicant(applicantIndex);
			// Sets the label for the given index even when another applicant is selected on
			// screen.
			lblRetirementWarning.Visible = showWarning;
			ShowWarningPopup(showWarning);
		}

		private void UpdateLabelVisibility(int applicantIndex)
		{
			lblRetirementWarning.Visible = ShouldShowWarningForApplicant(applicantIndex);
		}

		private bool ShouldShowWarningForApplicant(int applicantIndex)
		{
			IDIPApplicant applicant = _applicantList[applicantIndex];
			// The loan term comes from the property chosen in the property manager, not from the
			// applicant.
			IDipProperty property = _propertyList[_propertyMgr.selectedIndex];

			int retirementAge = applicant.RetirementAge;
			int ageNow = ((IApplicant)applicant).Age;
			int loanTerm = ((IProperty)property).MortgageDetails.Term;
			// For example, age 45 with a 25-year term gives 70.
			int ageAtEndOfTerm = loanTerm + ageNow;

			// A zero value means unknown and suppresses the warning. For example, retirement age
			// 67 with age 45 and term 25 gives 70 > 67, so the warning shows. With age 40 and term
			// 20, 60 is not above 67, so the policy age range alone decides.
			return
				// retirement age must be known
				retirementAge != 0
				// age of applicant must be known
				&& ageNow != 0
				// loan term included in field information check
				&& loanTerm != 0
				// when illustration is product match, do not show warning (there is no additional affordability calc)
				&& _illustrationType != DorraBex.DataModel.Enums.IllustrationType.ProductMatch
				// when age at end of term falls within the policy age range we should show the warning
				&&
				(
					(ageAtEndOfTerm >= Policy.MaxAgeForEmployedIncome
						&& ageAtEndOfTerm <= Policy.MaxAgeAtTermForAdditionalBorrowing)
					// OR: we should show warning for retired applicant or if applicant retires prior to mortgage end
					||
					ageAtEndOfTerm > retirementAge
				);
		}

		private void ShowWarningPopup(bool showWarning)
		{
			// Returns without a popup when no warning is needed or one was already shown.
			if (!showWarning || _popupHasBeenShown)
			{
				return;
			}

			// Blocks with a modal OK box, and only afterwards marks the popup as shown.
			BriterioMessageBox.Show(
				WarningMessage,
				"DorraBex Online",
				MessageBoxButtons.OK,
				MessageBoxIcon.Exclamation);
			_popupHasBeenShown = true;
		}

		#endregion Warning Display Logic

		#region Component Designer generated code

		/// <summary>
		///     Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Disposes the designer components only on explicit disposal, before the base cleanup
			// runs.
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		/// <summary>
		///     Required method for Designer support - do not modify
		///     the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.lblRetirementNote = new System.Windows.Forms.Label();
			this.lblRetirementAge = new System.Windows.Forms.Label();
			this.tbRetirementAge = new System.Windows.Forms.TextBox();
			this.lblRetirementWarning = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// lblHeading
			// 
			this.lblHeading.Text = "ANTICIPATED RETIREMENT AGE";
			// 
			// lblSubHeading
			// 
			this.lblSubHeading.Text = "Please ensure all information provided is accurate as it could cause delay to your application";
			// 
			// lblRetirementNote
			// 
			this.lblRetirementNote.AutoSize = true;
			this.lblRetirementNote.Location = new System.Drawing.Point(8, 49);
			this.lblRetirementNote.Name = "lblRetirementNote";
			this.lblRetirementNote.Size = new System.Drawing.Size(206, 13);
			this.lblRetirementNote.TabIndex = 1029;
			this.lblRetirementNote.Text = "Anticipated retirement age of the applicant";
			// 
			// lblRetirementAge
			// 
			this.lblRetirementAge.AutoSize = true;
			this.lblRetirementAge.Location = new System.Drawing.Point(8, 80);
			this.lblRetirementAge.Name = "lblRetirementAge";
			this.lblRetirementAge.Size = new System.Drawing.Size(130, 13);
			this.lblRetirementAge.TabIndex = 1030;
			this.lblRetirementAge.Text = "Anticipated retirement age";
			// 
			// tbRetirementAge
			// 
			this.tbRetirementAge.Location = new System.Drawing.Point(202, 77);
			this.tbRetirementAge.Name = "tbRetirementAge";
			this.tbRetirementAge.Size = new System.Drawing.Size(30, 20);
			this.tbRetirementAge.TabIndex = 1031;
			// 
			// lblRetirementWarning
			// 
			this.lblRetirementWarning.Location = new System.Drawing.Point(8, 100);
			this.lblRetirementWarning.Name = "lblRetirementWarning";
			this.lblRetirementWarning.Size = new System.Drawing.Size(380, 76);
			this.lblRetirementWarning.TabIndex = 1032;
			this.lblRetirementWarning.Text = "";
			this.lblRetirementWarning.Visible = false;
			// 
			// Retirement
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.lblRetirementWarning);
			this.Controls.Add(this.tbRetirementAge);
			this.Controls.Add(this.lblRetirementAge);
			this.Controls.Add(this.lblRetirementNote);
			this.Name = "Retirement";
			this.Size = new System.Drawing.Size(775, 300);
			this.SubTitle = "Please ensure all information provided is accurate as it could cause delay to your application";
			this.Title = "ANTICIPATED RETIREMENT AGE";
			this.Controls.SetChildIndex(this.lblHeading, 0);
			this.Controls.SetChildIndex(this.lblSubHeading, 0);
			this.Controls.SetChildIndex(this.lblRetirementNote, 0);
			this.Controls.SetChildIndex(this.lblRetirementAge, 0);
			this.Controls.SetChildIndex(this.tbRetirementAge, 0);
			this.Controls.SetChildIndex(this.lblRetirementWarning, 0);
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion
	}
}
