/*
 * Presents one applicant's existing residential mortgage questions. The constructor registers two
 * models under keys that match the Passthrough attributes: the Applicant under "Applicant", and
 * the applicant's CurrentResidenceMortgage under the empty key. Each answer property reads and
 * writes one of those models directly. Its paired Visible property asks that same model
 * IsRelevant, passing the property's name. The isFaf flag decides whether the applicant's
 * HaveExistingMortgage question is shown and where HasRelevance comes from. The computed tab title
 * is re-announced whenever the applicant's forename or surname changes.
 */
using System;
using System.ComponentModel;
using System.Linq.Expressions;
using DorraBex.DataModel;
using DorraBex.DataModel.Enums;
using DorraBex.Framework.Validation;
using DorraBex.Framework.Validation.Attributes;
using DorraBex.Utilities.StringUtils;
using DorraBex.ViewModels.Attributes;
using DorraBex.ViewModels.Tabs;


namespace DorraBex.ViewModels
{
    public class ExistingMortgageViewModel : SubTabViewModelBase
    {
        #region Constructor and Subclasses

        public ExistingMortgageViewModel(Applicant applicant, int applicantIndex, bool isFaf)
        {
            _applicantIndex = applicantIndex;
            _isFaf = isFaf;

            // Registered under ApplicantModel, the same key that HaveExistingMortgage's
            // Passthrough attribute names. The returned object is the one all applicant reads go
            // through.
            _applicant = RegisterDataModel(ApplicantModel, applicant);

            // The mortgage record is registered under the empty key used by every other
            // Passthrough attribute here. It is read straight from the applicant, so applicant
            // must not be null.
            _residenceMortgage = RegisterDataModel("", applicant.CurrentResidenceMortgage);

            // TabTitle has no setter or backing field, so nothing else raises its change. This
            // handler raises it when either name part changes, because either can switch the title
            // between the name and the ordinal prefix.
            _applicant.PropertyChanged += (sender, args) =>
            {
                if (args.PropertyName == StringFrom.Expr(() => _applicant.Forename) || args.PropertyName == StringFrom.Expr(() => _applicant.Surname))
                {
                    OnPropertyChanged(StringFrom.Expr(() => TabTitle));
                }
            };
        }
        #endregion

        /// <summary>
        /// This key must stay equal to the one in the Passthrough attribute on
        /// HaveExistingMortgage, or that property will not be tied to the registered applicant.
        /// </summary>
        private const string ApplicantModel = "Applicant";

        private readonly bool _isFaf;
        private readonly int _applicantIndex;

        /// <summary>
        /// Indexed by _applicantIndex, so the index must be 0 or 1 whenever the name fallback is
        /// used. Any other value throws IndexOutOfRangeException when the title is read.
        /// </summary>
        private readonly string[] _applicantTitlePrefix = new[] { "1ST APPLICANT", "2ND APPLICANT" };

        private readonly Applicant _applicant;
        private readonly ResidenceMortgage _residenceMortgage;

        protected override void HandleLocalPropertyChanged(object sender, PropertyChangedEventArgs args)
        {
        }

        public string TabTitle
        {
            get
            {
                // Example: forename "Jo" and surname "Li" give "Jo Li - RESIDENTIAL MORTGAGE
                // DETAILS CONFIRMATION". Forename "J" at index 1 gives "2ND APPLICANT -
                // RESIDENTIAL MORTGAGE DETAILS CONFIRMATION".
                string title = "{0} - RESIDENTIAL MORTGAGE DETAILS CONFIRMATION";

                string person;

                // A null name is treated as empty. Both parts need at least two characters;
                // otherwise the ordinal prefix is used instead of a partial name.
                if ((_applicant.Forename ?? "").Length >= 2 && (_applicant.Surname ?? "").Length >= 2)
                {
                    person = _applicant.Forename + " " + _applicant.Surname;
                }
                else
                {
                    person = _applicantTitlePrefix[_applicantIndex];
                }

                return string.Format(title, person);
            }
        }

