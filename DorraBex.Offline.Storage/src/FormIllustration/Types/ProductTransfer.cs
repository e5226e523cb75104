/*
 * Describes a product transfer form whose illustration type comes from the caller; the factory
 * passes its argument straight through. No required permissions are added.
 */
using DorraBex.Registration.Core;
using DorraBex.DataModel.Enums;

namespace DorraBex.Offline.Storage.FormIllustration.Types
{
	public class ProductTransfer : BaseFormIllustration 
	{
        /// <summary>
        /// Readonly and used by both Equals and GetHashCode, so product transfers with different
        /// illustration types act as distinct keys.
        /// </summary>
        private readonly IllustrationType _illustrationType;

        public ProductTransfer(IllustrationType illustrationType)
		{
            _illustrationType = illustrationType;
        }

		public override FormType FormType
		{
			get { return FormType.ProductTransfer; }
		}

		public override IllustrationType IllustrationType
		{
            get { return _illustrationType; }
		}

		public override raldaroFormType RaldaroFormType
		{
			// No RALDARO form type is mapped for product transfers.
			get { return raldaroFormType.Unknown; }
		}

		public override FsaPermissionLevel MinimumFsaPermissionLevel
		{
            get { return FsaPermissionLevel.Level0; }
		}

		public override string CaseTrackingDisplayText
		{
			get { return "Product Transfer"; }
		}
	}
}
