/*
 * Sets relevance for five property fields of each mortgage. It uses the per-mortgage flags from
 * the base class and one model-level shared-ownership input. Output names are string literals, so
 * each CreateResult name must be spelled exactly as registered in AddOutputs. Results are yielded
 * lazily, five per mortgage, each tagged with that mortgage's index.
 */
using System.Collections.Generic;
using DorraBex.Framework.Relevance;
using DorraBex.Framework.Relevance.Rules;

namespace DorraBex.DataModel.RelevanceRules
{
    public class PropertyDetailRelevanceRule : IsPropertyDetailRequiredBaseRelevanceRule
    {
        public bool? IsSharedOwnership;

        protected override void AddInputs()
        {
            AddInput(nameof(IsSharedOwnership), m => m.IsSharedOwnership);

            // An override replaces the base body. Without this call, the inputs the base class
            // registers would be dropped from this rule.
            base.AddInputs();
        }

        protected override void AddOutputs()
        {
            AddOutput("Address", m => m.Mortgages.AnyInstance.Property.Address);
            AddOutput("Tenure", m => m.Mortgages.AnyInstance.Property.Tenure);
            AddOutput("IsSelfBuild", m => m.Mortgages.AnyInstance.Property.IsSelfBuild);
            AddOutput("IsPrivateSale", m => m.Mortgages.AnyInstance.Property.IsPrivateSale);
            AddOutput("IsExLocalAuthority", m => m.Mortgages.AnyInstance.Property.IsExLocalAuthority);
        }

        public override IEnumerable<RelevanceResult> DetermineRelevance()
        {
            // The base rule gives one flag per mortgage. Each result carries its mortgage's index.
            var isPropertyDetailRequired = IsPropertyDetailRequired();

            for (var i = 0; i < isPropertyDetailRequired.Length; i++)
            {
                var isRelevant = isPropertyDetailRequired[i];
                yield return CreateResult("Address", isRelevant, i);
                yield return CreateResult("Tenure", isRelevant, i);
                // Shared ownership hides these three fields even on a mortgage whose property
                // details are required, and null counts as not shared. For example, flags [true,
                // false] with IsSharedOwnership true give mortgage 0 Address and Tenure only, and
                // mortgage 1 nothing.
                yield return CreateResult("IsSelfBuild", isRelevant && !IsSharedOwnership.GetValueOrDefault(false), i);
                yield return CreateResult("IsPrivateSale", isRelevant && !IsSharedOwnership.GetValueOrDefault(false), i);
                yield return CreateResult("IsExLocalAuthority", isRelevant && !IsSharedOwnership.GetValueOrDefault(false), i);
            }
        }
    }
}
