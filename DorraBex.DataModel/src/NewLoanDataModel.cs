/*
 * Root model of a new loan form. The constructor builds every child model (mortgages, metadata,
 * applicants, financial history, monthly outgoings, direct debit) with this instance as parent,
 * then calls Clear once they all exist. Each property setter goes through the base class SetField.
 * Attributes mark the form types a property belongs to and the legacy XML node it maps to, which
 * can differ per form and illustration type. A static slot holds one current form instance, and
 * ClearCurrentFormInstance must be called before another can be registered.
 */
using System;
using DorraBex.DataModel.Enums;
using DorraBex.DataModel.LegacyIntegration.Attributes;
using DorraBex.DataModel.LegacyIntegration.Attributes.Mapping;
using DorraBex.DataModel.RelevanceRules.Attributes;
using DorraBex.Framework.Model;
using DorraBex.Framework.Validation.Attributes;
using System.Xml.Serialization;

namespace DorraBex.DataModel
{
    /// <summary>
    /// Represents new loan.
    /// </summary>
    [LegacyXmlMappingModelBase(".")]
    public class NewLoanDataModel : ModelBase, IExposeMetadata
    {
		/// <summary>
		/// Single process-wide slot for the active form; it can only be changed through
		/// SetCurrentFormInstance and ClearCurrentFormInstance.
		/// </summary>
		public static NewLoanDataModel CurrentFormInstance { get; private set; }

        /// <summary>
        /// Empties the slot so that the next SetCurrentFormInstance call is accepted; there is no
        /// check on which instance was held.
        /// </summary>
        public static void ClearCurrentFormInstance()
        {
            CurrentFormInstance = null;
        }

        public static void SetCurrentFormInstance(NewLoanDataModel newLoanDataModel)
        {
            // Throws whenever the slot is already filled, even when the same instance is passed
            // again. Setting null on an empty slot leaves it empty without error.
            if (CurrentFormInstance != null)
            {
                throw new InvalidOperationException("Cannot create another " + typeof(NewLoanDataModel).Name + " without destroying the previous one first.");
            }

            CurrentFormInstance = newLoanDataModel;
        }
        
        /// <summary>
        /// Defaults to maxProperties 1 and maxArrears 4, so a parameterless model gets a mortgage
        /// collection capped by 1.
        /// </summary>
        public NewLoanDataModel() : this(1,4)
        {
        }
        /// <summary>
        /// Passing null to the base constructor makes this the root of the model tree; every child
        /// created below receives this as its parent.
        /// </summary>
        public NewLoanDataModel(int maxProperties, int maxArrears) : base(null)
        {
            // Passes 1 and maxProperties to CreateAndPopulate. maxProperties has no other use in
            // the constructor.
            Mortgages = ModelCollection<Mortgage>.CreateAndPopulate(this, 1, maxProperties);
            

            // Only mortgages present in the collection at this point get LoanElements.MinCount set
            // to 1; nothing here applies it to mortgages added later.
            foreach (var mortgage in Mortgages)
            {
                mortgage.LoanElements.MinCount = 1;
            }

            Metadata = new FormMetadata(this);

            // Applicants uses fixed bounds of 1 and 2 rather than a constructor argument.
            Applicants = ModelCollection<Applicant>.CreateAndPopulate(this, 1, 2);
            // maxArrears has no other use than being handed to FinancialHistory here.
            FinancialHistory = new FinancialHistory(this, maxArrears);
            MonthlyOutgoings = new Expenditure(this);
            DirectDebit = new DirectDebit(this);

            // Clear runs last, after every child field is assigned, so any reset it performs
            // happens on the complete tree.
            this.Clear();
        }

        private bool? _isSharedOwnership;
        /// <summary>
        /// The same legacy node is used for DIP, illustration and FAF. For FAF it is mapped only
        /// for residential.
        /// </summary>
        [Kfi]
        [Dip]
        [Faf]
        [LegacyXmlUpdate]
        [LegacyXmlMappingProperty("grpbxSharedOwnership.yesNoSharedOwnership", LegacyXmlDataNodeType.Value, FormType.Kfi)]
        [LegacyXmlMappingProperty("grpbxSharedOwnership.yesNoSharedOwnership", LegacyXmlDataNodeType.Value, FormType.Dip)]
        [LegacyXmlMappingProperty("grpbxSharedOwnership.yesNoSharedOwnership", LegacyXmlDataNodeType.Value, FormType.Faf, IllustrationType.Residential)]
        public bool? IsSharedOwnership 
        { 
            get { return _isSharedOwnership; }
            set { SetField(ref _isSharedOwnership, value, () => IsSharedOwnership); }
        }

