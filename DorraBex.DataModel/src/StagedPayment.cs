using System;
using DorraBex.DataModel.Enums;
using DorraBex.DataModel.LegacyIntegration.Attributes;
using DorraBex.DataModel.LegacyIntegration.Attributes.Mapping;
using DorraBex.Framework.Model;
using DorraBex.Framework.Validation.Attributes;
using Monetary = DorraBex.DataModel.ValidationRules.Constants.Monetary;

namespace DorraBex.DataModel
{
    /// <summary>
    /// One stage of a staged (self/custom build) payment plan; each item maps to a legacy "StagedPayment" node
    /// on the forms that keep a staged payment list (DIP and residential FAF).
    /// </summary>
    [LegacyXmlMappingModelBase("StagedPayment")]
    public class StagedPayment : ModelCollectionItem
    {
        public StagedPayment(ModelBase parent) : base(parent)
        {
        }

        private int? _amount;
        [LegacyXmlUpdate]
        [LegacyXmlMappingProperty("tbStagedPaymentAmount", LegacyXmlDataNodeType.Value, FormType.Dip)]
        [LegacyXmlMappingProperty("tbStagedPaymentAmount", LegacyXmlDataNodeType.Value, FormType.Faf, IllustrationType.Residential)]
        [IntRange(Monetary.MinValueNearestPound, Monetary.MaxValueNearestPound)]
        public int? Amount
        {
            get => _amount;
            set => SetField(ref _amount, value, () => Amount);
        }

        private DateTime? _date;
        [LegacyXmlUpdate]
        [LegacyXmlMappingProperty("dfStagedPaymentDate", LegacyXmlDataNodeType.Value, FormType.Dip)]
        [LegacyXmlMappingProperty("dfStagedPaymentDate", LegacyXmlDataNodeType.Value, FormType.Faf, IllustrationType.Residential)]
        public DateTime? Date
        {
            get => _date;
            set => SetField(ref _date, value, () => Date);
        }
    }
}
