/*
 * Sets the relevance of the Whose field on every repayment vehicle of every mortgage in a
 * NewLoanDataModel, by overriding SetRelevance instead of yielding results. Each vehicle gets the
 * same value: false for a residential illustration whose second applicant is a guarantor,
 * otherwise whether the application is joint.
 */
using System.Linq.Expressions;
using DorraBex.DataModel.Enums;
using DorraBex.Framework.Model;
using DorraBex.Framework.Relevance;
using DorraBex.Framework.Relevance.Rules;

namespace DorraBex.DataModel.RelevanceRules
{
    public class RepaymentVehicleWhoseRelevance : RelevanceRuleWorkaround<NewLoanDataModel>
    {
        /// <summary>
        /// This is the model given to the constructor; GetRelevance reads applicants from it, not
        /// from the model passed to SetRelevance.
        /// </summary>
        private readonly NewLoanDataModel _model;
        public IllustrationType? IllustrationType;
        public bool? IsJoint;
        public bool?[] IsGuarantor;
        public Whose?[] Whose;

        public RepaymentVehicleWhoseRelevance(NewLoanDataModel model) : base(model)
        {
            _model = model;
        }

        protected override void AddInputs()
        {
            AddInput("IllustrationType", (NewLoanDataModel model) => model.Metadata.IllustrationType);
            AddInput("IsJoint", model => model.Metadata.IsJoint);
            AddInput("IsGuarantor", model => model.Applicants.AnyInstance.IsGuarantor);
            AddInput("Whose", (NewLoanDataModel model) => model.Mortgages.AnyInstance.RepaymentVehicles.AnyInstance.Whose);
        }

        protected override void AddOutputs()
        {
            AddOutput("Whose", model => model.Mortgages.AnyInstance.RepaymentVehicles.AnyInstance.Whose);
        }

        public override void SetRelevance(NewLoanDataModel model)
        {
            foreach (var mortgage in model.Mortgages)
            {
                foreach (var repaymentVehicle in mortgage.RepaymentVehicles)
                {
                    SetResult(repaymentVehicle, "Whose", GetRelevance());
                }
            }
        }

        private bool GetRelevance()
        {
            // Example: a Residential illustration with two applicants where
            // Applicants[1].IsGuarantor is true returns false even if IsJoint is true. An unset
            // IsGuarantor falls through to the IsJoint check.
            if (IllustrationType.HasValue
                && IllustrationType.Value == Enums.IllustrationType.Residential
                && _model.Applicants.Count > 1)
            {
                if (_model.Applicants[1].IsGuarantor.HasValue)
                {
                    if (_model.Applicants[1].IsGuarantor.Value)
                    {
                        return false;
                    }
                }
            }

            return IsJoint.HasValue && IsJoint.Value;
        }
    }
}
