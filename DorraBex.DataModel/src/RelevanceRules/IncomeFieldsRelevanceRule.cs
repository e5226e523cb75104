/*
 * Decides which income fields of employment details are relevant, based only on the employment
 * status held in the EmploymentStatus field, which is registered as the rule's single input.
 * AddOutputs registers six output names. DetermineRelevance yields exactly one result under each
 * of those names. It is a lazy iterator, so the field is read when the results are enumerated, not
 * when the method is called. A null status makes every result false.
 */
using System.Collections.Generic;
using DorraBex.DataModel.Enums;
using DorraBex.DataModel.ProductTransfer;
using DorraBex.Framework.Relevance;
using DorraBex.Framework.Relevance.Rules;

namespace DorraBex.DataModel.RelevanceRules
{
    public class IncomeFieldsRelevanceRule : RelevanceRule<EmploymentDetails>
    {
        /// <summary>
        /// Holds the value registered in AddInputs under the same name. Null means no status has
        /// been given.
        /// </summary>
        public EmploymentStatus? EmploymentStatus;

        protected override void AddInputs()
        {
            AddInput(nameof(EmploymentStatus), m => m.EmploymentStatus);
        }

        protected override void AddOutputs() {
            AddOutput(nameof(Income), m => m.Income);
            AddOutput(nameof(Income.AnnualIncome), m => m.Income.AnnualIncome);
            AddOutput(nameof(Income.PensionIncome), m => m.Income.PensionIncome);
            AddOutput(nameof(Income.Overtime), m => m.Income.Overtime);
            AddOutput(nameof(Income.Bonus), m => m.Income.Bonus);
            AddOutput(nameof(Income.Benefits), m => m.Income.Benefits);
        }

        public override IEnumerable<RelevanceResult> DetermineRelevance ()
        {
            // The Income group is relevant for PartTime, FullTime, Benefits, Retired and
            // OnContract. Any other status, or null, gives false. For example, Retired gives true
            // here.
            yield return CreateResult(nameof(Income), EmploymentStatus.HasValue && (((EmploymentStatus.Value == Enums.EmploymentStatus.EmployedPartTime) || (EmploymentStatus.Value == Enums.EmploymentStatus.EmployedFullTime)
                || (EmploymentStatus.Value == Enums.EmploymentStatus.Benefits) || (EmploymentStatus.Value == Enums.EmploymentStatus.Retired) || (EmploymentStatus.Value == Enums.EmploymentStatus.OnContract))));

            // Only the three working statuses qualify. Overtime and Bonus below use the same test,
            // so change all three together if the set of working statuses changes.
            yield return CreateResult(nameof(Income.AnnualIncome), EmploymentStatus.HasValue && ((EmploymentStatus.Value == Enums.EmploymentStatus.EmployedPartTime)
                || (EmploymentStatus.Value == Enums.EmploymentStatus.EmployedFullTime) || (EmploymentStatus.Value == Enums.EmploymentStatus.OnContract)));

            // Retired is the only status that makes pension income relevant. So for Retired, only
            // Income and PensionIncome come out true.
            yield return CreateResult(nameof(Income.PensionIncome), EmploymentStatus.HasValue && (EmploymentStatus.Value == Enums.EmploymentStatus.Retired));

            yield return CreateResult(nameof(Income.Overtime), EmploymentStatus.HasValue && ((EmploymentStatus.Value == Enums.EmploymentStatus.EmployedPartTime)
                || (EmploymentStatus.Value == Enums.EmploymentStatus.EmployedFullTime) || (EmploymentStatus.Value == Enums.EmploymentStatus.OnContract)));

            yield return CreateResult(nameof(Income.Bonus), EmploymentStatus.HasValue && ((EmploymentStatus.Value == Enums.EmploymentStatus.EmployedPartTime)
                || (EmploymentStatus.Value == Enums.EmploymentStatus.EmployedFullTime) || (EmploymentStatus.Value == Enums.EmploymentStatus.OnContract)));

            // Benefits applies to the benefits status and also to the three working statuses.
            // Retired gives false here.
            yield return CreateResult(nameof(Income.Benefits), EmploymentStatus.HasValue && ((EmploymentStatus.Value == Enums.EmploymentStatus.Benefits) || (EmploymentStatus.Value == Enums.EmploymentStatus.EmployedPartTime)
                || (EmploymentStatus.Value == Enums.EmploymentStatus.EmployedFullTime) || (EmploymentStatus.Value == Enums.EmploymentStatus.OnContract)));
        }
    }
}
