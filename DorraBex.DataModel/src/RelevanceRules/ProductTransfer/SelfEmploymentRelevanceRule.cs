/*
 * Decides, for a single employment, whether the self-employment section and its self-assessed flag
 * apply, from the employment status and the shareholding.
 */
using System.Collections.Generic;
using DorraBex.DataModel.ProductTransfer;
using DorraBex.DataModel.Enums;
using static DorraBex.DataModel.ValidationRules.Constants;
using DorraBex.Framework.Model;
using DorraBex.Framework.Relevance;
using DorraBex.Framework.Relevance.Rules;


namespace DorraBex.DataModel.RelevanceRules.ProductTransfer
{
    public class SelfEmploymentRelevanceRule : RelevanceRule<EmploymentDetails>
    {
        public EmploymentStatus? EmploymentStatus;
        public int? SharesHeldInCompany;

        public SelfEmploymentRelevanceRule()
        {
            Name = "SelfEmployment Relevance Rule";
        }

        protected override void AddInputs()
        {
            AddInput<EmploymentStatus?>("EmploymentStatus", e => e.EmploymentStatus);
            AddInput<int?>("SharesHeldInCompany", e => e.SharesHeldInCompany);
        }

        protected override void AddOutputs()
        {
            AddOutput<SelfEmployment>("SelfEmployment", s => s.SelfEmployment);
            AddOutput<bool?>("SelfAssessed", a => a.SelfEmployment.SelfAssessed);
        }
        public override IEnumerable<RelevanceResult> DetermineRelevance()
        {
            return new List<RelevanceResult>
            {
                CreateResult("SelfEmployment",EmploymentStatus == DataModel.Enums.EmploymentStatus.SelfEmployed ||
                 (SharesHeldInCompany ?? 0) >= Policy.MinimumSharesHeldInCompany),
                CreateResult("SelfAssessed",EmploymentStatus == DataModel.Enums.EmploymentStatus.SelfEmployed)
            };
        }
    }
}