        /// <summary>
        /// In Faf mode the tab's relevance follows whether the applicant's HaveExistingMortgage
        /// question applies. Otherwise it defers to the mortgage record's own HasRelevance.
        /// </summary>
        public override bool HasRelevance => _isFaf ? _applicant.IsRelevant(StringFrom.Expr(() => _applicant.HaveExistingMortgage)) : _residenceMortgage.HasRelevance;

        [Passthrough(ApplicantModel)]
        [Label("Do you have a mortgage on your current property?")]
        public bool? HaveExistingMortgage
        {
            // This answer lives on the Applicant, not on the mortgage record, which is why it is
            // registered and passed through under a separate key.
            get => _applicant.HaveExistingMortgage;
            set => _applicant.HaveExistingMortgage = value;
        }

        [CollapseWhenInvisible]
        public bool HaveExistingMortgageVisible => _isFaf && _applicant.IsRelevant(StringFrom.Expr(() => HaveExistingMortgage));

        [Passthrough("")]
        [Label("Whose mortgage is this?")]
        public ApplicantOneOrBoth? WhoseMortgage
        {
            get => _residenceMortgage.WhoseMortgage;
            set => _residenceMortgage.WhoseMortgage = value;
        }

        [CollapseWhenInvisible]
        public bool WhoseMortgageVisible => _residenceMortgage.IsRelevant(StringFrom.Expr(() => WhoseMortgage));

        [Passthrough("")]
        [Label("Please confirm who the existing mortgage is with")]
        public MortgageLenders? Lender
        {
            get => _residenceMortgage.Lender;
            set => _residenceMortgage.Lender = value;
        }

        [CollapseWhenInvisible]
        public bool LenderVisible => _residenceMortgage.IsRelevant(StringFrom.Expr(() => Lender));

        [Passthrough("")]
        [Label("Will the existing product be ported?")]
        public bool? PortExisting
        {
            get => _residenceMortgage.PortExisting;
            set => _residenceMortgage.PortExisting = value;
        }

        [CollapseWhenInvisible]
        public bool PortExistingVisible => _residenceMortgage.IsRelevant(StringFrom.Expr(() => PortExisting));

        [Passthrough("")]
        [Label("Please supply your DorraBex mortgage account number")]
        public string DorraBexAccountNumber
        {
            get => _residenceMortgage.DorraBexAccountNumber;
            set => _residenceMortgage.DorraBexAccountNumber = value;
        }

        [CollapseWhenInvisible]
        public bool DorraBexAccountNumberVisible => _residenceMortgage.IsRelevant(StringFrom.Expr(() => DorraBexAccountNumber));

        [Passthrough("")]
        [Label("Mortgage application number")]
        public string DorraBexApplicationNumber
        {
            get => _residenceMortgage.DorraBexApplicationNumber;
            set => _residenceMortgage.DorraBexApplicationNumber = value;
        }

        [CollapseWhenInvisible]
        public bool DorraBexApplicationNumberVisible => _residenceMortgage.IsRelevant(StringFrom.Expr(() => DorraBexApplicationNumber));

        [Passthrough("")]
        [Label("Mortgage account number")]
        public string LenderAccountNumber
        {
            get => _residenceMortgage.LenderAccountNumber;
            set => _residenceMortgage.LenderAccountNumber = value;
        }

        [CollapseWhenInvisible]
        public bool LenderAccountNumberVisible => _residenceMortgage.IsRelevant(StringFrom.Expr(() => LenderAccountNumber));

        /// <summary>
        /// Amounts such as balance, repayment, value and rent are whole numbers held as int?,
        /// passed to and from the mortgage record unchanged.
        /// </summary>
        [Passthrough("")]
        [Label("Outstanding mortgage balance")]
        public int? BalanceRemaining
        {
            get => _residenceMortgage.BalanceRemaining;
            set => _residenceMortgage.BalanceRemaining = value;
        }

        [CollapseWhenInvisible]
        public bool BalanceRemainingVisible => _residenceMortgage.IsRelevant(StringFrom.Expr(() => BalanceRemaining));

        [Passthrough("")]
        [Label("Repayment method")]
        public RepaymentMethod? RepaymentMethod
        {
            get => _residenceMortgage.RepaymentMethod;
            set => _residenceMortgage.RepaymentMethod = value;
        }

