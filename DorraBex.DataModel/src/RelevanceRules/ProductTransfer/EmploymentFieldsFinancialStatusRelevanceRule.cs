/*
 * Sets the relevance of employment detail fields for each employment of each applicant in a
 * product transfer. This rule is built around the model itself. SetRelevance reads the change
 * flags straight from the model instead of from the input fields. It then writes a result onto
 * each employment object, and onto its SelfEmployment part, rather than yielding results. Most
 * fields follow the change flags alone, but industry and occupation type also depend on each
 * employment's own status.
 */
using DorraBex.DataModel.Enums;
using DorraBex.Framework.Relevance.Rules;
using DorraBex.Utilities.StringUtils;

namespace DorraBex.DataModel.RelevanceRules.ProductTransfer
{
    public class EmploymentFieldsFinancialStatusRelevanceRule : RelevanceRuleWorkaround<ProductTransferDataModel>
    {
        public bool? RequiresAdditionalBorrowing;
        public bool? IsTermChanging;
        public bool? IsRepaymentMethodChanging;

        public EmploymentStatus?[] EmploymentStatus;

        /// <summary>
        /// The model given here goes to the workaround base. SetRelevance later receives a model of
        /// its own.
        /// </summary>
        public EmploymentFieldsFinancialStatusRelevanceRule(ProductTransferDataModel model) : base(model)
        {
        }

        protected override void AddInputs()
        {
            AddInput("RequiresAdditionalBorrowing", m => m.RequiresAdditionalBorrowing);
            AddInput("IsTermChanging", m => m.IsTermChanging);
            AddInput("IsRepaymentMethodChanging", m => m.IsRepaymentMethodChanging);

            // AnyInstance registers the status of every employment of every applicant as an input.
            AddInput("EmploymentStatus", m => m.Applicants.AnyInstance.Employments.AnyInstance.EmploymentStatus);
        }

        protected override void AddOutputs()
        {
            AddOutput("EmployerAddress", m => m.Applicants.AnyInstance.Employments.AnyInstance.EmployerAddress);
            AddOutput("EmployerContactName", m => m.Applicants.AnyInstance.Employments.AnyInstance.EmployerContactName);
            AddOutput("EmployerTelephoneNumber", m => m.Applicants.AnyInstance.Employments.AnyInstance.EmployerTelephoneNumber);
            AddOutput("EmployerEmailAddress", m => m.Applicants.AnyInstance.Employments.AnyInstance.EmployerEmailAddress);
            AddOutput("JobTitle", m => m.Applicants.AnyInstance.Employments.AnyInstance.JobTitle);
            AddOutput("ContractEmployerName", m => m.Applicants.AnyInstance.Employments.AnyInstance.ContractEmployerName);
            AddOutput("ContractAddress", m => m.Applicants.AnyInstance.Employments.AnyInstance.ContractAddress);
            AddOutput("ContractContactName", m => m.Applicants.AnyInstance.Employments.AnyInstance.ContractContactName);
            AddOutput("ContractTelephoneNumber", m => m.Applicants.AnyInstance.Employments.AnyInstance.ContractTelephoneNumber);
            AddOutput("ContractFaxNumber", m => m.Applicants.AnyInstance.Employments.AnyInstance.ContractFaxNumber);
            AddOutput("DetailsOfEmployment", m => m.Applicants.AnyInstance.Employments.AnyInstance.DetailsOfEmployment);
            AddOutput("IndustryType", m => m.Applicants.AnyInstance.Employments.AnyInstance.IndustryType);
            AddOutput("OccupationType", m => m.Applicants.AnyInstance.Employments.AnyInstance.OccupationType);
            AddOutput("OccupationTypeDetails", m => m.Applicants.AnyInstance.Employments.AnyInstance.OccupationTypeDetails);
            AddOutput("BasisOfTrading", m => m.Applicants.AnyInstance.Employments.AnyInstance.SelfEmployment.BasisOfTrading);
            AddOutput("RegistrationNumber", m => m.Applicants.AnyInstance.Employments.AnyInstance.SelfEmployment.RegistrationNumber);
        }

        /// <summary>
        /// The flag fields above are not read here. The flags and each employment's status come
        /// from the model passed in.
        /// </summary>
        public override void SetRelevance(ProductTransferDataModel model)
        {
            // Because && binds tighter than ||, a flag counts only if the model marks that flag
            // relevant and its value is true. For example, IsTermChanging true but marked not
            // relevant adds nothing.
            var isRelevant = model.IsRelevant(StringFrom.Expr(() => model.RequiresAdditionalBorrowing)) && model.RequiresAdditionalBorrowing == true || model.IsRelevant(StringFrom.Expr(() => model.IsTermChanging)) && model.IsTermChanging == true || model.IsRelevant(StringFrom.Expr(() => model.IsRepaymentMethodChanging)) && model.IsRepaymentMethodChanging == true;

            // AllItemsForLegacy walks every applicant and then every employment, so each
            // employment record gets its own results.
            foreach (var applicant in model.Applicants.AllItemsForLegacy)
            {
                foreach (var employdetails in applicant.Employments.AllItemsForLegacy)
                {
                    SetResult(employdetails, "EmployerAddress", isRelevant);
                    SetResult(employdetails, "EmployerContactName", isRelevant);
                    SetResult(employdetails, "EmployerTelephoneNumber", isRelevant);
                    SetResult(employdetails, "EmployerEmailAddress", isRelevant);
                    SetResult(employdetails, "JobTitle", isRelevant);
                    SetResult(employdetails, "ContractEmployerName", isRelevant);
                    SetResult(employdetails, "ContractAddress", isRelevant);
                    SetResult(employdetails, "ContractContactName", isRelevant);
                    SetResult(employdetails, "ContractTelephoneNumber", isRelevant);
                    SetResult(employdetails, "ContractFaxNumber", isRelevant);
                    SetResult(employdetails, "DetailsOfEmployment", isRelevant);

                    // A status other than SelfEmployed, null included, keeps these two fields
                    // relevant even when no flag is set. An employed applicant with every flag
                    // false gets true here, and a self-employed one gets false.
                    SetResult(employdetails, "IndustryType", isRelevant || employdetails.EmploymentStatus != DorraBex.DataModel.Enums.EmploymentStatus.SelfEmployed);
                    SetResult(employdetails, "OccupationType", isRelevant || employdetails.EmploymentStatus != DorraBex.DataModel.Enums.EmploymentStatus.SelfEmployed);
                    SetResult(employdetails, "OccupationTypeDetails", isRelevant);

                    // These results go on the employment's SelfEmployment object, which matches
                    // the paths registered in AddOutputs.
                    SetResult(employdetails.SelfEmployment, "BasisOfTrading", isRelevant);
                    SetResult(employdetails.SelfEmployment, "RegistrationNumber", isRelevant);
                }
            };
        }
    }
}
