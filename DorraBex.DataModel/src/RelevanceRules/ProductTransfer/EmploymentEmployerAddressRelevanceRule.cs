/*
 * Decides whether the employer contact and employer address questions apply to an employment
 * record. The employment status is the only input. Thirteen outputs cover the address object, its
 * parts and the employer contact details, and DetermineRelevance returns one result for each under
 * the same names. All of them follow a single flag set for part-time, full-time or self-employed
 * status, except FlatFloorNumber, which is reported as not relevant in every case.
 */
using System.Collections.Generic;
using DorraBex.DataModel.Enums;
using DorraBex.Framework.Relevance;
using DorraBex.Framework.Relevance.Rules;

namespace DorraBex.DataModel.RelevanceRules.ProductTransfer
{
    public class EmploymentEmployerAddressRelevanceRule: RelevanceRule<EmploymentDetails>
    {
        /// <summary>
        /// A null status leaves every result not relevant.
        /// </summary>
        public EmploymentStatus? EmploymentStatus;

        protected override void AddInputs()
        {
            AddInput("EmploymentStatus", a => a.EmploymentStatus);
        }

        protected override void AddOutputs()
        {
            // The whole EmployerAddress is an output alongside its parts, so the address block and
            // each of its fields get their own result.
            AddOutput("EmployerAddress", a => a.EmployerAddress);
            AddOutput("IsUkAddress", a => a.EmployerAddress.IsUkAddress);
            AddOutput("FlatFloorNumber", a => a.EmployerAddress.FlatFloorNumber);
            AddOutput("BuildingNumber", a => a.EmployerAddress.BuildingNumber);
            AddOutput("BuildingName", a => a.EmployerAddress.BuildingName);
            AddOutput("Street", a => a.EmployerAddress.Street);
            AddOutput("District", a => a.EmployerAddress.District);
            AddOutput("Town", a => a.EmployerAddress.Town);
            AddOutput("County", a => a.EmployerAddress.County);
            AddOutput("PostalCode", a => a.EmployerAddress.PostalCode);
            AddOutput("EmployerContactName", a => a.EmployerContactName);
            AddOutput("EmployerTelephoneNumber", a => a.EmployerTelephoneNumber);
            AddOutput("EmployerEmailAddress", a => a.EmployerEmailAddress);
        }

        public override IEnumerable<RelevanceResult> DetermineRelevance()
        {
            // The null check comes first so Value is read only when set. OnContract gives false
            // here; the contract fields have their own rule keyed on that status.
            var isRelevant = EmploymentStatus != null &&
                             (EmploymentStatus.Value == Enums.EmploymentStatus.EmployedPartTime ||
                              EmploymentStatus.Value == Enums.EmploymentStatus.EmployedFullTime ||
                              EmploymentStatus.Value == Enums.EmploymentStatus.SelfEmployed);

            //13 fields which we need to take control over
            return new[]
            {
                CreateResult("EmployerAddress", isRelevant),
                CreateResult("IsUkAddress", isRelevant),
                CreateResult("FlatFloorNumber", false),
                CreateResult("BuildingNumber", isRelevant),
                CreateResult("BuildingName", isRelevant),
                CreateResult("Street", isRelevant),
                CreateResult("District", isRelevant),
                CreateResult("Town", isRelevant),
                CreateResult("County", isRelevant),
                CreateResult("PostalCode", isRelevant),
                CreateResult("EmployerContactName", isRelevant),
                CreateResult("EmployerTelephoneNumber", isRelevant),
                CreateResult("EmployerEmailAddress", isRelevant)
            };
        }
    }
}
