/*
 * Decides whether the employer postcode and the contract postcode are relevant, each from the UK
 * flag of its own address. The output names carry "Employer." and "Contract." prefixes so the two
 * PostalCode fields stay distinct.
 */
using DorraBex.Framework.Relevance;
using DorraBex.Framework.Relevance.Rules;
using System.Collections.Generic;
using System.Linq.Expressions;

namespace DorraBex.DataModel.RelevanceRules
{
    public class PostCodeRelevanceRule : RelevanceRule<EmploymentDetails>
    {
        public bool? EmployerIsUkAddress;
        public bool? ContractIsUkAddress;
        
        protected override void AddInputs()
        {
            AddInput<bool?>("EmployerIsUkAddress", x => x.EmployerAddress.IsUkAddress);
            AddInput<bool?>("ContractIsUkAddress", x => x.ContractAddress.IsUkAddress);
        }

        protected override void AddOutputs()
        {
            AddOutput<string>("Employer.Postcode", x => x.EmployerAddress.PostalCode);
            AddOutput<string>("Contract.Postcode", x => x.ContractAddress.PostalCode);
        }
        
        public override IEnumerable<RelevanceResult> DetermineRelevance()
        {
            // Each postcode depends only on its own address. A non-UK or unanswered employer
            // address makes the employer postcode not relevant, whatever the contract address
            // says.
            yield return CreateResult("Employer.Postcode", EmployerIsUkAddress == true);
            yield return CreateResult("Contract.Postcode", ContractIsUkAddress == true);
        }
    }
}
