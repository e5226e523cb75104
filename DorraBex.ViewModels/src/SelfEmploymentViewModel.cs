using System;
using System.ComponentModel;
using DorraBex.DataModel;
using DorraBex.DataModel.ProductTransfer;
using DorraBex.Framework.Interfaces;
using DorraBex.Framework.Model;
using DorraBex.Framework.Validation.Attributes;
using DorraBex.Utilities;
using DorraBex.ViewModels.Employment;
using DorraBex.ViewModels.Shared;
using DorraBex.ViewModels.Tabs;
using StringUtils = DorraBex.Utilities.StringUtils;

namespace DorraBex.ViewModels
{
    /// <summary>
    /// Represents the view model for a <see cref="SelfEmployment"/>
    /// </summary>
    /// <remarks>
    /// Contains 2 distinct <see cref="RegisteredViewModel"/>'s One for the parent class One for a contained Address object within the Main Model.
    /// Title integration with Client surname and forename
    /// </remarks>
    public class SelfEmploymentViewModel : SubTabViewModelBase
    {
        private readonly SelfEmployment _dataModel;
        private readonly Applicant _applicant;
        private readonly int? _applicantIndex;
        private readonly AddressViewModel _accountantAddressViewModel;
        private readonly ButtonGroupButton _addressSearch;

        private readonly string[] _applicantTitlePrefix = new[] { "1ST APPLICANT - ",
            "2ND APPLICANT - " };

        /// <summary>
        /// Initializes a new instance of the <see cref="SelfEmploymentViewModel"/> class.
        /// </summary>
        /// <param name="applicant">the applicant object that is used in conjnction with this field</param>
        /// <param name="applicantIndex">the index location of the applicant </param>
        /// <param name="model">The <see cref="SelfEmployment"/> model</param> object that the view model is to model
        /// <remarks>Initializes a new instance of the <see cref="SelfEmploymentViewModel"/> class.</remarks>
        public SelfEmploymentViewModel(Applicant applicant, int? applicantIndex, SelfEmployment model)
            : base(model)
        {
            _applicant = applicant;
            _applicantIndex = applicantIndex;
            _dataModel = model;

            // Changes in applicant's name should update the text of this SelfEmployment tab.
            _applicant.PropertyChanged += (sender, args) =>
                {
                    if (args.PropertyName == StringUtils.StringFrom.Expr(() => applicant.Forename) ||
                        args.PropertyName == StringUtils.StringFrom.Expr(() => applicant.Surname))
                    {
                        OnPropertyChanged(StringUtils.StringFrom.Expr(() => TabTitle));
                    }
                };

            // The lambda names the property that exposes the child, tying the registered child to
            // AccountantAddress.
            _accountantAddressViewModel = RegisterChildViewModel(new AddressViewModel(model.AccountantAddress), () => AccountantAddress);

            // The button reuses the accountant address view model's search command, so the child
            // view model must be registered before this line.
            _addressSearch = new ButtonGroupButton("Address Search", ((AddressViewModel)AccountantAddress).AddressSearchCommand);
            // The button starts with the address field's current relevance. The handler below
            // keeps it in step afterwards.
            _addressSearch.Visible = _dataModel.IsRelevant(StringUtils.StringFrom.Expr(() => AccountantAddress));
            _dataModel.RelevanceChanged += (o, s) =>
                {
                    if (s == StringUtils.StringFrom.Expr(() => AccountantAddress))
                    { // check for both relevant/not relevant in case the control is ever hidden / shown again
                        _addressSearch.Visible = _dataModel.IsRelevant(StringUtils.StringFrom.Expr(() => AccountantAddress));
                    }
                };
        }

        /// <summary>
        /// Title of the Tab, this property returns the Tab Title of the current SelfEmployment tab.
        /// </summary>
        public string TabTitle
        {
            get
            {
                // if the index is null, or the applicant object has typed Forename or Surname, proceed with the following format
                // eg. "Forename Surname - SELF-EMPLOYED NET PROFIT DETAILS"
                if (_applicantIndex == null || !String.IsNullOrEmpty(_applicant.Forename) ||
                    !String.IsNullOrEmpty(_applicant.Surname))
                {
                    return String.Format("{0} {1} - SELF-EMPLOYED NET PROFIT DETAILS",
                        _applicant.Forename,
                        _applicant.Surname);
                }

                // Otherwise, prefix it with the _applicantTitlePrefix array's value for the appropriate
                // index. This will give a user defined title "1st Applicant - Self-Employed Net Profit Details"
                return String.Format("{0}SELF-EMPLOYED NET PROFIT DETAILS", _applicantTitlePrefix[(int)_applicantIndex]);
            }
        }

        /// <summary>
        /// Gets the accountant's address view model
        /// </summary>
        public AddressViewModel AccountantAddress
        {
            get { return _accountantAddressViewModel; }
        }

