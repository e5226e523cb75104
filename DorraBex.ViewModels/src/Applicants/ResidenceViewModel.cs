/*
 * Presents one residence record of an applicant on a sub-tab: each field reads and writes the
 * Residence passed in. The applicant's existing-mortgage answer is surfaced alongside through a
 * second registered data model. Unlike ResidenceOptionalViewModel, it takes the residence as its
 * own argument and adds the current-address and moved-out questions. A child AddressViewModel
 * shows the residence's address. Every field's paired Visible flag is computed on each read by the
 * owning model's IsRelevant, keyed by the field name taken from a lambda.
 */
using System;
using System.ComponentModel;
using DorraBex.DataModel;
using DorraBex.DataModel.Enums;
using DorraBex.ViewModels.Employment;
using DorraBex.Framework.Validation.Attributes;
using DorraBex.ViewModels.Attributes;
using DorraBex.ViewModels.Tabs;
using DorraBex.Utilities;
using StringUtils = DorraBex.Utilities.StringUtils;

namespace DorraBex.ViewModels.Applicants
{
    public class ResidenceViewModel : SubTabViewModelBase
    {
        /// <summary>
        /// Key for the applicant's registration. It is repeated in Passthrough on
        /// HaveExistingMortgage, so both name the same registration.
        /// </summary>
        private const string ApplicantModel = "Applicant";

        private readonly AddressViewModel _addressViewModel;
        private readonly Applicant _applicant;
        private readonly Residence _residence;
        
        public ResidenceViewModel(Residence residence, Applicant applicant)
        {
            // The residence takes the empty key, and only HaveExistingMortgage names the Applicant
            // key.
            _residence = RegisterDataModel("", residence);
            _applicant = RegisterDataModel(ApplicantModel, applicant);

            // Child address view model, registered against the Address property expression.
            _addressViewModel = RegisterChildViewModel(
                new AddressViewModel(residence.Address), () => Address);
        }

        /// <summary>
        /// Empty, because no field here needs another recomputed on change and the Visible flags
        /// are read live.
        /// </summary>
        protected override void HandleLocalPropertyChanged(object sender, PropertyChangedEventArgs args)
        {

        }

        public AddressViewModel Address
        {
            get { return _addressViewModel; }
        }

        /// <summary>
        /// Nullable bool, so an unanswered question stays null and is distinct from an explicit no.
        /// </summary>
        [Passthrough]
        [Label("Is this still your current address?")]
        public bool? IsCurrentAddress
        {
            get { return _residence.IsCurrentAddress; }
            set { _residence.IsCurrentAddress = value; }
        }

        public bool IsCurrentAddressVisible
        {
            get { return _residence.IsRelevant(StringUtils.StringFrom.Expr(() => _residence.IsCurrentAddress)); }
        }
        /// <summary>
        /// Writes straight to the applicant, so the answer is shared by every view model over the
        /// same Applicant, ResidenceOptionalViewModel included.
        /// </summary>
        [Passthrough(ApplicantModel)]
        [Label("Has Existing Mortgage?")]
        public bool? HaveExistingMortgage
        {
            get { return _applicant.HaveExistingMortgage; }
            set { _applicant.HaveExistingMortgage = value; }
        }

        public bool HaveExistingMortgageVisible
        {
            // Asks the applicant rather than the residence, because the field is held on the
            // applicant.
            get { return _applicant.IsRelevant(StringUtils.StringFrom.Expr(() => _applicant.HaveExistingMortgage)); }
        }
        
        [Passthrough]
        [Label("Monthly rent")]
        public decimal? MonthlyRent
        {
            get
            {
                return _residence.MonthlyRent;
            }
            set
            {
                _residence.MonthlyRent = value;
            }
        }

        public bool MonthlyRentVisible
        {
            get { return _residence.IsRelevant(StringUtils.StringFrom.Expr(() => _residence.MonthlyRent)); }
        }

