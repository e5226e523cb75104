/*
 * Presents one applicant's employment record as a form tab. Every field property reads and writes
 * straight through to one of the registered data models (employment details, self-employment or
 * income), and its matching Visible flag asks that model whether the field is relevant. The
 * constructor registers the models and the employer-address child view model, builds the
 * add/delete commands and their buttons, and subscribes to change events on the applicant, the
 * employment record and its address. Those handlers re-announce derived values: the tab title,
 * benefits visibility and the Address Search button. Labels and headers switch wording according
 * to EmploymentStatus, and InitButtons assembles the navigation bar from the prebuilt buttons.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Controls;
using System.Windows.Input;
using DorraBex.DataModel;
using DorraBex.DataModel.Enums;
using DorraBex.DataModel.ProductTransfer;
using DorraBex.Framework.Interfaces;
using DorraBex.Framework.Validation.Attributes;
using DorraBex.Utilities;
using DorraBex.ViewModels.Attributes;
using DorraBex.ViewModels.Shared;
using DorraBex.ViewModels.Commands;
using DorraBex.ViewModels.Tabs;
using StringFrom = DorraBex.Utilities.StringUtils.StringFrom;

namespace DorraBex.ViewModels
{
	public class EmploymentDetailsViewModel : SubTabViewModelBase
	{

		#region Data Models

		/// <summary>
		/// These keys are passed to RegisterDataModel and repeated in the Passthrough attributes
		/// below, tying each property to the model registered under the same key.
		/// </summary>
		protected const string DataModelEmploymentDetails = "EmploymentDetails";
		protected const string DataModelApplicant = "Applicant";
		protected const string DataModelSelfEmployment = "SelfEmployment";
		protected const string DataModelIncome = "Income";

		/// <summary>
		/// Employment, SelfEmployment and Income all point into one record: the latter two are
		/// taken from employment.SelfEmployment and employment.Income at construction.
		/// </summary>
		protected EmploymentDetails Employment;

		protected Applicant Applicant;

		protected SelfEmployment SelfEmployment;

		protected Income Income;

		#endregion

		#region ChildViewModels

		/// <summary>
		/// Wraps employment.EmployerAddress, is exposed through EmployerAddress, and supplies the
		/// command behind the Address Search button.
		/// </summary>
		protected Employment.AddressViewModel EmployerAddressViewModel;

		#endregion

		#region Commands

		/// <summary>
		/// Built in the constructor from the applicant; the delete command also receives this
		/// employment record.
		/// </summary>
		public ICommand AddEmploymentCommand { get; set; }

		public ICommand DeleteEmploymentCommand { get; set; }

		#region Buttons

		/// <summary>
		/// Created once in the constructor and reused by every InitButtons call.
		/// </summary>
		protected ButtonGroupButton AddEmploymentButton;

		protected ButtonGroupButton DeleteEmploymentButton;
		
		#endregion


		#endregion

		#region Private Fields
		/// <summary>
		/// Chosen by _applicantIndex in TabTitle when the applicant has no name: 0 picks the first
		/// entry and 1 the second; any other index throws IndexOutOfRangeException.
		/// </summary>
		private readonly string[] _applicantTitlePrefix = { "1ST APPLICANT - ", "2ND APPLICANT - " };

		/// <summary>
		/// Stays null when built through the protected two-argument constructor, and TabTitle then
		/// always uses the name form.
		/// </summary>
		private readonly int? _applicantIndex = null;
		/// <summary>
		/// Its Visible flag is maintained by DisplayAddressSearch rather than by relevance.
		/// </summary>
		private readonly ButtonGroupButton _addressSearch;

		#endregion
		
		

		/// <summary>
		/// Order matters: models are registered before the child view model and commands, buttons
		/// come after the commands they wrap, and _addressSearch needs EmployerAddressViewModel to
		/// exist. The first DisplayAddressSearch call sets the button's starting state, because the
		/// handlers only react to later changes.
		/// </summary>
		protected EmploymentDetailsViewModel(Applicant applicant, EmploymentDetails employment)
			: base()
		{

			Applicant = RegisterDataModel(DataModelApplicant, applicant);
			Employment = RegisterDataModel(DataModelEmploymentDetails, employment);
			SelfEmployment = RegisterDataModel(DataModelSelfEmployment, employment.SelfEmployment);
			Income = RegisterDataModel(DataModelIncome, employment.Income);

			EmployerAddressViewModel = RegisterChildViewModel(
				new Employment.AddressViewModel(employment.EmployerAddress),
				() => EmployerAddress);

			AddEmploymentCommand = new AddEmploymentCommand(applicant);
			DeleteEmploymentCommand = new DeleteEmploymentCommand(applicant, Employment);

			AddEmploymentButton = new ButtonGroupButton("Add Employment", AddEmploymentCommand, Dock.Left);
			DeleteEmploymentButton = new ButtonGroupButton("Delete Employment", DeleteEmploymentCommand, Dock.Left);
			_addressSearch = new ButtonGroupButton("Address Search", EmployerAddressViewModel.AddressSearchCommand);

			// dyamically show/hide Address Search button
			DisplayAddressSearch(StringFrom.Expr(() => EmploymentStatus));

			// Status changes on the record and IsUkAddress changes on the address both re-evaluate
			// the button; other property names are filtered out inside DisplayAddressSearch.
			Employment.PropertyChanged += (o, s) => DisplayAddressSearch(s.PropertyName);
			Employment.EmployerAddress.PropertyChanged += (o, s) => DisplayAddressSearch(s.PropertyName);

			// TabTitle is computed from Forename and Surname, so a change to either must
			// re-announce it.
			Applicant.PropertyChanged += (sender, args) =>
			{
				if (args.PropertyName == StringFrom.Expr(() => applicant.Forename) || args.PropertyName == StringFrom.Expr(() => applicant.Surname))
				{
					OnPropertyChanged(StringFrom.Expr(() => TabTitle));
				}
			};

			// This catches status changes made on the model directly as well as through this view
			// model's setter, so BenefitsVisible is refreshed either way.
			Employment.PropertyChanged += (sender, args) =>
			{
				if (args.PropertyName == StringFrom.Expr(() => EmploymentStatus))
				{
					OnPropertyChanged(StringFrom.Expr(() => BenefitsVisible));
				}
			};
		}
		
		/// <summary>
		/// applicantIndex selects the tab-title prefix, 0 or 1, used when the applicant has no
		/// name.
		/// </summary>
		public EmploymentDetailsViewModel(Applicant applicant, int? applicantIndex, EmploymentDetails employment)
			: this(applicant, employment)
		{
			_applicantIndex = applicantIndex;
		}

		#region Child View Models

		// dyamically show/hide Address Search button
		private void DisplayAddressSearch(string propertyName)
		{
			DataModel.EmployerAddress nullEmployerAddress = null; // only used to get the property name
			// Recomputes only for the two property names that affect the result. The button shows
			// only for BusinessOwner, SelfEmployed or SelfEmployedFreelance with IsUkAddress
			// exactly true; for example, SelfEmployed with IsUkAddress null or false hides it.
			if (propertyName == StringFrom.Expr(() => EmploymentStatus) ||
				propertyName == StringFrom.Expr(() => nullEmployerAddress.IsUkAddress))
			{
				_addressSearch.Visible = ((Employment.EmploymentStatus == DorraBex.DataModel.Enums.EmploymentStatus.BusinessOwner ||
											Employment.EmploymentStatus == DorraBex.DataModel.Enums.EmploymentStatus.SelfEmployed ||
											Employment.EmploymentStatus == DorraBex.DataModel.Enums.EmploymentStatus.SelfEmployedFreelance) &&
											Employment.EmployerAddress.IsUkAddress == true);
			}
		}

		#endregion Child View Models

		/// <summary>
		/// False in this class; virtual so a derived view model can report otherwise.
		/// </summary>
		public virtual bool IsProductTransfer => false;

		public Employment.AddressViewModel EmployerAddress => EmployerAddressViewModel;

		/// <summary>
		/// Visibility is decided by the address child view model's own HasRelevance.
		/// </summary>
		public bool EmployerAddressVisible
		{
			get { return EmployerAddress.HasRelevance; }
		}

		/// <summary>
		/// BusinessOwner gets trading-address wording; every other status, null included, gets
		/// employer wording. The EmploymentStatus setter re-announces it.
		/// </summary>
		public string AddressHeader
		{
			get
			{
				if (EmploymentStatus == DorraBex.DataModel.Enums.EmploymentStatus.BusinessOwner)
				{
					return "Trading Address";
				}
				return "Employer's Address";
			}
		}

		public string IsUkAddressLabel
		{
			get
			{
				if (EmploymentStatus == DorraBex.DataModel.Enums.EmploymentStatus.BusinessOwner)
				{
					return "Is the trading address a UK address?";
				}
				return "Is the employer address a UK address?";
			}
		}

		#region EmploymentDetails DataModel
		/// <summary>
		/// An equal value returns early, so no notifications fire. After the write, the three
		/// status-dependent labels are re-announced, while BenefitsVisible and the Address Search
		/// button are left to the constructor's handlers on the model's change event.
		/// </summary>
		[Passthrough(DataModelEmploymentDetails)]
		[Label("Employment Status")]
		public EmploymentStatus? EmploymentStatus
		{
			get
			{
				return Employment.EmploymentStatus;
			}
			set
			{
				if (Employment.EmploymentStatus == value)
				{
					return;
				}
				Employment.EmploymentStatus = value;
				
				OnPropertyChanged(StringFrom.Expr(() => EmploymentCommencementLabel));

				OnPropertyChanged(StringFrom.Expr(() => AddressHeader));

				OnPropertyChanged(StringFrom.Expr(() => IsUkAddressLabel));
			}
		}

		/// <summary>
		/// Like the other Visible flags, this passes the property name to the model's IsRelevant.
		/// </summary>
		public virtual bool EmploymentStatusVisible
		{
			get { return Employment.IsRelevant(StringFrom.Expr(() => EmploymentStatus)); }
		}

		#endregion EmploymentDetails DataModel

		#region Income DataModel
		/// <summary>
		/// Reads and writes through Employment.Income, the same object registered as Income at
		/// construction.
		/// </summary>
		[Passthrough(DataModelIncome)]
		[Label("State Benefits")]
		public int? Benefits
		{
			get
			{
				return Employment.Income.Benefits;
			}
			set
			{
				Employment.Income.Benefits = value;
			}
		}

		/// <summary>
		/// Both conditions must hold: status Unemployed and the income model marking Benefits
		/// relevant. For example, Employed gives false whatever the relevance.
		/// </summary>
		[CollapseWhenInvisible]
		public virtual bool BenefitsVisible
		{
			get { return EmploymentStatus == DataModel.Enums.EmploymentStatus.Unemployed && Employment.Income.IsRelevant(StringFrom.Expr(() => Benefits)); }
		}

		[Passthrough(DataModelIncome)]
		[Label("Pension Income")]
		public int? PensionIncome
		{
			get
			{
				return Employment.Income.PensionIncome;
			}
			set
			{
				Employment.Income.PensionIncome = value;
			}
		}

		[CollapseWhenInvisible]
		public virtual bool PensionIncomeVisible
		{
			get { return Employment.Income.IsRelevant(StringFrom.Expr(() => PensionIncome)); }
		}

		#endregion Income DataModel

		#region EmploymentDetails DataModel
		[Passthrough(DataModelEmploymentDetails)]
		[Label("Details of employment")]
		public string DetailsOfEmployment
		{
			get
			{
				return Employment.DetailsOfEmployment;
			}
			set
			{
				Employment.DetailsOfEmployment = value;
			}
		}

		[CollapseWhenInvisible]
		public virtual bool DetailsOfEmploymentVisible
		{
			get { return Employment.IsRelevant(StringFrom.Expr(() => DetailsOfEmployment)); }
		}

		[Passthrough(DataModelEmploymentDetails)]
		[Label("Employer / Trading Name")]
		public string EmployerName
		{
			get
			{
				return Employment.EmployerName;
			}
			set
			{
				Employment.EmployerName = value;
			}
		}

		[CollapseWhenInvisible]
		public bool EmployerNameVisible
		{
			get { return Employment.IsRelevant(StringFrom.Expr(() => EmployerName)); }
		}

		[Passthrough(DataModelEmploymentDetails)]
		[Label("Nature of Business")]
		public IndustryType? IndustryType
		{
			get
			{
				return Employment.IndustryType;
			}
			set
			{
				Employment.IndustryType = value;
			}
		}

		[CollapseWhenInvisible]
		public bool IndustryTypeVisible
		{
			get { return Employment.IsRelevant(StringFrom.Expr(() => IndustryType)); }
		}

		[Passthrough(DataModelEmploymentDetails)]
		[Label("Occupation Type")]
		public OccupationType? OccupationType
		{
			get
			{
				return Employment.OccupationType;
			}
			set
			{
				Employment.OccupationType = value;
			}
		}

		[CollapseWhenInvisible]
		public bool OccupationTypeVisible
		{
			get { return Employment.IsRelevant(StringFrom.Expr(() => OccupationType)); }
		}

		[Passthrough(DataModelEmploymentDetails)]
		[Label("Occupation Details")]
		public string OccupationTypeDetails
		{
			get
			{
				return Employment.OccupationTypeDetails;
			}
			set
			{
				Employment.OccupationTypeDetails = value;
			}
		}

		[CollapseWhenInvisible]
		public bool OccupationTypeDetailsVisible
		{
			// The expression names the model's member rather than this class's property, unlike
			// the sibling flags.
			get { return Employment.IsRelevant(StringFrom.Expr(() => Employment.OccupationTypeDetails)); }
		}

		/// <summary>
		/// The label text comes from EmploymentCommencementLabel through ReferenceProperty, which
		/// the status setter re-announces.
		/// </summary>
		[Passthrough(DataModelEmploymentDetails)]
		[Label(ReferenceProperty = nameof(EmploymentCommencementLabel))]
		public DateTime? EmploymentCommencement
		{
			get
			{
				return Employment.EmploymentCommencement;
			}
			set
			{
				Employment.EmploymentCommencement = value;
			}
		}

		public string EmploymentCommencementLabel
		{
			get
			{
				// Student and BusinessOwner get their own wording; any other status, null
				// included, falls through to the employment wording.
				if (EmploymentStatus == DorraBex.DataModel.Enums.EmploymentStatus.Student)
					return "Date Started as a Student";
				if (EmploymentStatus == DorraBex.DataModel.Enums.EmploymentStatus.BusinessOwner)
					return "Date Business Established";
				return "Date Employment Started";
			}
		}

		[CollapseWhenInvisible]
		public bool EmploymentCommencementVisible
		{
			get { return Employment.IsRelevant(StringFrom.Expr(() => EmploymentCommencement)); }
		}

		[Passthrough(DataModelEmploymentDetails)]
		[Label("Employment Type")]
		public EmploymentType? EmploymentType
		{
			get
			{
				return Employment.EmploymentType;
			}
			set
			{
				Employment.EmploymentType = value;
			}
		}

		[CollapseWhenInvisible]
		public bool EmploymentTypeVisible
		{
			get { return Employment.IsRelevant(StringFrom.Expr(() => EmploymentType)); }
		}

		[Passthrough(DataModelEmploymentDetails)]
		[Label("Job title")]
		public string JobTitle
		{
			get
			{
				return Employment.JobTitle;
			}
			set
			{
				Employment.JobTitle = value;
			}
		}

		[CollapseWhenInvisible]
		public bool JobTitleVisible
		{
			get { return Employment.IsRelevant(StringFrom.Expr(() => JobTitle)); }
		}

		[Passthrough(DataModelEmploymentDetails)]
		[Label("Are you in a probationary period?")]
		public bool? InProbation
		{
			get
			{
				return Employment.InProbation;
			}
			set
			{
				Employment.InProbation = value;
			}
		}

		[CollapseWhenInvisible]
		public bool InProbationVisible
		{
			get { return Employment.IsRelevant(StringFrom.Expr(() => InProbation)); }
		}

		[Passthrough(DataModelEmploymentDetails)]
		[Label("Contact Name / Department")]
		public string EmployerContactName
		{
			get
			{
				return Employment.EmployerContactName;
			}
			set
			{
				Employment.EmployerContactName = value;
			}
		}

		[CollapseWhenInvisible]
		public bool EmployerContactNameVisible
		{
			get { return Employment.IsRelevant(StringFrom.Expr(() => EmployerContactName)); }
		}

		[Passthrough(DataModelEmploymentDetails)]
		[Label("Telephone Number")]
		public string EmployerTelephoneNumber
		{
			get
			{
				return Employment.EmployerTelephoneNumber;
			}
			set
			{
				Employment.EmployerTelephoneNumber = value;
			}
		}

		[CollapseWhenInvisible]
		public bool EmployerTelephoneNumberVisible
		{
			get { return Employment.IsRelevant(StringFrom.Expr(() => EmployerTelephoneNumber)); }
		}

		[Passthrough(DataModelEmploymentDetails)]
		[Label("Email Address")]
		public string EmployerEmailAddress
		{
			get
			{
				return Employment.EmployerEmailAddress;
			}
			set
			{
				Employment.EmployerEmailAddress = value;
			}
		}

		[CollapseWhenInvisible]
		public bool EmployerEmailAddressVisible
		{
			get { return Employment.IsRelevant(StringFrom.Expr(() => EmployerEmailAddress)); }
		}

		#endregion EmploymentDetails DataModel

		#region SelfEmployment DataModel
		/// <summary>
		/// Self-employment fields use the SelfEmployment model for both values and relevance.
		/// </summary>
		[Passthrough(DataModelSelfEmployment)]
		[Label("Basis of Trading")]
		public BasisOfTrading? BasisOfTrading
		{
			get
			{
				return SelfEmployment.BasisOfTrading;
			}
			set
			{
				SelfEmployment.BasisOfTrading = value;
			}
		}

		[CollapseWhenInvisible]
		public bool BasisOfTradingVisible
		{
			get { return SelfEmployment.IsRelevant(StringFrom.Expr(() => BasisOfTrading)); }
		}

		[Passthrough(DataModelSelfEmployment)]
		[Label("Registration Number")]
		public string RegistrationNumber
		{
			get
			{
				return SelfEmployment.RegistrationNumber;
			}
			set
			{
				SelfEmployment.RegistrationNumber = value;
			}
		}

		[CollapseWhenInvisible]
		public bool RegistrationNumberVisible
		{
			get { return SelfEmployment.IsRelevant(StringFrom.Expr(() => RegistrationNumber)); }
		}

		#endregion SelfEmployment DataModel

		public string TabTitle
		{
			get
			{
				// The name form is used when there is no index or when either name part is
				// non-empty. Only with an index and both names empty does the prefix apply; index
				// 1 then gives "2ND APPLICANT - EMPLOYMENT DETAILS".
				if (!_applicantIndex.HasValue || !String.IsNullOrEmpty(Applicant.Forename) || !String.IsNullOrEmpty(Applicant.Surname))
					return String.Format("{0} {1} - EMPLOYMENT DETAILS", Applicant.Forename, Applicant.Surname);
				
				return String.Format("{0}EMPLOYMENT DETAILS", _applicantTitlePrefix[_applicantIndex.Value]);
			}
		}

		#region "Overrides"

		/// <summary>
		/// Builds a fresh list instead of calling base.InitButtons, in the order add, delete, next,
		/// previous and then Address Search, so the base class's default buttons are not included.
		/// </summary>
		public override void InitButtons()
		{
			Buttons = new List<INavigationBarControl>();
			Buttons.Add(AddEmploymentButton);
			Buttons.Add(DeleteEmploymentButton);
			Buttons.Add(new ButtonGroupButton("_Next Step >>", NextCommand));
			Buttons.Add(new ButtonGroupButton("<< _Previous Step", PreviousCommand));

			if (_addressSearch != null)
				Buttons.Add(_addressSearch);
		}
		#endregion

		/// <summary>
		/// Left empty because dependent notifications are wired to the model events in the
		/// constructor.
		/// </summary>
		protected override void HandleLocalPropertyChanged(object sender, PropertyChangedEventArgs args)
		{
		}
	}
}
