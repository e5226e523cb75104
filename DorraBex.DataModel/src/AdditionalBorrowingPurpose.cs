namespace DorraBex.DataModel
{
    #region Using Directives

    using System.Xml.Serialization;

    using Enums;
    using RelevanceRules.Attributes;
    using DorraBex.Framework.Model;
    using DorraBex.Framework.Validation;
    using DorraBex.Framework.Validation.Attributes;
    using Monetary = DorraBex.DataModel.ValidationRules.Constants.Monetary;

    #endregion

    /// <summary>
    /// Defines an additional borrowing purpose.
    /// </summary>
    public class AdditionalBorrowingPurpose : ModelCollectionItem
    {
        #region Fields

        private decimal? _amount;
        private BorrowingPurpose? _purpose;

        #endregion      

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the AdditionalBorrowingPurpose class.
        /// </summary>
        /// <param name="parent">The model collection containing this instance.</param>
        public AdditionalBorrowingPurpose(ModelBase parent) : base(parent)
        {
        }

        #endregion
  

        #region Public Properties

        /// <summary>
        /// Gets or sets Amount.
        /// </summary>        
        [Unit(UnitType.Currency)]
        [DecimalRange(Monetary.MinValue, Monetary.MaxValue)]
        public decimal? Amount
        {
            // Null is allowed alongside the declared range, so a purpose item can exist with no
            // amount.
            get { return this._amount; }
            // The range attribute allows 0 up to 9999999.99, so 10000000.00 or any negative value
            // falls outside it. The setter stores whatever it is given.
            set { this.SetField(ref this._amount, value, () => this.Amount); }
        }

        /// <summary>
        /// Gets or sets Purpose.
        /// </summary>        
        public BorrowingPurpose? Purpose
        {
            get { return this._purpose; }
            // Nullable, so an unused purpose slot can keep no purpose.
            set { this.SetField(ref this._purpose, value, () => this.Purpose); }
        }
        #endregion
    }
}
