/*
 * Holds the answers about one let property in nullable backing fields, so a question not yet
 * answered reads as null. Each property returns its field directly and writes through the base
 * class's SetField, passing the field by reference, the new value and a lambda naming the
 * property. Required answers and amount bounds are declared as attributes, not checked in this
 * class.
 */
using DorraBex.DataModel.Enums;
using DorraBex.Framework.Model;
using DorraBex.Framework.Validation.Attributes;
using Monetary = DorraBex.DataModel.ValidationRules.Constants.Monetary;

namespace DorraBex.DataModel.ProductTransfer
{
    /// <summary>
    /// Let property details. Every property is declared Mandatory, including the flat-only and
    /// letting-date ones.
    /// </summary>
    public class BtlDetails : ModelBase
    {
        /// <summary>
        /// Only the parent is passed on to the base class, so every field starts null until a
        /// setter runs.
        /// </summary>
        public BtlDetails(ModelBase parent) : base(parent)
        {
        }

        /// <summary>
        /// Nullable so an unanswered question stays distinct from an answer of false.
        /// </summary>
        private bool? _livedIn;

        /// <summary>
        /// MandatoryAttribute is the same attribute as Mandatory, written with its full name.
        /// </summary>
        [MandatoryAttribute]
        public bool? LivedIn
        {
            get { return _livedIn; }
            // Assigning _livedIn directly instead of through this setter skips whatever SetField
            // does beyond storing the value.
            set { SetField(ref _livedIn, value, () => LivedIn); }
        }
        
        /// <summary>
        /// Whole amounts from 0 to 9,999,999 inclusive, as declared. Null means not yet entered,
        /// not zero.
        /// </summary>
        private int? _monthlyRentalIncome;

        [Mandatory]
        [IntRange(Monetary.MinValueNearestPound, Monetary.MaxValueNearestPound)]
        public int? MonthlyRentalIncome
        {
            get { return _monthlyRentalIncome; }
            set { SetField(ref _monthlyRentalIncome, value, () => MonthlyRentalIncome); }
        }

        /// <summary>
        /// A nullable enum keeps "no tenancy type chosen" apart from the enum's default member.
        /// </summary>
        private TenancyType? _tenancyType;

        [Mandatory]
        public TenancyType? TenancyType
        {
            get { return _tenancyType; }
            set { SetField(ref _tenancyType, value, () => TenancyType); }
        }

        private int? _annualIncome;

        [Mandatory]
        [IntRange(Monetary.MinValueNearestPound, Monetary.MaxValueNearestPound)]
        public int? AnnualIncome
        {
            get { return _annualIncome; }
            set { SetField(ref _annualIncome, value, () => AnnualIncome); }
        }

        private bool? _currentlyLet;

        [Mandatory]
        public bool? CurrentlyLet
        {
            get { return _currentlyLet; }
            set { SetField(ref _currentlyLet, value, () => CurrentlyLet); }
        }

        /// <summary>
        /// A full DateTime is stored, so any time of day the caller sets is kept alongside the
        /// date.
        /// </summary>
        private System.DateTime? _estimatedLetDate;

        [Mandatory]
        public System.DateTime? EstimatedLetDate
        {
            get { return _estimatedLetDate; }
            set { SetField(ref _estimatedLetDate, value, () => EstimatedLetDate); }
        }

        private bool? _isFlat;

        [Mandatory]
        public bool? IsFlat
        {
            get { return _isFlat; }
            set { SetField(ref _isFlat, value, () => IsFlat); }
        }

        private int? _groundRent;

        [Mandatory]
        [IntRange(Monetary.MinValueNearestPound, Monetary.MaxValueNearestPound)]
        public int? GroundRent
        {
            get { return _groundRent; }
            set { SetField(ref _groundRent, value, () => GroundRent); }
        }

        private int? _serviceCharge;

        /// <summary>
        /// ServiceCharge is one of four whole-amount properties that declare the same IntRange
        /// bounds, along with MonthlyRentalIncome, AnnualIncome and GroundRent.
        /// </summary>
        [Mandatory]
        [IntRange(Monetary.MinValueNearestPound, Monetary.MaxValueNearestPound)]
        public int? ServiceCharge
        {
            get { return _serviceCharge; }
            set { SetField(ref _serviceCharge, value, () => ServiceCharge); }
        }
    }
}
