/*
 * Decides whether each applicant's whole Employments collection applies. It switches the
 * collection on when the product transfer changes borrowing, term or repayment method, or when the
 * applicant is not within budget. The four inputs are bound to the public fields, and SetRelevance
 * combines them once. It then writes the same value onto every applicant.
 */
using System; using System.Collections.Generic; using System.Linq; using System.Text; using System.Threading.Tasks; using DorraBex.Framework.Model; using DorraBex.Framework.Relevance; using DorraBex.Framework.Relevance.Rules;

namespace DorraBex.DataModel.RelevanceRules.ProductTransfer
{
    public class EmploymentsRelevanceRule : RelevanceRuleWorkaround<ProductTransferDataModel>
    {
        public bool? RequiresAdditionalBorrowing;
        public bool? IsTermChanging;
        public bool? IsRepaymentMethodChanging;
        public bool? WithinBudget;

        public EmploymentsRelevanceRule(ProductTransferDataModel model) : base(model)
        {
        }

        protected override void AddInputs()
        {
            AddInput<bool?>("RequiresAdditionalBorrowing", m => m.RequiresAdditionalBorrowing);
            AddInput<bool?>("IsTermChanging", m => m.IsTermChanging);
            AddInput<bool?>("IsRepaymentMethodChanging", m => m.IsRepaymentMethodChanging);
            AddInput<bool?>("WithinBudget", m => m.FinancialSituation.WithinBudget);
        }

        protected override void AddOutputs()
        {
            AddOutput<ModelCollection<EmploymentDetails>>("Employments", m => m.Applicants.AnyInstance.Employments);
        }

        public override void SetRelevance(ProductTransferDataModel model)
        {
            // Nulls never count. The borrowing, term and repayment flags need an explicit true,
            // and WithinBudget needs an explicit false. For example, all four null gives not
            // relevant, and WithinBudget false alone gives relevant.
            bool isRelevant = RequiresAdditionalBorrowing == true || IsTermChanging == true || IsRepaymentMethodChanging == true || WithinBudget == false;

            for (int i = 0; i < model.Applicants.AllItemsForLegacy.Count; i++)
            {
                Applicant applicant = model.Applicants.AllItemsForLegacy[i];
                
                // The result is set on the applicant for the collection as a whole. Field-level
                // relevance inside each employment is left to the employment field rules.
                SetResult(applicant, "Employments", isRelevant);
            }
        }
    }
}
