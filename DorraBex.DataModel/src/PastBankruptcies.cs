/*
 * Models a bankruptcy yes/no answer and a list of bankruptcy entries sized from configuration,
 * with list errors folded into HasErrors. Unlike the other history models, neither member carries
 * a legacy XML attribute.
 */
using DorraBex.DataModel.LegacyIntegration.Attributes;
using DorraBex.DataModel.LegacyIntegration.Attributes.Mapping;
using DorraBex.Framework.Model;
using DorraBex.Framework.Validation.Attributes;
using DorraBex.Framework.Validation.Rules;
using DorraBex.DataModel.Enums;

namespace DorraBex.DataModel
{
    public class PastBankruptcies : ModelBase
    {
        public PastBankruptcies(ModelBase parent)
            : base(parent)
        {
            var dmc = Utilities.ServiceLocation.ServiceLocator.Instance.Resolve<IDataModelConfiguration>();
            // The cap falls back to 10 entries when Resolve returns null. Otherwise
            // MaximumBankruptcyCount is used.
            int maxBankruptcies = dmc == null ? 10 : dmc.MaximumBankruptcyCount;
            Bankruptcies = ModelCollection<Bankruptcy>.CreateAndPopulate(this, 1, maxBankruptcies);
        }

        private bool? _hasBankruptcy;

        [Mandatory]
        public bool? HasBankruptcy
        {
            get { return _hasBankruptcy; }
            set { SetField(ref _hasBankruptcy, value, () => HasBankruptcy); }
        }

        private ModelCollection<Bankruptcy> _bankruptcies;

        public ModelCollection<Bankruptcy> Bankruptcies
        {
            get { return _bankruptcies; }
            private set { SetField(ref _bankruptcies, value, () => Bankruptcies); }
        }

        public override bool HasErrors
        {
            // A valid yes/no answer still reports errors if any bankruptcy entry is invalid.
            get { return base.HasErrors || Bankruptcies.HasErrors; }
        }
    }
}
