/*
 * Describes the buy-to-let key features illustration, which the factory returns for (Kfi,
 * BuyToLet), with its enum identities, label and required permissions.
 */
using DorraBex.Registration.Core;
using DorraBex.DataModel.Enums;

namespace DorraBex.Offline.Storage.FormIllustration.Types
{
	public class BtlKfi : BaseFormIllustration 
	{
		public BtlKfi() 
			: base()
		{
			// Adds buy-to-let and KFI submission rights. ResiKfi adds only the KFI right, so the
			// extra SubmitBuyToLet entry is the only permission difference between them.
			this.RequiredPermissions.Add( UserPermission.SubmitBuyToLet );
			this.RequiredPermissions.Add( UserPermission.SubmitKeyFeaturesIllustration );
		}

		#region IFormIllustration Members

		public override FormType FormType
		{
			get { return FormType.Kfi; }
		}

        public override IllustrationType IllustrationType
        {
            get { return IllustrationType.BuyToLet; }
        }

        public override raldaroFormType RaldaroFormType
        {
            // Shares the KFI RALDARO type with residential illustrations, so only the illustration
            // type tells the two apart.
            get { return raldaroFormType.KFI; }
        }

		/// <summary>
		/// Level0, one below the Level1 that ResiKfi requires.
		/// </summary>
		public override FsaPermissionLevel MinimumFsaPermissionLevel
		{
            get { return FsaPermissionLevel.Level0; }
		}

		public override string CaseTrackingDisplayText
		{
			get { return "BTL Illustration"; }
		}

		#endregion
	}
}
