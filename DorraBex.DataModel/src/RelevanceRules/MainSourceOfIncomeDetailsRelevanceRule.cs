/*
 * Makes an applicant's MainSourceOfIncomeDetails field relevant only when their main source of
 * income is Other.
 */
using System.Collections.Generic;
using DorraBex.DataModel.Enums;
using DorraBex.Framework.Relevance;
using DorraBex.Framework.Relevance.Rules;

namespace DorraBex.DataModel.RelevanceRules
{
    public class MainSourceOfIncomeDetailsRelevanceRule : RelevanceRule<Applicant>
    {
        public SourceOfIncome? MainSourceOfIncome;

        protected override void AddInputs()
        {
            AddInput(nameof(MainSourceOfIncome), app => app.MainSourceOfIncome);
        }

        protected override void AddOutputs()
        {
            AddOutput("MainSourceOfIncomeDetails", app => app.MainSourceOfIncomeDetails);
        }

        public override IEnumerable<RelevanceResult> DetermineRelevance()
        {
            // Lifted comparison on the nullable enum: null, or any value other than Other, gives
            // not relevant.
            yield return CreateResult("MainSourceOfIncomeDetails", MainSourceOfIncome == SourceOfIncome.Other);
        }
    }
}
