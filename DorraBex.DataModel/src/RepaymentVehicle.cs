/*
 * Models one repayment vehicle entry. Attributes tie each mapped property to a legacy form field
 * and declare the validation rules for its value. Every property keeps its value in a private
 * backing field and writes it through ModelBase.SetField with an expression naming the property.
 * HasErrors and GetErrors are overridden so that when Type is judged read-only by
 * EnumHelpers.IsEnumReadOnly, no errors are reported, whatever the base rules would find.
 */
using DorraBex.DataModel;
using DorraBex.Framework.Validation.Attributes;
using System.Collections;
using DorraBex.Framework.Model;
using System;
using DorraBex.DataModel.Enums;
using DorraBex.DataModel.LegacyIntegration.Attributes.Mapping;
using DorraBex.Utilities;
using Monetary = DorraBex.DataModel.ValidationRules.Constants.Monetary;


namespace DorraBex.DataModel
{
    /// <summary>
    /// Maps one repayment vehicle item on every form; each mapped property
    /// names the legacy form field it reads and writes.
    /// </summary>
    [LegacyXmlMappingModelBase("RepaymentVehicle", FormType.Unknown, IllustrationType.Unknown)]
    public class RepaymentVehicle : ModelCollectionItem
    {

        /// <summary>
        /// Every field is nullable or a string, so each property reads as null until it is set.
        /// </summary>
        private RepaymentVehicleType? _type;
        private string _provider;
        private int? _value;
        private decimal? _monthlyContribution;
        private string _policyNumber;
        private int? _declaredMaturityAmount;
        private DateTime? _startDate;
        private DateTime? _maturityDate;
        private Whose? _whose;
        private int? _iibOrderingPriority;
        private bool? _isIIBOriginated;
        private string _iibIdentifier;


        public RepaymentVehicle(ModelBase parent) : base(parent)
        { }

        [LegacyXmlMappingProperty("grpRepaymentVehicleWhose", LegacyXmlDataNodeType.Text)]
        [Mandatory]
        public Whose? Whose
        {
            get { return _whose; }
            set { SetField(ref _whose, value, () => Whose); }
        }

        /// <summary>
        /// Unlike Whose, which is mapped with the Text node type, the vehicle type is mapped with
        /// the Value node type.
        /// </summary>
        [LegacyXmlMappingProperty("cboRepaymentVehicleType", LegacyXmlDataNodeType.Value)]
        [Mandatory]
        public RepaymentVehicleType? Type
        {
            get { return _type; }
            set { SetField(ref _type, value, () => Type); }
        }

        /// <summary>
        /// The pattern allows word characters, spaces, ampersands and hyphens. For example, "Smith
        /// &amp; Sons" matches but "A.B" fails on the period. The pattern would accept an empty
        /// string, but the length rule requires at least one character.
        /// </summary>
        [LegacyXmlMappingProperty("tbRepaymentVehicleProvider", LegacyXmlDataNodeType.Text)]
        [Mandatory]
        [Length(1, 60)]
        [RegEx(@"^[\w &-]*$", "Incorrect format")]
        [CapitaliseFirstLetter]
        public string Provider
        {
            get { return _provider; }
            set { SetField(ref _provider, value, () => Provider); }
        }

        /// <summary>
        /// Held as a whole-pound int, while MonthlyContribution is a decimal.
        /// </summary>
        [LegacyXmlMappingProperty("tbRepaymentVehicleValue", LegacyXmlDataNodeType.Text)]
        [Mandatory]
        [IntRange(Monetary.MinValueNearestPound, Monetary.MaxValueNearestPound)]
        public int? Value
        {
            get { return _value; }
            set { SetField(ref _value, value, () => Value); }
        }

        /// <summary>
        /// Kept as a decimal rather than an int so that pence can be held, with the Pence.Optional
        /// setting passed to the pounds-and-pence rule.
        /// </summary>
        [LegacyXmlMappingProperty("tbRepaymentVehicleMonthlyContribution", LegacyXmlDataNodeType.Text)]
        [Mandatory]
        [PoundsAndPence(DorraBex.Framework.Validation.Rules.Simple.Pence.Optional)]
        [DecimalRange(Monetary.MinValue, Monetary.MaxValue)]
        public decimal? MonthlyContribution
        {
            get { return _monthlyContribution; }
            set { SetField(ref _monthlyContribution, value, () => MonthlyContribution); }
        }

