/*
 * Turns the single IsCustomBuild flag into relevance for five fields. Land purchase price, build
 * cost and both staged-payment fields apply only when the flag is true, and BuiltWithinSixMonths
 * applies in every other case.
 */
using System.Collections.Generic;
using DorraBex.Framework.Relevance;
using DorraBex.Framework.Relevance.Rules;

namespace DorraBex.DataModel.RelevanceRules
{
    /// <summary>
    /// Controls the display of the Custom Build fields in the journey
    /// </summary>
    public class CustomBuildFieldsRelevanceRule : RelevanceRule<NewLoanDataModel>
    {
        public bool? IsCustomBuild;

        protected override void AddInputs()
        {
            AddInput(nameof(IsCustomBuild), m => m.IsCustomBuild);
        }

        protected override void AddOutputs()
        {
            AddOutput(nameof(PropertyDetails.LandPurchasePrice), m => m.Mortgages.AnyInstance.Property.LandPurchasePrice);
            AddOutput(nameof(PropertyDetails.BuildCost), m => m.Mortgages.AnyInstance.Property.BuildCost);
            AddOutput(nameof(PropertyDetails.BuiltWithinSixMonths), m => m.Mortgages.AnyInstance.Property.BuiltWithinSixMonths);
            AddOutput(nameof(Mortgage.StagedPayments), m => m.Mortgages.AnyInstance.StagedPayments);
            AddOutput(nameof(Mortgage.TotalStagedPayments), m => m.Mortgages.AnyInstance.TotalStagedPayments);
        }

        public override IEnumerable<RelevanceResult> DetermineRelevance()
        {
            // Comparing the nullable flag with == true makes null count as not custom build, so an
            // unanswered flag hides this field and the two staged-payment fields below.
            yield return CreateResult(nameof(PropertyDetails.LandPurchasePrice), IsCustomBuild == true);
            yield return CreateResult(nameof(PropertyDetails.BuildCost), IsCustomBuild == true);
            // This is the exact complement of the other four results: null or false shows this
            // field and true hides it. Each state of the flag therefore shows either this field or
            // the other four, never both sets.
            yield return CreateResult(nameof(PropertyDetails.BuiltWithinSixMonths), !IsCustomBuild.HasValue || IsCustomBuild == false);
            yield return CreateResult(nameof(Mortgage.StagedPayments), IsCustomBuild == true);
            yield return CreateResult(nameof(Mortgage.TotalStagedPayments), IsCustomBuild == true);
        }
    }
}