        /// <summary>
        /// Carries no legacy mapping and is excluded from XML serialization, unlike
        /// IsSharedOwnership, so its value is not persisted through either path.
        /// </summary>
        private bool? _isSharedOwnershipActive;
        [Dip]
        [Faf]
        [Kfi]
        [XmlIgnore]
        public bool? IsSharedOwnershipActive 
        { 
            get { return _isSharedOwnershipActive; }
            set { SetField(ref _isSharedOwnershipActive, value, () => IsSharedOwnershipActive); }
        }

        private bool? _isCustomBuild;
        [Kfi]
        [Dip]
        [Faf]
        [LegacyXmlUpdate]
        [LegacyXmlMappingProperty("grpbxCustomBuild.yesNoCustomBuild", LegacyXmlDataNodeType.Value, FormType.Dip)]
        [LegacyXmlMappingProperty("grpbxCustomBuild.yesNoCustomBuild", LegacyXmlDataNodeType.Value, FormType.Faf, IllustrationType.Residential)]
        [LegacyXmlMappingProperty("grpbxCustomBuild.yesNoCustomBuild", LegacyXmlDataNodeType.Value, FormType.Kfi)]
        public bool? IsCustomBuild 
        { 
            get { return _isCustomBuild; }
            set { SetField(ref _isCustomBuild, value, () => IsCustomBuild); }
        }

        /// <summary>
        /// Like IsSharedOwnershipActive, this is tagged for DIP, FAF and KFI but is not written by
        /// the legacy mapping or by XmlSerializer.
        /// </summary>
        private bool? _isCustomBuildActive;
        
        [Dip]
        [Faf]
        [Kfi]
        [System.Xml.Serialization.XmlIgnore]
        public bool? IsCustomBuildActive 
        { 
            get { return _isCustomBuildActive; }
            set { SetField(ref _isCustomBuildActive, value, () => IsCustomBuildActive); }
        }

        /// <summary>
        /// Tagged Residential and Mandatory but mapped for DIP only, so other form types do not
        /// read or write this answer through the legacy XML.
        /// </summary>
        private bool? _isEitherApplicantGuarantor;
        [Residential]
        [Dip]
        [LegacyXmlUpdate]
        [LegacyXmlMappingProperty("grpbxEitherAppIsGuarantor.yesNoEitherAppIsGuarantor", LegacyXmlDataNodeType.Value, FormType.Dip)]
        [Mandatory]
        public bool? IsEitherApplicantGuarantor 
        { 
            get { return _isEitherApplicantGuarantor; }
            set { SetField(ref _isEitherApplicantGuarantor, value, () => IsEitherApplicantGuarantor); }
        }

        private bool? _isUpfrontPrimaryResidence;
        [Residential]
        [Dip]
        [LegacyXmlUpdate]
        [LegacyXmlMappingProperty("grpbxUpfrontPrimaryResidence.yesNoUpfrontPrimaryResidence", LegacyXmlDataNodeType.Value, FormType.Dip)]
        [Mandatory]
        public bool? IsUpfrontPrimaryResidence 
        { 
            get { return _isUpfrontPrimaryResidence; }
            set { SetField(ref _isUpfrontPrimaryResidence, value, () => IsUpfrontPrimaryResidence); }
        }

