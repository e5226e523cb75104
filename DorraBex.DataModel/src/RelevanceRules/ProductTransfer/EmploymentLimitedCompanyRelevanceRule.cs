/*
 * Shows the company registration number only for self-employed applicants who trade as a limited
 * company, taking the status from the employment record and the trading basis from its
 * self-employment details.
 */
using System.Collections.Generic;
using DorraBex.DataModel.Enums;
using DorraBex.Framework.Relevance;
using DorraBex.Framework.Relevance.Rules;

namespace DorraBex.DataModel.RelevanceRules.ProductTransfer
{
    public class EmploymentLimitedCompanyRelevanceRule : RelevanceRule<EmploymentDetails>
    {
        public EmploymentStatus? EmploymentStatus;
        public BasisOfTrading? BasisOfTrading;

        protected override void AddInputs()
        {
            AddInput("EmploymentStatus", a => a.EmploymentStatus);
            AddInput("BasisOfTrading", a => a.SelfEmployment.BasisOfTrading);
        }

        protected override void AddOutputs()
        {
            AddOutput("RegistrationNumber", a => a.SelfEmployment.RegistrationNumber);
        }

        public override IEnumerable<RelevanceResult> DetermineRelevance()
        {
            // Both nullable inputs must be set and match: either one null, or self-employed with
            // any other trading basis, gives false.
            var isRelevant = EmploymentStatus != null && EmploymentStatus.Value == Enums.EmploymentStatus.SelfEmployed 
                                                      && BasisOfTrading != null && BasisOfTrading.Value == Enums.BasisOfTrading.LimitedCompany;

            yield return CreateResult("RegistrationNumber", isRelevant);
        }
    }
}
