namespace DorraBex.RemoteServices.IntermediaryPlatform {
    using System.Diagnostics;
    using System.Xml.Serialization;
    using System;
    using System.Xml.Schema;
    using System.ComponentModel;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3190.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.dorrabex.uk/xmlns/core/2015-02-25")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(DeclaredAddressType))]
    public partial class TemporalAddressType : UKFreeFormAddressType {
        
        private TimePeriodType timePeriodField;
        
        private System.DateTime addressChangeDateField;
        
        private bool addressChangeDateFieldSpecified;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public TimePeriodType timePeriod {
            get {
                return this.timePeriodField;
            }
            set {
                this.timePeriodField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="date", Order=1)]
        public System.DateTime addressChangeDate {
            get {
                return this.addressChangeDateField;
            }
            set {
                this.addressChangeDateField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool addressChangeDateSpecified {
            get {
                return this.addressChangeDateFieldSpecified;
            }
            set {
                this.addressChangeDateFieldSpecified = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3190.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.dorrabex.uk/xmlns/core/2015-02-25")]
    public partial class TimePeriodType {
        
        private System.DateTime fromDateField;
        
        private System.DateTime toDateField;
        
        private bool toDateFieldSpecified;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="date", Order=0)]
        public System.DateTime fromDate {
            get {
                return this.fromDateField;
            }
            set {
                this.fromDateField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="date", Order=1)]
        public System.DateTime toDate {
            get {
                return this.toDateField;
            }
            set {
                this.toDateField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool toDateSpecified {
            get {
                return this.toDateFieldSpecified;
            }
            set {
                this.toDateFieldSpecified = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3190.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.dorrabex.uk/xmlns/core/2015-02-25")]
    public partial class DeclaredAddressType : TemporalAddressType {
        
        private AddressQualifierType addressQualifierField;
        
        private bool addressQualifierFieldSpecified;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public AddressQualifierType addressQualifier {
            get {
                return this.addressQualifierField;
            }
            set {
                this.addressQualifierField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool addressQualifierSpecified {
            get {
                return this.addressQualifierFieldSpecified;
            }
            set {
                this.addressQualifierFieldSpecified = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3190.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.dorrabex.uk/xmlns/core/2015-02-25")]
    public partial class EmploymentContractType {
        
        private EmploymentTenureType employmentTypeField;
        
        private EmploymentHoursType employmentHoursTypeField;
        
        private TimePeriodType periodOfEmploymentField;
        
        private OrganisationType employerField;
        
        private EmploymentStatusType employmentStatusField;
        
        private string employmentStatusOtherField;
        
        private string payrollReferenceField;

        private string taxOfficeField;

        private string taxPAYEField;

        private string occupationDescriptionField;

        private BandedAmountType lengthOfEmploymentField;
        
        private TemporalStatusType temporalStatusField;
        
        private bool temporalStatusFieldSpecified;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public EmploymentTenureType employmentType {
            get {
                return this.employmentTypeField;
            }
            set {
                this.employmentTypeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public EmploymentHoursType employmentHoursType {
            get {
                return this.employmentHoursTypeField;
            }
            set {
                this.employmentHoursTypeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public TimePeriodType periodOfEmployment {
            get {
                return this.periodOfEmploymentField;
            }
            set {
                this.periodOfEmploymentField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public OrganisationType employer {
            get {
                return this.employerField;
            }
            set {
                this.employerField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public EmploymentStatusType employmentStatus {
            get {
                return this.employmentStatusField;
            }
            set {
                this.employmentStatusField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public string employmentStatusOther {
            get {
                return this.employmentStatusOtherField;
            }
            set {
                this.employmentStatusOtherField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public string payrollReference {
            get {
                return this.payrollReferenceField;
            }
            set {
                this.payrollReferenceField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=7)]
        public string taxOffice {
            get {
                return this.taxOfficeField;
            }
            set {
                this.taxOfficeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=8)]
        public string taxPAYE {
            get {
                return this.taxPAYEField;
            }
            set {
                this.taxPAYEField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=9)]
        public string occupationDescription {
            get {
                return this.occupationDescriptionField;
            }
            set {
                this.occupationDescriptionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=10)]
        public BandedAmountType lengthOfEmployment {
            get {
                return this.lengthOfEmploymentField;
            }
            set {
                this.lengthOfEmploymentField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=11)]
        public TemporalStatusType temporalStatus {
            get {
                return this.temporalStatusField;
            }
            set {
                this.temporalStatusField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool temporalStatusSpecified {
            get {
                return this.temporalStatusFieldSpecified;
            }
            set {
                this.temporalStatusFieldSpecified = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3190.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.dorrabex.uk/xmlns/core/2015-02-25")]
    public partial class BandedAmountType {
        
        private decimal lowerLimitField;
        
        private decimal upperLimitField;
        
        private bool upperLimitFieldSpecified;
        
        private MeasureType unitTypeField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public decimal lowerLimit {
            get {
                return this.lowerLimitField;
            }
            set {
                this.lowerLimitField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public decimal upperLimit {
            get {
                return this.upperLimitField;
            }
            set {
                this.upperLimitField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool upperLimitSpecified {
            get {
                return this.upperLimitFieldSpecified;
            }
            set {
                this.upperLimitFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public MeasureType unitType {
            get {
                return this.unitTypeField;
            }
            set {
                this.unitTypeField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3190.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.dorrabex.uk/xmlns/core/2015-02-25")]
    public partial class BandedMonetaryType {
        
        private MonetaryType lowerLimitField;

        private MonetaryType upperLimitField;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public MonetaryType lowerLimit {
            get {
                return this.lowerLimitField;
            }
            set {
                this.lowerLimitField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public MonetaryType upperLimit {
            get {
                return this.upperLimitField;
            }
            set {
                this.upperLimitField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3190.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.dorrabex.uk/xmlns/core/2015-02-25")]
    public partial class IncomeDetailType {
        
        private MonetaryType incomeAmountField;
        
        private FrequencyType incomeFrequencyField;
        
        private GrossNetType incomeQualifierField;
        
        private IncomeClassificationType incomeClassificationField;
        
        private bool incomeClassificationFieldSpecified;
        
        private IncomeSourceType incomeSourceField;
        
        private bool incomeSourceFieldSpecified;
        
        private BandedMonetaryType incomeBandingField;
        
        private bool isMainIncomeField;
        
        private bool isMainIncomeFieldSpecified;
        
        private TemporalStatusType temporalStatusField;
        
        private bool temporalStatusFieldSpecified;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public MonetaryType incomeAmount {
            get {
                return this.incomeAmountField;
            }
            set {
                this.incomeAmountField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public FrequencyType incomeFrequency {
            get {
                return this.incomeFrequencyField;
            }
            set {
                this.incomeFrequencyField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public GrossNetType incomeQualifier {
            get {
                return this.incomeQualifierField;
            }
            set {
                this.incomeQualifierField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public IncomeClassificationType incomeClassification {
            get {
                return this.incomeClassificationField;
            }
            set {
                this.incomeClassificationField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool incomeClassificationSpecified {
            get {
                return this.incomeClassificationFieldSpecified;
            }
            set {
                this.incomeClassificationFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public IncomeSourceType incomeSource {
            get {
                return this.incomeSourceField;
            }
            set {
                this.incomeSourceField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool incomeSourceSpecified {
            get {
                return this.incomeSourceFieldSpecified;
            }
            set {
                this.incomeSourceFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public BandedMonetaryType incomeBanding {
            get {
                return this.incomeBandingField;
            }
            set {
                this.incomeBandingField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public bool isMainIncome {
            get {
                return this.isMainIncomeField;
            }
            set {
                this.isMainIncomeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool isMainIncomeSpecified {
            get {
                return this.isMainIncomeFieldSpecified;
            }
            set {
                this.isMainIncomeFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=7)]
        public TemporalStatusType temporalStatus {
            get {
                return this.temporalStatusField;
            }
            set {
                this.temporalStatusField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool temporalStatusSpecified {
            get {
                return this.temporalStatusFieldSpecified;
            }
            set {
                this.temporalStatusFieldSpecified = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3190.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.dorrabex.uk/xmlns/core/2015-02-25")]
    public partial class BureauScoreDetailsType {
        
        private BureauScoreType scoreTypeField;
        
        private decimal scoreField;
        
        private string bandIdField;

        private int rankField;

        private bool rankFieldSpecified;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public BureauScoreType scoreType {
            get {
                return this.scoreTypeField;
            }
            set {
                this.scoreTypeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public decimal score {
            get {
                return this.scoreField;
            }
            set {
                this.scoreField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string bandId {
            get {
                return this.bandIdField;
            }
            set {
                this.bandIdField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public int rank {
            get {
                return this.rankField;
            }
            set {
                this.rankField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool rankSpecified {
            get {
                return this.rankFieldSpecified;
            }
            set {
                this.rankFieldSpecified = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3190.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.dorrabex.uk/xmlns/core/2015-02-25")]
    public partial class ScoreSnapshotType {
        
        private string scoreField;

        private int rankField;

        private bool rankFieldSpecified;

        private System.DateTime effectiveDateField;

        private bool effectiveDateFieldSpecified;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string score {
            get {
                return this.scoreField;
            }
            set {
                this.scoreField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public int rank {
            get {
                return this.rankField;
            }
            set {
                this.rankField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool rankSpecified {
            get {
                return this.rankFieldSpecified;
            }
            set {
                this.rankFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="date", Order=2)]
        public System.DateTime effectiveDate {
            get {
                return this.effectiveDateField;
            }
            set {
                this.effectiveDateField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool effectiveDateSpecified {
            get {
                return this.effectiveDateFieldSpecified;
            }
            set {
                this.effectiveDateFieldSpecified = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3190.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.dorrabex.uk/xmlns/core/2015-02-25")]
    public partial class PerformanceBureauSummaryDetailsType {
        
        private int numberOfCCJField;

        private bool numberOfCCJFieldSpecified;
        
        private string totalValueOfCCJField;

        private int ageOfCCJField;

        private bool ageOfCCJFieldSpecified;
        
        private int numberOfCAIS89Field;
        
        private bool numberOfCAIS89FieldSpecified;
        
        private string totalValueOfCAISField;

        private int ageOfCAIS89Field;

        private bool ageOfCAIS89FieldSpecified;
        
        private string worstCurrentStatusField;

        private int numberOfActualCAISField;

        private bool numberOfActualCAISFieldSpecified;
        
        private string securedBalanceValueField;
        
        private int oneMonthInArrearsCountField;
        
        private bool oneMonthInArrearsCountFieldSpecified;
        
        private int threeMonthsInArrearsCountField;
        
        private bool threeMonthsInArrearsCountFieldSpecified;
        
        private int numberOfRaltaDorCAISField;
        
        private bool numberOfRaltaDorCAISFieldSpecified;
        
        private bool isCifasDetectedField;
        
        private bool isCifasDetectedFieldSpecified;

        private bool isBankruptcyDetectedField;

        private bool isBankruptcyDetectedFieldSpecified;

        private bool isCmlDetectedField;

        private bool isCmlDetectedFieldSpecified;

        private int numberOfNonMailOrderSearchesL6MField;

        private bool numberOfNonMailOrderSearchesL6MFieldSpecified;

        private string valueOfRevolvingUnsecuredBalanceField;

        private bool isIVAField;

        private bool isIVAFieldSpecified;

        private System.DateTime latestCaisDateField;

        private bool latestCaisDateFieldSpecified;

        private ScoreSnapshotType[] unsecuredBalanceDetailsField;
        
        private BureauScoreDetailsType[] performanceScoresField;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public int numberOfCCJ {
            get {
                return this.numberOfCCJField;
            }
            set {
                this.numberOfCCJField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool numberOfCCJSpecified {
            get {
                return this.numberOfCCJFieldSpecified;
            }
            set {
                this.numberOfCCJFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string totalValueOfCCJ {
            get {
                return this.totalValueOfCCJField;
            }
            set {
                this.totalValueOfCCJField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public int ageOfCCJ {
            get {
                return this.ageOfCCJField;
            }
            set {
                this.ageOfCCJField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ageOfCCJSpecified {
            get {
                return this.ageOfCCJFieldSpecified;
            }
            set {
                this.ageOfCCJFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public int numberOfCAIS89 {
            get {
                return this.numberOfCAIS89Field;
            }
            set {
                this.numberOfCAIS89Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool numberOfCAIS89Specified {
            get {
                return this.numberOfCAIS89FieldSpecified;
            }
            set {
                this.numberOfCAIS89FieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public string totalValueOfCAIS {
            get {
                return this.totalValueOfCAISField;
            }
            set {
                this.totalValueOfCAISField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public int ageOfCAIS89 {
            get {
                return this.ageOfCAIS89Field;
            }
            set {
                this.ageOfCAIS89Field = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ageOfCAIS89Specified {
            get {
                return this.ageOfCAIS89FieldSpecified;
            }
            set {
                this.ageOfCAIS89FieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public string worstCurrentStatus {
            get {
                return this.worstCurrentStatusField;
            }
            set {
                this.worstCurrentStatusField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=7)]
        public int numberOfActualCAIS {
            get {
                return this.numberOfActualCAISField;
            }
            set {
                this.numberOfActualCAISField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool numberOfActualCAISSpecified {
            get {
                return this.numberOfActualCAISFieldSpecified;
            }
            set {
                this.numberOfActualCAISFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=8)]
        public string securedBalanceValue {
            get {
                return this.securedBalanceValueField;
            }
            set {
                this.securedBalanceValueField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=9)]
        public int oneMonthInArrearsCount {
            get {
                return this.oneMonthInArrearsCountField;
            }
            set {
                this.oneMonthInArrearsCountField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool oneMonthInArrearsCountSpecified {
            get {
                return this.oneMonthInArrearsCountFieldSpecified;
            }
            set {
                this.oneMonthInArrearsCountFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=10)]
        public int threeMonthsInArrearsCount {
            get {
                return this.threeMonthsInArrearsCountField;
            }
            set {
                this.threeMonthsInArrearsCountField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool threeMonthsInArrearsCountSpecified {
            get {
                return this.threeMonthsInArrearsCountFieldSpecified;
            }
            set {
                this.threeMonthsInArrearsCountFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=11)]
        public int numberOfRaltaDorCAIS {
            get {
                return this.numberOfRaltaDorCAISField;
            }
            set {
                this.numberOfRaltaDorCAISField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool numberOfRaltaDorCAISSpecified {
            get {
                return this.numberOfRaltaDorCAISFieldSpecified;
            }
            set {
                this.numberOfRaltaDorCAISFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=12)]
        public bool isCifasDetected {
            get {
                return this.isCifasDetectedField;
            }
            set {
                this.isCifasDetectedField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool isCifasDetectedSpecified {
            get {
                return this.isCifasDetectedFieldSpecified;
            }
            set {
                this.isCifasDetectedFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=13)]
        public bool isBankruptcyDetected {
            get {
                return this.isBankruptcyDetectedField;
            }
            set {
                this.isBankruptcyDetectedField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool isBankruptcyDetectedSpecified {
            get {
                return this.isBankruptcyDetectedFieldSpecified;
            }
            set {
                this.isBankruptcyDetectedFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=14)]
        public bool isCmlDetected {
            get {
                return this.isCmlDetectedField;
            }
            set {
                this.isCmlDetectedField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool isCmlDetectedSpecified {
            get {
                return this.isCmlDetectedFieldSpecified;
            }
            set {
                this.isCmlDetectedFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=15)]
        public int numberOfNonMailOrderSearchesL6M {
            get {
                return this.numberOfNonMailOrderSearchesL6MField;
            }
            set {
                this.numberOfNonMailOrderSearchesL6MField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool numberOfNonMailOrderSearchesL6MSpecified {
            get {
                return this.numberOfNonMailOrderSearchesL6MFieldSpecified;
            }
            set {
                this.numberOfNonMailOrderSearchesL6MFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=16)]
        public string valueOfRevolvingUnsecuredBalance {
            get {
                return this.valueOfRevolvingUnsecuredBalanceField;
            }
            set {
                this.valueOfRevolvingUnsecuredBalanceField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=17)]
        public bool isIVA {
            get {
                return this.isIVAField;
            }
            set {
                this.isIVAField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool isIVASpecified {
            get {
                return this.isIVAFieldSpecified;
            }
            set {
                this.isIVAFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="date", Order=18)]
        public System.DateTime latestCaisDate {
            get {
                return this.latestCaisDateField;
            }
            set {
                this.latestCaisDateField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool latestCaisDateSpecified {
            get {
                return this.latestCaisDateFieldSpecified;
            }
            set {
                this.latestCaisDateFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlArrayAttribute(Order=19)]
        [System.Xml.Serialization.XmlArrayItemAttribute("unsecuredBalanceDetail", IsNullable=false)]
        public ScoreSnapshotType[] unsecuredBalanceDetails {
            get {
                return this.unsecuredBalanceDetailsField;
            }
            set {
                this.unsecuredBalanceDetailsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayAttribute(Order=20)]
        [System.Xml.Serialization.XmlArrayItemAttribute("performanceScore", IsNullable=false)]
        public BureauScoreDetailsType[] performanceScores {
            get {
                return this.performanceScoresField;
            }
            set {
                this.performanceScoresField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3190.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.dorrabex.com/xmlns/imedsap/2016-01-07")]
    public partial class AgreementParticipantType {
        
        private int rankField;
        
        private AccountHolderType participantField;
        
        private PerformanceBureauSummaryDetailsType samePersonAssessmentField;
        
        private PerformanceBureauSummaryDetailsType samePersonAssociateAssessmentField;
        
        private BureauScoreDetailsType[] behaviouralScoresField;

        private IncomeDetailType[] incomeDetailsField;

        private EmploymentContractType[] employmentHistoryField;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=0)]
        public int rank {
            get {
                return this.rankField;
            }
            set {
                this.rankField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=1)]
        public AccountHolderType participant {
            get {
                return this.participantField;
            }
            set {
                this.participantField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=2)]
        public PerformanceBureauSummaryDetailsType samePersonAssessment {
            get {
                return this.samePersonAssessmentField;
            }
            set {
                this.samePersonAssessmentField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=3)]
        public PerformanceBureauSummaryDetailsType samePersonAssociateAssessment {
            get {
                return this.samePersonAssociateAssessmentField;
            }
            set {
                this.samePersonAssociateAssessmentField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=4)]
        [System.Xml.Serialization.XmlArrayItemAttribute("behaviouralScore", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)]
        public BureauScoreDetailsType[] behaviouralScores {
            get {
                return this.behaviouralScoresField;
            }
            set {
                this.behaviouralScoresField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=5)]
        [System.Xml.Serialization.XmlArrayItemAttribute("incomeDetail", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)]
        public IncomeDetailType[] incomeDetails {
            get {
                return this.incomeDetailsField;
            }
            set {
                this.incomeDetailsField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=6)]
        [System.Xml.Serialization.XmlArrayItemAttribute("employmentContract", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)]
        public EmploymentContractType[] employmentHistory {
            get {
                return this.employmentHistoryField;
            }
            set {
                this.employmentHistoryField = value;
            }
        }
    }
}
