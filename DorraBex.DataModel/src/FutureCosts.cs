namespace DorraBex.DataModel
{
    using Framework.Model;
    using Framework.Validation;
    using Framework.Validation.Attributes;

    /// <summary>
    /// Future Costs for Portfolio Landlord Model
    /// </summary>
    public class FutureCosts : ModelBase
    {
        #region Fields

        /// <summary>
        /// Unlike FinancialHistory, these properties carry no form relevance markers such as Kfi or
        /// Dip.
        /// </summary>
        private bool? _expenditure;
        private string _expenditureDetails;
        private bool? _income;
        private string _incomeDetails;
        private bool? _commitments;
        private string _commitmentsDetails;

        #endregion

        #region Constructor

        /// <summary>
        /// No child sections are created, and all six values start as null.
        /// </summary>
        public FutureCosts(ModelBase parent)
            : base(parent)
        {
        }

        #endregion

        #region Properties

        /// <summary>
        /// Customer has plans for future mortgage expenditure
        /// </summary>
        /// <value>The is future expenditure planned.</value>
        [Mandatory]
        public bool? Expenditure
        {
            // Each yes/no answer has a matching details string. Nothing in this class keeps the
            // two consistent, so setting or clearing the flag leaves its details unchanged.
            get => _expenditure;
            set => SetField(ref _expenditure, value, () => Expenditure);
        }

        /// <summary>
        /// Details of the future mortgage expenditure
        /// </summary>
        /// <value>The future expenditure details.</value>
        [Mandatory, Length(0, 255)]
        public string ExpenditureDetails
        {
            // Details are Mandatory and capped at 255 characters. The length rule itself accepts
            // an empty string, and 256 characters fail it.
            get => _expenditureDetails;
            set => SetField(ref _expenditureDetails, value, () => ExpenditureDetails);
        }
        
        /// <summary>
        /// Expects a change in rental income.
        /// </summary>
        /// <value>The expected income change.</value>
        [Mandatory]
        public bool? Income
        {
            // Same pairing as Expenditure: IncomeDetails is validated on its own, whatever this
            // flag holds.
            get => _income;
            set => SetField(ref _income, value, () => Income);
        }
        
        /// <summary>
        /// Gets or sets the expected income change details.
        /// </summary>
        /// <value>The expected income change details.</value>
        [Mandatory, Length(0, 255)]
        public string IncomeDetails
        {
            get => _incomeDetails;
            set => SetField(ref _incomeDetails, value, () => IncomeDetails);
        }

        /// <summary>
        /// Expects care costs, holiday flat, holiday home, holiday apartment or hospital fees commitments.
        /// </summary>
        /// <value>The expected commitments.</value>
        [Mandatory]
        public bool? Commitments
        {
            // Same pairing as Expenditure: CommitmentsDetails is validated on its own, whatever
            // this flag holds.
            get => _commitments;
            set => SetField(ref _commitments, value, () => Commitments);
        }

        /// <summary>
        /// Gets or sets the expected commitments details.
        /// </summary>
        /// <value>The expected commitments details.</value>
        [Mandatory, Length(0, 255)]
        public string CommitmentsDetails
        {
            get => _commitmentsDetails;
            set => SetField(ref _commitmentsDetails, value, () => CommitmentsDetails);
        }

        #endregion
    }
}
