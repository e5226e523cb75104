using DorraBex.DataModel.LegacyIntegration.Attributes;
using DorraBex.DataModel.LegacyIntegration.Attributes.Mapping;
using DorraBex.Framework.Model;
using DorraBex.Framework.Validation.Attributes;
using DorraBex.Framework.Validation.Rules;
using DorraBex.DataModel.Enums;

namespace DorraBex.DataModel
{
    public class CreditCommitments : ModelBase
    {
        public CreditCommitments(ModelBase parent)
            : base(parent)
        {
            // The limit comes from MaximumResiLoanCount, or 30 when no configuration is resolved.
            var dmc = Utilities.ServiceLocation.ServiceLocator.Instance.Resolve<IDataModelConfiguration>();
            int maxLoans = dmc == null ? 30 : dmc.MaximumResiLoanCount;
            Loans = ModelCollection<Loan>.CreateAndPopulate(this, 1, maxLoans);
        }

        private bool? _hasLoans;

        /// <summary>
        /// Only the yes/no answer is ignored for KFI. The Loans collection below has no
        /// such ignore.
        /// </summary>
        [LegacyXmlMappingIgnore(FormType.Kfi)]
        [LegacyXmlMappingProperty("yesNoAnyLoans")]
        [Mandatory]
        public bool? HasLoans
        {
            get { return _hasLoans; }
            set { SetField(ref _hasLoans, value, () => HasLoans); }
        }

        private ModelCollection<Loan> _loans;

        /// <summary>
        /// Two node names are declared. Loan_list is tied to DIP, and
        /// Loan_Details_list is declared without a form type.
        /// </summary>
        [LegacyXmlMappingCollection("Loan_Details_list")]
        [LegacyXmlMappingCollection("Loan_list", FormType.Dip)]
        public ModelCollection<Loan> Loans
        {
            get { return _loans; }
            private set { SetField(ref _loans, value, () => Loans); }
        }

        /// <summary>
        /// An error in any loan entry marks the whole section as having errors.
        /// </summary>
        public override bool HasErrors
        {
            get { return base.HasErrors || Loans.HasErrors; }
        }
    }
}
