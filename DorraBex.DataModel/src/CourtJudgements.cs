/*
 * Models whether the applicant has any court judgements, along with a list of judgement entries.
 * The list is built once, in the constructor, and is exposed with a private setter. Its maximum
 * size comes from the registered data model configuration. Validation errors from the list are
 * folded into this object's own error state.
 */
using DorraBex.DataModel.LegacyIntegration.Attributes;
using DorraBex.DataModel.LegacyIntegration.Attributes.Mapping;
using DorraBex.Framework.Model;
using DorraBex.Framework.Validation.Attributes;
using DorraBex.Framework.Validation.Rules;
using DorraBex.DataModel.Enums;

namespace DorraBex.DataModel
{
    public class CourtJudgements : ModelBase
    {
        public CourtJudgements(ModelBase parent)
            : base(parent)
        {
            var dmc = Utilities.ServiceLocation.ServiceLocator.Instance.Resolve<IDataModelConfiguration>();
            // When Resolve returns null, the cap falls back to 10. Otherwise
            // MaximumJudgementsCount is used, so a configured 5 gives CreateAndPopulate a maximum
            // of 5.
            int maxJudgements = dmc == null ? 10 : dmc.MaximumJudgementsCount;
            Judgements = ModelCollection<CourtJudgement>.CreateAndPopulate(this, 1, maxJudgements);
        }

        private bool? _hasJudgements;

        /// <summary>
        /// There is no KFI ignore here, unlike arrears and loans, so this flag and the list
        /// keep their mapping on every form.
        /// </summary>
        [LegacyXmlMappingProperty("yesNoEverCCJ")]
        [Mandatory]
        public bool? HasJudgements
        {
            get { return _hasJudgements; }
            set { SetField(ref _hasJudgements, value, () => HasJudgements); }
        }

        private ModelCollection<CourtJudgement> _judgements;

        [LegacyXmlMappingCollection("CCJ_History_list")]
        public ModelCollection<CourtJudgement> Judgements
        {
            get { return _judgements; }
            private set { SetField(ref _judgements, value, () => Judgements); }
        }

        public override bool HasErrors
        {
            // An error in any judgement entry makes the whole object report errors, even when its
            // own properties are valid.
            get { return base.HasErrors || Judgements.HasErrors; }
        }
    }
}
