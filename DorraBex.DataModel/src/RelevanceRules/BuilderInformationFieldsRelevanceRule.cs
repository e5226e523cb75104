/*
 * Decides, for each mortgage property, whether the builder name and builder registration fields
 * apply. They apply when that property was built within six months, or when the application as a
 * whole is a custom build.
 */
using System.Collections.Generic;
using DorraBex.Framework.Relevance;
using DorraBex.Framework.Relevance.Rules;

namespace DorraBex.DataModel.RelevanceRules
{
    public class BuilderInformationFieldsRelevanceRule : RelevanceRule<NewLoanDataModel>
    {
        public bool? IsCustomBuild;
        public bool?[] BuiltWithinSixMonths;
    
        protected override void AddInputs()
        {
            AddInput(nameof(IsCustomBuild), m => m.IsCustomBuild);
            AddInput(nameof(BuiltWithinSixMonths), m => m.Mortgages.AnyInstance.Property.BuiltWithinSixMonths);
        }

        protected override void AddOutputs()
        {
            AddOutput("BuilderName", m => m.Mortgages.AnyInstance.Property.BuilderName);
            AddOutput("BuilderRegistered", m => m.Mortgages.AnyInstance.Property.BuilderRegistered);
        }

        public override IEnumerable<RelevanceResult> DetermineRelevance()
        {               
            // One pass per entry in BuiltWithinSixMonths, and both results for an entry carry its
            // index i; an empty array yields no results.
            for (int i = 0; i < BuiltWithinSixMonths.Length; i++)
            {
                // Example: entries [true, null] with IsCustomBuild null give relevant at index 0
                // and not at index 1; IsCustomBuild true makes both relevant.
                var isRelevant = BuiltWithinSixMonths[i] == true || IsCustomBuild == true;
                yield return CreateResult("BuilderName", isRelevant, i);
                yield return CreateResult("BuilderRegistered", isRelevant, i);
            }
        }
    }
}
