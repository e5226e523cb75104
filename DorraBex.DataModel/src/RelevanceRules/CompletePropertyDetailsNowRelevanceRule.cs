/*
 * Decides, for each mortgage entry, whether the CompletePropertyDetailsNow field applies. The
 * illustration type, the custom-build flag and the per-mortgage types are bound as inputs.
 * DetermineRelevance then yields one indexed result for each entry in the MortgageType array.
 */
using System.Collections.Generic;
using DorraBex.DataModel.Enums;
using DorraBex.Framework.Relevance;
using DorraBex.Framework.Relevance.Rules;

namespace DorraBex.DataModel.RelevanceRules
{
    public class CompletePropertyDetailsNowRelevanceRule : RelevanceRule<NewLoanDataModel>
    {
        public IllustrationType? IllustrationType;
        public bool? IsCustomBuild;
        public MortgageType?[] MortgageType;

        protected override void AddInputs()
        {
            AddInput(nameof(IllustrationType), m => m.Metadata.IllustrationType);
            AddInput(nameof(IsCustomBuild), m => m.IsCustomBuild);
            AddInput(nameof(MortgageType), m => m.Mortgages.AnyInstance.MortgageType);
        }

        protected override void AddOutputs()
        {
            base.AddOutput(nameof(Mortgage.CompletePropertyDetailsNow), m => m.Mortgages.AnyInstance.CompletePropertyDetailsNow);
        }

        public override IEnumerable<RelevanceResult> DetermineRelevance()
        {
            // Each MortgageType entry gets one result tagged with index i, so an empty array
            // yields nothing. IsCustomBuild != true lets a null flag count as not custom build, so
            // Residential with NewLoan and a null flag gives true.
            for (var i = 0; i < MortgageType.Length; i++)
            {
                var shouldCompletePropertyDetailsNow = IllustrationType == Enums.IllustrationType.Residential && MortgageType[i] == Enums.MortgageType.NewLoan && IsCustomBuild != true;
                yield return CreateResult(nameof(Mortgage.CompletePropertyDetailsNow), shouldCompletePropertyDetailsNow, i);
            }
        }
    }
}