        [Passthrough]
        [Label("Date moved into current address")]
        public DateTime? DateMovedIn
        {
            get
            {
                return _residence.DateMovedIn;
            }
            set
            {
                _residence.DateMovedIn = value;
            }
        }

        public bool DateMovedInVisible
        {
            get { return _residence.IsRelevant(StringUtils.StringFrom.Expr(() => _residence.DateMovedIn)); }
        }
        
        /// <summary>
        /// Pairs with DateMovedIn. Whether this date is asked at all is left to
        /// Residence.IsRelevant, as with IsCurrentAddress.
        /// </summary>
        [Passthrough]
        [Label("Date moved out of this address")]
        public DateTime? DateMovedOut
        {
            get
            {
                return _residence.DateMovedOut;
            }
            set
            {
                _residence.DateMovedOut = value;
            }
        }

        public bool DateMovedOutVisible
        {
            get { return _residence.IsRelevant(StringUtils.StringFrom.Expr(() => _residence.DateMovedOut)); }
        }

        [Passthrough]
        [Label("Please indicate tenure")]
        public PropertyTenure? Tenure
        {
            get
            {
                return _residence.Tenure;
            }
            set
            {
                _residence.Tenure = value;
            }
        }

        public bool TenureVisible
        {
            get { return _residence.IsRelevant(StringUtils.StringFrom.Expr(() => _residence.Tenure)); }
        }

        /// <summary>
        /// Whole-number int, unlike MonthlyRent, which is a decimal.
        /// </summary>
        [Passthrough]
        [Label("Annual Ground Rent")]
        public int? AnnualGroundRent
        {
            get
            {
                return _residence.AnnualGroundRent;
            }
            set
            {
                _residence.AnnualGroundRent = value;
            }
        }

        public bool AnnualGroundRentVisible
        {
            get { return _residence.IsRelevant(StringUtils.StringFrom.Expr(() => _residence.AnnualGroundRent)); }
        }

        [Passthrough]
        [Label("Annual Service Charges")]
        public int? AnnualServiceCharges
        {
            get
            {
                return _residence.AnnualServiceCharges;
            }
            set
            {
                _residence.AnnualServiceCharges = value;
            }
        }

        public bool AnnualServiceChargesVisible
        {
            get { return _residence.IsRelevant(StringUtils.StringFrom.Expr(() => _residence.AnnualServiceCharges)); }
        }
        
        /// <summary>
        /// The label reads Residential Status, though the model field is NatureOfOccupancy.
        /// </summary>
        [Passthrough]
        [Label("Residential Status")]
        public NatureOfOccupancy? NatureOfOccupancy
        {
            get { return _residence.NatureOfOccupancy ; }
            set { _residence.NatureOfOccupancy = value; }
        }

        public bool NatureOfOccupancyVisible
        {
            get { return _residence.IsRelevant(StringUtils.StringFrom.Expr(() => _residence.NatureOfOccupancy)); }
        }

        [Passthrough]
        [Label("Residential Status Detail")]
        public string ResidentialStatusDetail
        {
            get { return _residence.ResidentialStatusDetail; }
            set { _residence.ResidentialStatusDetail = value; }
        }

        public bool ResidentialStatusDetailVisible
        {
            get { return _residence.IsRelevant(StringUtils.StringFrom.Expr(() => _residence.ResidentialStatusDetail)); }
        }

        [Passthrough]
        [Label("Is applicant 2 also resident in this address?")]
        public bool? IsSharedWithApplicant2
        {
            get { return _residence.IsSharedWithApplicant2; }
            set { _residence.IsSharedWithApplicant2 = value; }
        }

        /// <summary>
        /// Asked of the residence, so even this question about applicant 2 is ruled on by the
        /// Residence model.
        /// </summary>
        public bool IsSharedWithApplicant2Visible
        {
            get
            {
                return
                    _residence.IsRelevant(StringUtils.StringFrom.Expr(() => _residence.IsSharedWithApplicant2));
            }
        }
    }
}
