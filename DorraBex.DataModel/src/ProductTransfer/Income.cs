/*
 * Holds a borrower's income figures as nullable whole numbers, each range-checked by IntRange
 * against the same Monetary nearest-pound bounds. Every field has two LegacyXmlMappingProperty
 * attributes, one per older form type, naming the text node it pairs with. AnnualIncome and
 * PensionIncome are also Mandatory and the other three are optional. All setters go through
 * SetField from ModelBase.
 */
using DorraBex.DataModel.LegacyIntegration.Attributes.Mapping;
using DorraBex.DataModel.Enums;
using DorraBex.Framework.Model;
using DorraBex.Framework.Validation.Attributes;
using Monetary = DorraBex.DataModel.ValidationRules.Constants.Monetary;

namespace DorraBex.DataModel.ProductTransfer
{
    public class Income : ModelBase
    {
        public Income(ModelBase parent) : base(parent)
        {
        }

        private int? _annualIncome;

        /// <summary>
        /// Each mapping names the matching field on one older form type, DIP or FAF. The FAF
        /// names carry a panel prefix.
        /// </summary>
        [LegacyXmlMappingProperty("tbBasicSalary2", LegacyIntegration.Attributes.Mapping.LegacyXmlDataNodeType.Text, FormType.Dip, default(IllustrationType))]
        [LegacyXmlMappingProperty("pnlIncome.tbGrossBasicSalary", LegacyIntegration.Attributes.Mapping.LegacyXmlDataNodeType.Text, FormType.Faf, default(IllustrationType))]
        [Mandatory]
        [IntRange(Monetary.MinValueNearestPound, Monetary.MaxValueNearestPound)]
        public int? AnnualIncome
        {
            // The int type means pence cannot be held, which matches the nearest-pound constants
            // used by the range check.
            get { return _annualIncome; }
            set { SetField(ref _annualIncome, value, () => AnnualIncome); }
        }

        private int? _pensionIncome;

        /// <summary>
        /// Marked Mandatory like AnnualIncome, so both figures carry that check together.
        /// </summary>
        [LegacyXmlMappingProperty("tbRetiredIncome", LegacyIntegration.Attributes.Mapping.LegacyXmlDataNodeType.Text, FormType.Dip, default(IllustrationType))]
        [LegacyXmlMappingProperty("pnlRetired.tbRetiredIncome", LegacyIntegration.Attributes.Mapping.LegacyXmlDataNodeType.Text, FormType.Faf, default(IllustrationType))]
        [Mandatory]
        [IntRange(Monetary.MinValueNearestPound, Monetary.MaxValueNearestPound)]
        public int? PensionIncome
        {
            get { return _pensionIncome; }
            set { SetField(ref _pensionIncome, value, () => PensionIncome); }
        }

        private int? _overtime;

        /// <summary>
        /// With no Mandatory attribute, only the range check applies here, and the same holds for
        /// Bonus and Benefits below.
        /// </summary>
        [LegacyXmlMappingProperty("tbGuaranteedOvertime2", LegacyIntegration.Attributes.Mapping.LegacyXmlDataNodeType.Text, FormType.Dip, default(IllustrationType))]
        [LegacyXmlMappingProperty("pnlIncome.tbGuaranteedOvertime", LegacyIntegration.Attributes.Mapping.LegacyXmlDataNodeType.Text, FormType.Faf, default(IllustrationType))]
        [IntRange(Monetary.MinValueNearestPound, Monetary.MaxValueNearestPound)]
        public int? Overtime
        {
            get { return _overtime; }
            set { SetField(ref _overtime, value, () => Overtime); }
        }

        private int? _bonus;

        /// <summary>
        /// The DIP name ends in 2 like the other DIP names, while the FAF name sits under the
        /// pnlIncome panel.
        /// </summary>
        [LegacyXmlMappingProperty("tbBonusAndCommission2", LegacyIntegration.Attributes.Mapping.LegacyXmlDataNodeType.Text, FormType.Dip, default(IllustrationType))]
        [LegacyXmlMappingProperty("pnlIncome.tbBonusAndCommission", LegacyIntegration.Attributes.Mapping.LegacyXmlDataNodeType.Text, FormType.Faf, default(IllustrationType))]
        [IntRange(Monetary.MinValueNearestPound, Monetary.MaxValueNearestPound)]
        public int? Bonus
        {
            get { return _bonus; }
            set { SetField(ref _bonus, value, () => Bonus); }
        }

        private int? _benefits;

        /// <summary>
        /// This is the only income field with a Unit attribute, marking the figure as yearly. Both
        /// attributes share one bracket list, which C# treats the same as separate brackets.
        /// </summary>
        [LegacyXmlMappingProperty("tbStateBenefits2", LegacyIntegration.Attributes.Mapping.LegacyXmlDataNodeType.Text, FormType.Dip, default(IllustrationType))]
        [LegacyXmlMappingProperty("pnlIncome.tbStateBenefits", LegacyIntegration.Attributes.Mapping.LegacyXmlDataNodeType.Text, FormType.Faf, default(IllustrationType))]
        [IntRange(Monetary.MinValueNearestPound, Monetary.MaxValueNearestPound), Unit(UnitType.Year)]
        public int? Benefits
        {
            get { return _benefits; }
            set { SetField(ref _benefits, value, () => Benefits); }
        }
    }
}
