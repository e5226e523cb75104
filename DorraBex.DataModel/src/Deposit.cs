/*
 * Deposit is one item in a model collection, built with its parent model. Each of its two nullable
 * properties stores its value through SetField, and attributes bind it to a node of the legacy
 * "Deposit" XML and to validation rules.
 */
using System.Linq.Expressions;
using DorraBex.DataModel.Enums;
using DorraBex.DataModel.LegacyIntegration.Attributes;
using DorraBex.DataModel.LegacyIntegration.Attributes.Mapping;
using DorraBex.Framework.Model;
using DorraBex.Framework.Validation.Attributes;
using Monetary = DorraBex.DataModel.ValidationRules.Constants.Monetary;

namespace DorraBex.DataModel
{
    /// <summary>
    /// Each item maps to a legacy "Deposit" node.
    /// </summary>
    [LegacyXmlMappingModelBase("Deposit")]
    public class Deposit : ModelCollectionItem
    {
        public Deposit(ModelBase parent) : base(parent)
        {
        }

        private DepositSource? _sourceOfDeposit;
        /// <summary>
        /// The source is read from the node's Value, while Amount below uses the Text node type.
        /// Neither property is marked Mandatory.
        /// </summary>
        [LegacyXmlUpdate]
        [LegacyXmlMappingProperty("cmbSourceOfDeposit", LegacyXmlDataNodeType.Value)]
        public DepositSource? SourceOfDeposit
        {
            get => _sourceOfDeposit;
            set => SetField(ref _sourceOfDeposit, value, () => SourceOfDeposit);
        }

        /// <summary>
        /// Validation limits Amount to the Monetary range and to two decimal places, so a value
        /// such as 12.345 breaks the two-place rule.
        /// </summary>
        private decimal? _amount;
        /// <summary>
        /// Both properties are marked for legacy XML update as well as mapping.
        /// </summary>
        [LegacyXmlUpdate]
        [LegacyXmlMappingProperty("tbAmountOfDeposit", LegacyXmlDataNodeType.Text)]
        [DecimalRange(Monetary.MinValue, Monetary.MaxValue)]
        [DecimalPrecision(2)]
        public decimal? Amount
        {
            get => _amount;
            set => SetField(ref _amount, value, () => Amount);
        }
    }
}
