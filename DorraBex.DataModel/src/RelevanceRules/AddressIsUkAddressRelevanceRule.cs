/*
 * Declares no inputs and reports the IsUkAddress question as not relevant, unconditionally, at
 * three places: the applicant's residence, the optional residence and the mortgage property
 * address.
 */
using System.Collections.Generic;
using DorraBex.Framework.Relevance;
using DorraBex.Framework.Relevance.Rules;

namespace DorraBex.DataModel.RelevanceRules
{
    public class AddressIsUkAddressRelevanceRule : RelevanceRule<NewLoanDataModel>
    {
        protected override void AddInputs()
        {
        }

        protected override void AddOutputs()
        {
            AddOutput("Residence.IsUkAddress", a => a.Applicants.AnyInstance.Residence.Address.IsUkAddress);
            AddOutput("ResidenceOptional.IsUkAddress", a => a.Applicants.AnyInstance.ResidenceOptional.Address.IsUkAddress);
            AddOutput("Property.IsUkAddress", a => a.Mortgages.AnyInstance.Property.Address.IsUkAddress);
        }

        /// <summary>
        /// The results depend on no input, so model content never changes them; each name must
        /// match one registered in AddOutputs.
        /// </summary>
        public override IEnumerable<RelevanceResult> DetermineRelevance()
        {
            yield return CreateResult("Residence.IsUkAddress", false);
            yield return CreateResult("ResidenceOptional.IsUkAddress", false);
            yield return CreateResult("Property.IsUkAddress", false);
        }
    }
}