        [CollapseWhenInvisible]
        public bool RepaymentMethodVisible => _residenceMortgage.IsRelevant(StringFrom.Expr(() => _residenceMortgage.RepaymentMethod));

        [Passthrough("")]
        [Label("Monthly mortgage payment")]
        public int? MonthlyRepayment
        {
            get => _residenceMortgage.MonthlyRepayment;
            set => _residenceMortgage.MonthlyRepayment = value;
        }

        [CollapseWhenInvisible]
        public bool MonthlyRepaymentVisible => _residenceMortgage.IsRelevant(StringFrom.Expr(() => MonthlyRepayment));

        [Passthrough("")]
        [Label("Estimated current value of property")]
        public int? PropertyValue
        {
            get => _residenceMortgage.PropertyValue;
            set => _residenceMortgage.PropertyValue = value;
        }

        [CollapseWhenInvisible]
        public bool PropertyValueVisible => _residenceMortgage.IsRelevant(StringFrom.Expr(() => PropertyValue));

        [Passthrough("")]
        [Label("What do you intend doing with your current mortgage?")]
        public MortgageOptions? MortgagePlans
        {
            get => _residenceMortgage.MortgagePlans;
            set => _residenceMortgage.MortgagePlans = value;
        }

        [CollapseWhenInvisible]
        public bool MortgagePlansVisible => _residenceMortgage.IsRelevant(StringFrom.Expr(() => MortgagePlans));

        [Passthrough("")]
        [Label("Is property to be let?")]
        public bool? Letting
        {
            get => _residenceMortgage.Letting;
            set => _residenceMortgage.Letting = value;
        }

        [CollapseWhenInvisible]
        public bool LettingVisible => _residenceMortgage.IsRelevant(StringFrom.Expr(() => Letting));

        [Passthrough("")]
        [Label("Who intends to occupy the property?")]
        public string OccupierDetails
        {
            get => _residenceMortgage.OccupierDetails;
            set => _residenceMortgage.OccupierDetails = value;
        }

        [CollapseWhenInvisible]
        public bool OccupierDetailsVisible => _residenceMortgage.IsRelevant(StringFrom.Expr(() => OccupierDetails));

        [Passthrough("")]
        [Label("When will this be repaid?")]
        public DateTime? RepaymentDate
        {
            get => _residenceMortgage.RepaymentDate;
            set => _residenceMortgage.RepaymentDate = value;
        }

        [CollapseWhenInvisible]
        public virtual bool RepaymentDateVisible => _residenceMortgage.IsRelevant(StringFrom.Expr(() => RepaymentDate));

        [Passthrough("")]
        [Label("Will this be repaid prior to or on completion of the client taking out any mortgage?")]
        public bool? WillRepayPriorToLoanStart
        {
            get => _residenceMortgage.WillRepayPriorToLoanStart;
            set => _residenceMortgage.WillRepayPriorToLoanStart = value;
        }

        [CollapseWhenInvisible]
        public virtual bool WillRepayPriorToLoanStartVisible => _residenceMortgage.IsRelevant(StringFrom.Expr(() => WillRepayPriorToLoanStart));

        [Passthrough("")]
        [Label("Will the applicant(s) keep this property as a second residential?")]
        public bool? KeepAsSecondResidence
        {
            get => _residenceMortgage.KeepAsSecondResidence;
            set => _residenceMortgage.KeepAsSecondResidence = value;
        }

        [CollapseWhenInvisible]
        public bool KeepAsSecondResidenceVisible => _residenceMortgage.IsRelevant(StringFrom.Expr(() => KeepAsSecondResidence));

        [Passthrough("")]
        [Label("Market value rent")]
        public int? MarketValueRent
        {
            get => _residenceMortgage.MarketValueRent;
            set => _residenceMortgage.MarketValueRent = value;
        }

        [CollapseWhenInvisible]
        public bool MarketValueRentVisible => _residenceMortgage.IsRelevant(StringFrom.Expr(() => MarketValueRent));
    }
}