        /// <summary>
        /// This is a mapping proxy only used by residential DIP and FAF as they maps mortgageType at the root. 
        /// Access the MortgageType on the Mortgage.
        /// </summary>
        [Obsolete("This only exist because residential DIP and FAF map this field at the root of the model. Access the MortgageType on the Mortgage.")]
        [Dip]
        [Faf]
        [Kfi]
        [LegacyXmlMappingProperty("grpbxLoanType.newLoanOrRemortgage1", LegacyXmlDataNodeType.Value, FormType.Dip, IllustrationType.Residential)]
        [LegacyXmlMappingProperty("grpbxLoanType.newLoanOrRemortgage", LegacyXmlDataNodeType.Value, FormType.Faf, IllustrationType.Residential)]
        [LegacyXmlMappingProperty("grpbxLoanType.newLoanOrRemortgage", LegacyXmlDataNodeType.Value, FormType.Kfi)]
        public MortgageType? ResidentialMortgageTypeProxy
        {
            // Holds no state of its own; both accessors go to Mortgages[0], so they depend on the
            // collection having an item at index 0. Note that DIP maps it to the node ending in 1
            // while FAF and KFI use the name without it.
            get { return Mortgages[0].MortgageType; }
            set { Mortgages[0].MortgageType = value; }
        }

        /// <summary>
        /// Assigned once in the constructor and never replaced, because the setter is private.
        /// </summary>
        public FormMetadata Metadata { get; private set; }

        #region Page: Applicants        
        private ModelCollection<Applicant> _applicants;
        [Kfi]
        [Dip]
        [Faf]
        [LegacyXmlIgnoreCollectionEvents]
        [LegacyXmlMappingCollection("applicant_list")]
        public ModelCollection<Applicant> Applicants
        {
            get { return _applicants; }
            // The private setter means the collection object is swapped only inside this class;
            // callers change its items, not the reference.
            private set { SetField(ref _applicants, value, () => Applicants); }
        }
        #endregion

        #region Page: Porting       
        /// <summary>
        /// No legacy mapping attribute and no XmlIgnore, so this answer reaches neither the legacy
        /// XML nor is it excluded from XmlSerializer output.
        /// </summary>
        private bool? _isPorting;
        [Dip]
        [Faf]
        public bool? IsPorting
        { 
            get { return _isPorting; }
            set { SetField(ref _isPorting, value, () => IsPorting); }
        }
        #endregion

        #region Page: FinancialHistory
        private FinancialHistory _financialHistory;
        [Kfi]
        [Dip]
        [Faf]
        public FinancialHistory FinancialHistory
        {
            get { return _financialHistory; }
            private set { SetField(ref _financialHistory, value, () => FinancialHistory); }
        }
        #endregion

        #region Page: Expenditure
        private Expenditure _monthlyOutgoings;
        [Dip]
        [Faf]
        [LegacyXmlMappingIgnore(FormType.Kfi)]
        public Expenditure MonthlyOutgoings
        {
            get { return _monthlyOutgoings; }
            set { SetField(ref _monthlyOutgoings, value, () => MonthlyOutgoings); }
        }
        #endregion

        #region Page: DirectDebit
        private DirectDebit _directDebit;
        [Dip]
        [Faf]
        [LegacyXmlMappingIgnore(FormType.Kfi)]
        public DirectDebit DirectDebit
        {
            get { return _directDebit; }
            private set { SetField(ref _directDebit, value, () => DirectDebit); }
        }
        #endregion                

        #region Page: PropertyContainer

        private ModelCollection<Mortgage> _mortgages;
        /// <summary>
        /// Mapped as Property_list for DIP and for FAF buy-to-let. For residential FAF and for
        /// illustrations the collection is skipped. There, mortgage type reaches the root through
        /// ResidentialMortgageTypeProxy.
        /// </summary>
        [Kfi]
        [Dip]
        [Faf]
        [LegacyXmlMappingCollection("Property_list", FormType.Dip)]
        [LegacyXmlMappingCollection("Property_list", FormType.Faf, IllustrationType.BuyToLet)]
        [LegacyXmlMappingSkipCollection(FormType.Faf, IllustrationType.Residential)]
        [LegacyXmlMappingSkipCollection(FormType.Kfi)]
        public ModelCollection<Mortgage> Mortgages
        {
            get { return _mortgages; }
            private set { SetField(ref _mortgages, value, () => Mortgages); }
        }
        #endregion     

        #region Page: Combined

        private int? _combinedIncome;
        [Dip]
        [Faf]
        [XmlIgnore]
        public int? CombinedIncome
        {
            get { return _combinedIncome; }
            set { SetField(ref _combinedIncome, value, () => CombinedIncome); }
        }
        #endregion
    }
}
