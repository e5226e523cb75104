/*
 * Links one model value to one field via AddInput and turns it into one show-or-hide result for
 * the single output from AddOutputs.
 */
using System.Collections.Generic;
using DorraBex.DataModel.Enums;
using DorraBex.Framework.Relevance;
using DorraBex.Framework.Relevance.Rules;

namespace DorraBex.DataModel.RelevanceRules
{
    /// <summary>
    /// Shows the portfolio landlord question only for buy-to-let illustrations.
    /// </summary>
    public class IsPortfolioLandlordRelevanceRule : RelevanceRule<NewLoanDataModel>
    {
        /// <summary>
        /// Nullable, so an unanswered type stays null rather than taking a default enum value.
        /// </summary>
        public IllustrationType? IllustrationType;

        protected override void AddInputs()
        {
            // nameof keeps this input name equal to the field name, even after a rename.
            AddInput(nameof(IllustrationType), m => m.Metadata.IllustrationType);
        }

        protected override void AddOutputs()
        {
            AddOutput("IsPortfolioLandlord", m => m.FinancialHistory.IsPortfolioLandlord);
        }

        /// <summary>
        /// The result key repeats the output name from AddOutputs.
        /// </summary>
        public override IEnumerable<RelevanceResult> DetermineRelevance()
        {
            // A null illustration type hides the question.
            yield return CreateResult("IsPortfolioLandlord", IllustrationType == Enums.IllustrationType.BuyToLet);
        }
    }
}
