/*
 * Decides, for a new-loan model, the IsGuarantor value of the first two applicants. AddInputs and
 * AddOutputs register the model values this rule depends on and the applicant IsGuarantor field it
 * drives, while SetRelevance reads the passed model directly rather than the input fields. The
 * first applicant is set to false. The second is set to true only for a joint residential case
 * that is neither shared ownership nor custom build, and only when configuration enables
 * guarantors.
 */
using DorraBex.DataModel.Enums;
using DorraBex.Framework.Relevance.Rules;
using DorraBex.Utilities;
using DorraBex.Utilities.ServiceLocation;
using StringUtils = DorraBex.Utilities.StringUtils;

namespace DorraBex.DataModel.RelevanceRules
{
    public class ApplicantIsGuarantorRelevance : RelevanceRuleWorkaround<NewLoanDataModel>
    {
        private readonly IDataModelConfiguration _dataModelConfiguration;

        public IllustrationType? IllustrationType;
        public bool? IsSharedOwnership, IsCustomBuild, IsJoint;

        public ApplicantIsGuarantorRelevance(NewLoanDataModel model)
            : base(model)
        {
            // The configuration is resolved once here, so EnableGuarantorFunctionality is read
            // from this instance on every SetRelevance call.
            _dataModelConfiguration = ServiceLocator.Instance.Resolve<IDataModelConfiguration>();
        }

        protected override void AddInputs()
        {
            AddInput(StringUtils.StringFrom.Expr(() => IllustrationType), m => m.Metadata.IllustrationType);
            AddInput(StringUtils.StringFrom.Expr(() => IsSharedOwnership), m => m.IsSharedOwnership);
            AddInput(StringUtils.StringFrom.Expr(() => IsCustomBuild), m => m.IsCustomBuild);
            AddInput(StringUtils.StringFrom.Expr(() => IsJoint), m => m.Metadata.IsJoint);
        }

        protected override void AddOutputs()
        {
            AddOutput<bool?>("IsGuarantor", m => m.Applicants.AnyInstance.IsGuarantor);
        }

        public override void SetRelevance(NewLoanDataModel model)
        {
            SetResult(model.Applicants.AllItemsForLegacy[0], StringUtils.StringFrom.Expr(() => model.Applicants.AnyInstance.IsGuarantor), false);

            // Only the second applicant can become a guarantor; applicants after the second get no
            // result from this method.
            if (model.Applicants.Count > 1)
            {
                // Shared ownership and custom build only block the flag when the model reports
                // that field relevant and it holds true, so a true left on an irrelevant field is
                // ignored; for example, residential, joint, neither blocking field and the flag
                // enabled give true.
                var isSharedOwnership = model.IsRelevant(StringUtils.StringFrom.Expr(() => model.IsSharedOwnership)) && model.IsSharedOwnership == true;
                var isCustomBuild = model.IsRelevant(StringUtils.StringFrom.Expr(() => model.IsCustomBuild)) && model.IsCustomBuild == true;
                var isGuarantor = (model.Metadata.IllustrationType == DorraBex.DataModel.Enums.IllustrationType.Residential)
                          && model.Metadata.IsJoint == true
                          && !isSharedOwnership
                          && !isCustomBuild
                          && _dataModelConfiguration.EnableGuarantorFunctionality;

                SetResult(model.Applicants.AllItemsForLegacy[1], StringUtils.StringFrom.Expr(() => model.Applicants.AnyInstance.IsGuarantor), isGuarantor);
            }
        }
    }
}
