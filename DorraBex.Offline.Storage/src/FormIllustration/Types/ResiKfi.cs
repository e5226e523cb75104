/*
 * Describes the residential key features illustration, which the factory returns for (Kfi,
 * Residential) and which GetAllFormIllustrations lists first.
 */
using DorraBex.Registration.Core;
using DorraBex.DataModel.Enums;

namespace DorraBex.Offline.Storage.FormIllustration.Types
{
	public class ResiKfi : BaseFormIllustration 
	{
		public ResiKfi() 
			: base() 
		{
            // One permission only. BtlKfi adds SubmitBuyToLet, and Kfi adds none.
            this.RequiredPermissions.Add(UserPermission.SubmitKeyFeaturesIllustration);      
		}

		#region IFormIllustration Members

		public override FormType FormType
		{
			get { return FormType.Kfi; }
		}

        public override IllustrationType IllustrationType
        {
            get { return IllustrationType.Residential; }
        }

        public override raldaroFormType RaldaroFormType
        {
            // BtlKfi and Kfi return the same KFI value.
            get { return raldaroFormType.KFI; }
        }

		public override FsaPermissionLevel MinimumFsaPermissionLevel
		{
            // Level1, the same as Kfi and one above BtlKfi's Level0.
            get { return FsaPermissionLevel.Level1; }
		}

		public override string CaseTrackingDisplayText
		{
			get { return "Illustration"; }
		}

		#endregion
	}
}