        /// <summary>
        /// Not mandatory, and the length range starts at 0, so an empty policy number passes. The
        /// pattern allows word characters, backslash, forward slash, space and hyphen. For example,
        /// "AB/123-4" matches and "AB.12" fails.
        /// </summary>
        [LegacyXmlMappingProperty("tbRepaymentVehiclePolicyNumber", LegacyXmlDataNodeType.Text)]
        [Length(0, 10)]
        [RegEx(@"^[\w\\/ -]*$", "Incorrect format")]
        public string PolicyNumber
        {
            get { return _policyNumber; }
            set { SetField(ref _policyNumber, value, () => PolicyNumber); }
        }

        /// <summary>
        /// Uses a different lower-bound constant from Value, MinValueNearestPoundNonZero, with the
        /// same upper bound.
        /// </summary>
        [LegacyXmlMappingProperty("tbRepaymentVehicleDeclaredMaturityAmount", LegacyXmlDataNodeType.Text)]
        [Mandatory]
        [IntRange(Monetary.MinValueNearestPoundNonZero, Monetary.MaxValueNearestPound)]
        public int? DeclaredMaturityAmount
        {
            get { return _declaredMaturityAmount; }
            set { SetField(ref _declaredMaturityAmount, value, () => DeclaredMaturityAmount); }
        }

        [LegacyXmlMappingProperty("dfRepaymentVehicleDateStarted", LegacyXmlDataNodeType.Text)]
        [Mandatory]
        [DateOlderThanOneYear]
        [DateAfter(1900, 01, 01)]
        public DateTime? StartDate
        {
            get { return _startDate; }
            set { SetField(ref _startDate, value, () => StartDate); }
        }

        [LegacyXmlMappingProperty("dfRepaymentVehicleMaturityDate", LegacyXmlDataNodeType.Text)]
        [Mandatory]
        [DateAfterToday("The date must be after today")]
        public DateTime? MaturityDate
        {
            get { return _maturityDate; }
            set { SetField(ref _maturityDate, value, () => MaturityDate); }
        }

        /// <summary>
        /// The three Iib properties carry no LegacyXmlMappingProperty or validation attributes, so
        /// they play no part in the form mapping or the declared rules.
        /// </summary>
        public int? IibOrderingPriority
        {
            get { return _iibOrderingPriority; }
            set { SetField(ref _iibOrderingPriority, value, () => IibOrderingPriority); }
        }

        public bool? IsIibOriginated
        {
            get { return _isIIBOriginated; }
            set { SetField(ref _isIIBOriginated, value, () => IsIibOriginated); }
        }

        public string IibIdentifier
        {
            get { return _iibIdentifier; }
            set { SetField(ref _iibIdentifier, value, () => IibIdentifier); }
        }

        public override bool HasErrors
        {
            get
            {
                // We don't want these items validated if they are read only
                if (IsHistoricalRepaymentType(Type))
                {
                    // Returning here means base.HasErrors is never evaluated for a read-only type,
                    // so any failing rule on the other properties stays hidden.
                    return false;
                }
                return base.HasErrors;
            }
        }

        public override IEnumerable GetErrors(string propertyName)
        {
            // We don't want these items validated if they are read only
            if (IsHistoricalRepaymentType(Type))
            {
                // A new empty array is returned for any propertyName, including null, because this
                // branch never looks at the argument.
                return new string[0];
            }
            return base.GetErrors(propertyName);
        }

        /// <summary>
        /// Utility method to check for read only (historical) repayment vehicle types.
        /// </summary>
        public static bool IsHistoricalRepaymentType(RepaymentVehicleType? repaymentVehicleType)
        {
            // The nullable value is passed straight through, so how a null Type is classified
            // rests on EnumHelpers.IsEnumReadOnly. HasErrors and GetErrors both use this check,
            // which keeps them in step.
            return EnumHelpers.IsEnumReadOnly(repaymentVehicleType);
        }
    }
}
