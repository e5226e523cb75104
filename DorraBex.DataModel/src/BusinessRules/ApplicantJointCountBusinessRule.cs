/*
 * Rule that derives how many applicants a new-loan model holds from its metadata joint flag.
 */
using DorraBex.Framework.RuleEngine;

namespace DorraBex.DataModel.BusinessRules
{
    public class ApplicantJointCountBusinessRule : BusinessRule<NewLoanDataModel>
    {
        public bool? IsJoint;

        public ApplicantJointCountBusinessRule(NewLoanDataModel model)
            : base(model)
        {
        }

        protected override void AddInputs()
        {
            AddInput(() => IsJoint, m => m.Metadata.IsJoint); 
        }

        public override void ExecuteRule(NewLoanDataModel model)
        {
            // A null flag counts as not joint, so the count falls back to one.
            model.Applicants.Count = model.Metadata.IsJoint.GetValueOrDefault(false) ? 2 : 1;
        }
    }
}
