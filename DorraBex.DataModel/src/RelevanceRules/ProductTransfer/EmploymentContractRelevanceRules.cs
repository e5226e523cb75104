/*
 * Decides whether the contract-employment questions on an employment record apply. The employment
 * status is the only input, and each contract detail and contract address part is registered as an
 * output under a name that DetermineRelevance then reports on. Every output except FlatFloorNumber
 * follows one flag that is true only for an OnContract status, while FlatFloorNumber is reported
 * as not relevant whatever the status.
 */
using System.Collections.Generic;
using DorraBex.DataModel.Enums;
using DorraBex.Framework.Relevance;
using DorraBex.Framework.Relevance.Rules;

namespace DorraBex.DataModel.RelevanceRules.ProductTransfer
{
    public class EmploymentContractRelevanceRules: RelevanceRule<EmploymentDetails>
    {
        /// <summary>
        /// Set from the input of the same name; a null status counts as not on contract.
        /// </summary>
        public EmploymentStatus? EmploymentStatus;

        protected override void AddInputs()
        {
            AddInput("EmploymentStatus", a => a.EmploymentStatus);
        }

        protected override void AddOutputs()
        {
            AddOutput("ContractExpiry", a => a.ContractExpiry);
            AddOutput("ContractWillBeRenewed", a => a.ContractWillBeRenewed);
            AddOutput("ContractEmployerName", a => a.ContractEmployerName);
            AddOutput("ContractContactName", a => a.ContractContactName);
            AddOutput("ContractTelephoneNumber", a => a.ContractTelephoneNumber);
            AddOutput("ContractFaxNumber", a => a.ContractFaxNumber);
            // The address outputs read through ContractAddress but their names carry no prefix, so
            // they must match the names passed to CreateResult exactly.
            AddOutput("IsUkAddress", a => a.ContractAddress.IsUkAddress);
            AddOutput("FlatFloorNumber", a => a.ContractAddress.FlatFloorNumber);
            AddOutput("BuildingName", a => a.ContractAddress.BuildingName);
            AddOutput("BuildingNumber", a => a.ContractAddress.BuildingNumber);
            AddOutput("Street", a => a.ContractAddress.Street);
            AddOutput("District", a => a.ContractAddress.District);
            AddOutput("Town", a => a.ContractAddress.Town);
            AddOutput("County", a => a.ContractAddress.County);
            AddOutput("PostalCode", a => a.ContractAddress.PostalCode);
        }

        public override IEnumerable<RelevanceResult> DetermineRelevance()
        {
            // Lifted comparison on the nullable enum: null, or any status other than OnContract,
            // gives false for all fourteen linked results.
            var isRelevant = EmploymentStatus == Enums.EmploymentStatus.OnContract;

            //15 fields which we need to take control over
            return new[]
            {
                CreateResult("FlatFloorNumber", false),
                CreateResult("ContractExpiry", isRelevant),
                CreateResult("ContractWillBeRenewed", isRelevant),
                CreateResult("ContractEmployerName", isRelevant),
                CreateResult("ContractContactName", isRelevant),
                CreateResult("ContractTelephoneNumber", isRelevant),
                CreateResult("ContractFaxNumber", isRelevant),
                CreateResult("IsUkAddress", isRelevant),
                CreateResult("BuildingName", isRelevant),
                CreateResult("BuildingNumber", isRelevant),
                CreateResult("Street", isRelevant),
                CreateResult("District", isRelevant),
                CreateResult("Town", isRelevant),
                CreateResult("County", isRelevant),
                CreateResult("PostalCode", isRelevant)
            };
        }
    }
}
