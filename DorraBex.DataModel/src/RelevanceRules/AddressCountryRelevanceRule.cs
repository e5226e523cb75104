/*
 * Marks an address's Country field relevant only when IsUkAddress is explicitly false, so the
 * country is asked for non-UK addresses alone.
 */
using System.Collections.Generic;
using DorraBex.DataModel.Enums;
using DorraBex.Framework.Relevance;
using DorraBex.Framework.Relevance.Rules;

namespace DorraBex.DataModel.RelevanceRules
{
    public class AddressCountryRelevanceRule : RelevanceRule<Address>
    {
        public bool? IsUkAddress;

        protected override void AddInputs()
        {
            AddInput(nameof(IsUkAddress), m => m.IsUkAddress);
        }

        protected override void AddOutputs()
        {
            AddOutput("Country", m => m.Country);
        }

        public override IEnumerable<RelevanceResult> DetermineRelevance()
        {
            // On a bool?, == false holds only for false, so a null or true IsUkAddress gives not
            // relevant.
            yield return CreateResult("Country", IsUkAddress == false);
        }
    }
}
