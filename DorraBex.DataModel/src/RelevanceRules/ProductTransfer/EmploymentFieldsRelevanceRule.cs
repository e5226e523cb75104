/*
 * Decides, for a single EmploymentDetails entry, which of its twelve detail fields apply given
 * that entry's EmploymentStatus. The one input is bound to the public EmploymentStatus field.
 * DetermineRelevance returns one result per output, each a fixed test of which statuses make that
 * field relevant. The result names must match the names registered in AddOutputs, and both lists
 * hold the same twelve entries.
 */
using System; using System.Collections.Generic; using System.Linq; using System.Text; using DorraBex.Framework.Relevance; using DorraBex.DataModel.Enums; using DorraBex.Framework.Relevance.Rules;

namespace DorraBex.DataModel.RelevanceRules.ProductTransfer
{
    public class EmploymentFieldsRelevanceRule : RelevanceRule<EmploymentDetails>
    {
        /// <summary>
        /// Holds the status of this one employment, not a list, because the rule's model type is
        /// EmploymentDetails itself.
        /// </summary>
        public EmploymentStatus? EmploymentStatus;

        protected override void AddInputs()
        {
            AddInput<EmploymentStatus?>("EmploymentStatus", a => a.EmploymentStatus);
        }

        protected override void AddOutputs()
        {
            AddOutput<DateTime?>("ContractExpiry", a => a.ContractExpiry);
            AddOutput<bool?>("ContractWillBeRenewed", a => a.ContractWillBeRenewed);
            AddOutput<string>("EmployerName", a => a.EmployerName);
            AddOutput<string>("DetailsOfEmployment", a => a.DetailsOfEmployment);
            AddOutput<DateTime?>("EmploymentCommencement", a => a.EmploymentCommencement);
            AddOutput<EmploymentType?>("EmploymentType", a => a.EmploymentType);
            AddOutput<IndustryType?>("IndustryType", a => a.IndustryType);
            AddOutput<OccupationType?>("OccupationType", a => a.OccupationType);
            // Relevant for the same employed and contract statuses as EmploymentType, but not for
            // self-employed.
            AddOutput<int?>("SharesHeldInCompany", a => a.SharesHeldInCompany);
            // This output sits on the nested SelfEmployment object rather than directly on
            // EmploymentDetails. It is relevant only for SelfEmployed.
            AddOutput<BasisOfTrading?>("BasisOfTrading", a => a.SelfEmployment.BasisOfTrading);
            AddOutput<string>("JobTitle", a => a.JobTitle);
            AddOutput<bool?>("InProbation", a => a.InProbation);
        }

        public override IEnumerable<RelevanceResult> DetermineRelevance()
        {
            // Each test compares the nullable status to an enum value, so a null status makes all
            // twelve outputs not relevant. OnContract enables every output except
            // DetailsOfEmployment, BasisOfTrading and InProbation. SelfEmployed enables
            // EmployerName, EmploymentCommencement, IndustryType, OccupationType, JobTitle and
            // BasisOfTrading. Student enables only EmploymentCommencement, and Other enables only
            // DetailsOfEmployment. InProbation needs part-time or full-time employment. Changing a
            // status set here changes which fields are relevant for every employment that has that
            // status.
            return
                new[]
                {
                    CreateResult("ContractExpiry", EmploymentStatus == Enums.EmploymentStatus.OnContract),
                    CreateResult("ContractWillBeRenewed", EmploymentStatus == Enums.EmploymentStatus.OnContract),
                    CreateResult("EmployerName", EmploymentStatus == Enums.EmploymentStatus.EmployedPartTime ||
                                                 EmploymentStatus == Enums.EmploymentStatus.EmployedFullTime ||
                                                 EmploymentStatus == Enums.EmploymentStatus.SelfEmployed ||
                                                 EmploymentStatus == Enums.EmploymentStatus.OnContract),
                    CreateResult("DetailsOfEmployment", EmploymentStatus == Enums.EmploymentStatus.Other),
                    CreateResult("EmploymentCommencement", EmploymentStatus == Enums.EmploymentStatus.EmployedPartTime ||
                                                 EmploymentStatus == Enums.EmploymentStatus.EmployedFullTime ||
                                                 EmploymentStatus == Enums.EmploymentStatus.OnContract ||
                                                 EmploymentStatus == Enums.EmploymentStatus.SelfEmployed ||
                                                 EmploymentStatus == Enums.EmploymentStatus.Student),
                    CreateResult("EmploymentType", EmploymentStatus == Enums.EmploymentStatus.EmployedPartTime ||
                                                 EmploymentStatus == Enums.EmploymentStatus.EmployedFullTime ||
                                                 EmploymentStatus == Enums.EmploymentStatus.OnContract),
                    CreateResult("IndustryType", EmploymentStatus == Enums.EmploymentStatus.EmployedPartTime ||
                                                 EmploymentStatus == Enums.EmploymentStatus.EmployedFullTime ||
                                                 EmploymentStatus == Enums.EmploymentStatus.SelfEmployed ||
                                                 EmploymentStatus == Enums.EmploymentStatus.OnContract),
                    CreateResult("OccupationType", EmploymentStatus == Enums.EmploymentStatus.EmployedPartTime ||
                                                 EmploymentStatus == Enums.EmploymentStatus.EmployedFullTime ||
                                                 EmploymentStatus == Enums.EmploymentStatus.SelfEmployed ||
                                                 EmploymentStatus == Enums.EmploymentStatus.OnContract),
                    CreateResult("SharesHeldInCompany", EmploymentStatus == Enums.EmploymentStatus.EmployedPartTime ||
                                                 EmploymentStatus == Enums.EmploymentStatus.EmployedFullTime ||
                                                 EmploymentStatus == Enums.EmploymentStatus.OnContract),
                    CreateResult("BasisOfTrading", EmploymentStatus == Enums.EmploymentStatus.SelfEmployed),
                    CreateResult("JobTitle", EmploymentStatus == Enums.EmploymentStatus.EmployedPartTime ||
                                                 EmploymentStatus == Enums.EmploymentStatus.EmployedFullTime ||
                                                 EmploymentStatus == Enums.EmploymentStatus.SelfEmployed ||
                                                 EmploymentStatus == Enums.EmploymentStatus.OnContract),
                    CreateResult("InProbation", EmploymentStatus == Enums.EmploymentStatus.EmployedPartTime ||
                                                 EmploymentStatus == Enums.EmploymentStatus.EmployedFullTime)
                };
        }
    }
}
