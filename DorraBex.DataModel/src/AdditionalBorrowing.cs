namespace DorraBex.DataModel
{
    #region Using Directives

    using System.Xml.Serialization;

    using DorraBex.DataModel.Enums;
    using DorraBex.DataModel.RelevanceRules.Attributes;
    using DorraBex.Framework.Model;
    using DorraBex.Framework.Validation.Attributes;

    #endregion

    /// <summary>
    /// Defines an additional borrowing model.
    /// </summary>
    public class AdditionalBorrowing : LoanElement
    {
        #region Fields

        private decimal? _purposeTotalAmount;
        private string _homeImprovementDetail;
        private ModelCollection<AdditionalBorrowingPurpose> _purposes;

        #endregion
            
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the AdditionalBorrowing class.
        /// </summary>
        /// <param name="parent">The model collection containing this instance.</param>
        public AdditionalBorrowing(ModelBase parent) : base(parent)
        {
            // The purpose collection is built only here, with counts 4 and 4, and its setter is
            // private, so callers fill in the existing items rather than replace the collection.
            this.Purposes = ModelCollection<AdditionalBorrowingPurpose>.CreateAndPopulate(this, 4, 4);
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets or sets additional borrowing Purposes.
        /// </summary>        
        public ModelCollection<AdditionalBorrowingPurpose> Purposes
        {
            get { return this._purposes; }
            // SetField is used even though only the constructor assigns this, so the assignment
            // goes through the same change path as the public properties.
            private set { this.SetField(ref this._purposes, value, () => this.Purposes); }
        }

        /// <summary>
        /// Gets or sets total additional borrowing.
        /// </summary>        
        [XmlIgnore]
        public decimal? PurposeTotalAmount
        {
            // XmlIgnore keeps this out of XML serialization, so it is lost on a round trip.
            // Nothing here keeps it in step with the purpose amounts; whoever sets it owns its
            // value.
            get { return this._purposeTotalAmount; }
            set { this.SetField(ref this._purposeTotalAmount, value, () => this.PurposeTotalAmount); }
        }

        /// <summary>
        /// Gets or sets homeImprovementDetail.
        /// </summary>        
        [Length(0, 255)]
        [Mandatory]
        public string HomeImprovementDetail
        {
            // The attributes above mark this mandatory and cap it at 255 characters; the setter
            // itself stores any value, including null.
            get { return this._homeImprovementDetail; }
            set { this.SetField(ref this._homeImprovementDetail, value, () => this.HomeImprovementDetail); }
        }

        #endregion
    }
}