        public override void InitButtons()
        {
            base.InitButtons();

            // Required to satisfy the Address Search edit control
            Buttons.Add(_addressSearch);
        }

        protected override void HandleLocalPropertyChanged(object sender, PropertyChangedEventArgs args)
        {

        }
        #region BindingProperties

        /// <summary>
        /// Gets or sets the accountant's name
        /// </summary>
        /// <remarks>Leaf Property for binding to the UI </remarks>
        [Passthrough]
        [Label("Company Name")]
        public string AccountantName
        {
            get { return _dataModel.AccountantName; }
            set { _dataModel.AccountantName = value; }
        }

        /// <summary>
        /// Gets a relevance value regarding the <see cref="AccountantName"/> field
        /// </summary>
        /// <remarks>Supports the XAML binding.</remarks>
        public bool AccountantNameVisible
        {
            get { return _dataModel.IsRelevant(StringUtils.StringFrom.Expr(() => AccountantName)); }
        }

        /// <summary>
        /// Gets or sets the accountant's telephone no
        /// </summary>
        /// <remarks>Leaf Property for binding to the UI </remarks>
        [Passthrough]
        [Label("Telephone")]
        public string AccountantTelephoneNumber
        {
            get { return _dataModel.AccountantTelephoneNumber; }
            set { _dataModel.AccountantTelephoneNumber = value; }
        }

        /// <summary>
        /// Gets a relevance value regarding the <see cref="AccountantTelephoneNumber"/> field
        /// </summary>
        /// <remarks>Supports the XAML binding.</remarks>
        public bool AccountantTelephoneNumberVisible
        {
            get { return _dataModel.IsRelevant(StringUtils.StringFrom.Expr(() => AccountantTelephoneNumber)); }
        }

        /// <summary>
        /// Gets or sets the accountant's email
        /// </summary>
        /// <remarks>Leaf Property for binding to the UI </remarks>
        [Passthrough]
        [Label("Email Address")]
        public string AccountantEmailAddress
        {
            get { return _dataModel.AccountantEmailAddress; }
            set { _dataModel.AccountantEmailAddress = value; }
        }

        /// <summary>
        /// Gets a relevance value regarding the <see cref="AccountantEmailAddress"/> field
        /// </summary>
        /// <remarks>Supports the XAML binding.</remarks>
        public bool AccountantEmailAddressVisible
        {
            get { return _dataModel.IsRelevant(StringUtils.StringFrom.Expr(() => AccountantEmailAddress)); }
        }

        /// <summary>
        /// Gets or sets the first financial year ending date
        /// </summary>
        /// <remarks>See also <see cref="YearEnd2"/></remarks>
        [Passthrough]
        [Label("Financial year ending")]
        public DateTime? YearEnd1
        {
            get { return _dataModel.YearEnd1; }
            set { _dataModel.YearEnd1 = value; }
        }
        /// <summary>
        /// Gets or sets the second financial year ending date
        /// </summary>
        /// <remarks>See also <see cref="YearEnd1"/></remarks>
        [Passthrough]
        [Label("Financial year ending")]
        public DateTime? YearEnd2
        {
            get { return _dataModel.YearEnd2; }
            set { _dataModel.YearEnd2 = value; }
        }

        /// <summary>
        /// Gets or sets value of the reader's share of the net profit
        /// </summary>
        /// <remarks>See also <see cref="ProfitShare2"/></remarks>
        [Passthrough]
        [Label("Share of net profits")]
        public int? ProfitShare1
        {
            // Both profit share fields hold whole numbers, one for each financial year ending
            // above.
            get { return _dataModel.ProfitShare1; }
            set { _dataModel.ProfitShare1 = value; }
        }

        /// <summary>
        /// Gets or sets value of the reader's share of the net profit
        /// </summary>
        /// <remarks>See also <see cref="ProfitShare1"/></remarks>
        [Passthrough]
        [Label("Share of net profits")]
        public int? ProfitShare2
        {
            get { return _dataModel.ProfitShare2; }
            set { _dataModel.ProfitShare2 = value; }
        }

        /// <summary>
        /// Gets or sets a flag value indicating whether the accounts are self assessed
        /// </summary>
        [Passthrough]
        [Label("Are your accounts Self Assessed?")]
        public bool? SelfAssessed
        {
            get { return _dataModel.SelfAssessed; }
            set { _dataModel.SelfAssessed = value; }
        }

        /// <summary>
        /// Gets relevance value for <see cref="SelfAssessed"/>
        /// </summary>
        /// <remarks>Supports the XAML binding</remarks>
        public bool SelfAssessedVisible
        {
            get { return _dataModel.IsRelevant(StringUtils.StringFrom.Expr(() => SelfAssessed)); }
        }

        #endregion
    }
}
