/*
 * Presents an applicant's optional residence details on a sub-tab, reading and writing the
 * ResidenceOptional reached through the applicant, plus the applicant's own existing-mortgage
 * answer. Two data models are registered: the residence under the empty key and the applicant
 * under the Applicant key. The Applicant key is also the one named by the Passthrough attribute on
 * HaveExistingMortgage. A child AddressViewModel built over the residence's Address shows the
 * address. Each field's paired Visible flag asks the owning model whether that field is relevant,
 * so which questions appear is decided by the data model, not here.
 */
using DorraBex.DataModel;
using DorraBex.ViewModels.Employment;
using DorraBex.Framework.Validation.Attributes;
using DorraBex.ViewModels.Attributes;
using System;
using System.ComponentModel;
using DorraBex.DataModel.Enums;
using DorraBex.ViewModels.Tabs;
using DorraBex.Utilities;
using StringUtils = DorraBex.Utilities.StringUtils;

namespace DorraBex.ViewModels.Applicants
{
    public class ResidenceOptionalViewModel : SubTabViewModelBase
    {
        /// <summary>
        /// Key under which the applicant is registered. The same constant is given to Passthrough
        /// on HaveExistingMortgage, so the two stay matched.
        /// </summary>
        private const string ApplicantModel = "Applicant";

        private readonly AddressViewModel _addressViewModel;
        private readonly Applicant _applicant;
        private readonly ResidenceOptional _residenceOptional;

        public ResidenceOptionalViewModel(Applicant applicant)
        {
            // ResidenceOptional is taken from the applicant argument rather than passed in
            // separately as in ResidenceViewModel, and it is registered under the empty key.
            _residenceOptional = RegisterDataModel(string.Empty, applicant.ResidenceOptional);
            _applicant = RegisterDataModel(ApplicantModel, applicant);

            // Built over the Address of the registered residence and registered as a child against
            // the Address property expression.
            _addressViewModel = RegisterChildViewModel(
                new AddressViewModel(_residenceOptional.Address), () => Address);
        }

        /// <summary>
        /// Left empty, because every Visible getter computes on demand and no field here depends on
        /// another.
        /// </summary>
        protected override void HandleLocalPropertyChanged(object sender, PropertyChangedEventArgs args)
        {
        }

        public AddressViewModel Address
        {
            get { return _addressViewModel; }
        }

        /// <summary>
        /// This value lives on the applicant, not on the residence, so it is the same applicant
        /// field that ResidenceViewModel exposes.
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
            // Relevance is asked of the applicant because the field belongs to it rather than to
            // the residence.
            get { return _applicant.IsRelevant(StringUtils.StringFrom.Expr(() => _applicant.HaveExistingMortgage)); }
        }

        /// <summary>
        /// Monthly rent is a decimal, while the annual ground rent and service charges below are
        /// whole-number int values.
        /// </summary>
        [Passthrough]
        [Label("Monthly Rent")]
        public decimal? MonthlyRent
        {
            get { return _residenceOptional.MonthlyRent; }
            set { _residenceOptional.MonthlyRent = value; }
        }

        public bool MonthlyRentVisible
        {
            get
            {
                return
                    _residenceOptional.IsRelevant(StringUtils.StringFrom.Expr(() => _residenceOptional.MonthlyRent));
            }
        }

        [Passthrough]
        [Label("Date Moved In")]
        public DateTime? DateMovedIn
        {
            get { return _residenceOptional.DateMovedIn; }
            set { _residenceOptional.DateMovedIn = value; }
        }

        /// <summary>
        /// Asked of ResidenceOptional.IsRelevant by the field's lambda-derived name, like every
        /// other residence field here.
        /// </summary>
        public bool DateMovedInVisible
        {
            get
            {
                return
                    _residenceOptional.IsRelevant(StringUtils.StringFrom.Expr(() => _residenceOptional.DateMovedIn));
            }
        }

        [Passthrough]
        [Label("Tenure")]
        public PropertyTenure? Tenure
        {
            get { return _residenceOptional.Tenure; }
            set { _residenceOptional.Tenure = value; }
        }

        public bool TenureVisible
        {
            get { return _residenceOptional.IsRelevant(StringUtils.StringFrom.Expr(() => _residenceOptional.Tenure)); }
        }

        [Passthrough]
        [Label("Annual Ground Rent")]
        public int? AnnualGroundRent
        {
            get { return _residenceOptional.AnnualGroundRent; }
            set { _residenceOptional.AnnualGroundRent = value; }
        }

        public bool AnnualGroundRentVisible
        {
            get
            {
                return
                    _residenceOptional.IsRelevant(StringUtils.StringFrom.Expr(() => _residenceOptional.AnnualGroundRent));
            }
        }

        [Passthrough]
        [Label("Annual Service Charges")]
        public int? AnnualServiceCharges
        {
            get { return _residenceOptional.AnnualServiceCharges; }
            set { _residenceOptional.AnnualServiceCharges = value; }
        }

        public bool AnnualServiceChargesVisible
        {
            get
            {
                return
                    _residenceOptional.IsRelevant(StringUtils.StringFrom.Expr(() => _residenceOptional.AnnualServiceCharges));
            }
        }

        /// <summary>
        /// Shown under the label Residential Status, while ResidentialStatusDetail below carries
        /// the accompanying text detail.
        /// </summary>
        [Passthrough]
        [Label("Residential Status")]
        public NatureOfOccupancy? NatureOfOccupancy
        {
            get { return _residenceOptional.NatureOfOccupancy; }
            set { _residenceOptional.NatureOfOccupancy = value; }
        }

        public bool NatureOfOccupancyVisible
        {
            get
            {
                return
                    _residenceOptional.IsRelevant(StringUtils.StringFrom.Expr(() => _residenceOptional.NatureOfOccupancy));
            }
        }

        [Passthrough]
        [Label("Residential Status Detail")]
        public string ResidentialStatusDetail
        {
            get { return _residenceOptional.ResidentialStatusDetail; }
            set { _residenceOptional.ResidentialStatusDetail = value; }
        }

        public bool ResidentialStatusDetailVisible
        {
            get
            {
                return
                    _residenceOptional.IsRelevant(
                        StringUtils.StringFrom.Expr(() => _residenceOptional.ResidentialStatusDetail));
            }
        }

        [Passthrough]
        [Label("Is applicant 2 also resident in this address?")]
        public bool? IsSharedWithApplicant2
        {
            get { return _residenceOptional.IsSharedWithApplicant2; }
            set { _residenceOptional.IsSharedWithApplicant2 = value; }
        }

        /// <summary>
        /// Even this question about applicant 2 is ruled on by the residence model, not by either
        /// applicant.
        /// </summary>
        public bool IsSharedWithApplicant2Visible
        {
            get
            {
                return
                    _residenceOptional.IsRelevant(StringUtils.StringFrom.Expr(() => _residenceOptional.IsSharedWithApplicant2));
            }
        }
    }
}
