/*
 * Asks how many buy-to-let properties are held only when a buy-to-let illustration needs extra
 * borrowing and the applicants have other properties. The three inputs come from the metadata, the
 * model itself and the financial history.
 */
using System.Collections.Generic;
using DorraBex.DataModel.Enums;
using DorraBex.Framework.Relevance;
using DorraBex.Framework.Relevance.Rules;

namespace DorraBex.DataModel.RelevanceRules.ProductTransfer
{
    public class HowManyBtlsProductTransferRelevanceRule : RelevanceRule<ProductTransferDataModel>
    {
        #region Inputs

        public IllustrationType? IllustrationType;

        public bool? RequiresAdditionalBorrowing;

        public bool? HasOtherProperties;

        #endregion
        
        #region Rule Implementation
        
        protected override void AddInputs()
        {
            AddInput("IllustrationType", pt => pt.Metadata.IllustrationType);
            AddInput("RequiresAdditionalBorrowing", pt => pt.RequiresAdditionalBorrowing);
            AddInput("HasOtherProperties", pt => pt.FinancialHistory.OtherProperties.HasOtherProperties);
        }

        protected override void AddOutputs()
        {
            AddOutput("HowManyBtls", pt => pt.FinancialHistory.HowManyBtls);
        }

        public override IEnumerable<RelevanceResult> DetermineRelevance()
        {
            // Each comparison is lifted over a nullable input, so an unanswered value counts as
            // no: BuyToLet, true and null gives false.
            var result = IllustrationType == Enums.IllustrationType.BuyToLet
                         && RequiresAdditionalBorrowing == true
                         && HasOtherProperties == true;

            yield return CreateResult("HowManyBtls", result);
        }

        #endregion
    }
}
