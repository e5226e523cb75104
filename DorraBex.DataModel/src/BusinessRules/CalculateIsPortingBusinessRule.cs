/*
 * Sets a new-loan model's IsPorting flag when any applicant's current residence mortgage has a
 * port-existing answer that is relevant and true. IsPorting is declared as the rule's output.
 */
using System.Linq;
using DorraBex.Framework.RuleEngine;
using DorraBex.Utilities;
using StringUtils = DorraBex.Utilities.StringUtils;

namespace DorraBex.DataModel.BusinessRules
{
    public class CalculateIsPortingBusinessRule : BusinessRule<NewLoanDataModel>
    {
        public bool?[] PortExisting;

        public CalculateIsPortingBusinessRule(NewLoanDataModel model)
            : base(model)
        {
        }

        protected override void AddInputs()
        {
            AddInput(() => PortExisting, m => m.Applicants.AnyInstance.CurrentResidenceMortgage.PortExisting);
        }

        protected override void AddOutputs()
        {
            AddOutput("IsPorting", m => m.IsPorting);
        }
        public override void ExecuteRule(NewLoanDataModel model)
        {
            // The null local only gives the expression below a typed ResidenceMortgage from which
            // to name the PortExisting property.
            ResidenceMortgage mortgage = null;
            // A null answer is not true, so it does not count. With no applicants, the flag is
            // false.
            model.IsPorting = model.Applicants.Any(m =>
                m.CurrentResidenceMortgage.IsRelevant(StringUtils.StringFrom.Expr(() => mortgage.PortExisting)) &&
                m.CurrentResidenceMortgage.PortExisting == true);
        }
    }
}
