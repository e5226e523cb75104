/*
 * Describes the buy-to-let full application form, which the factory returns for (Faf, BuyToLet),
 * with its enum identities, case tracking label and required permissions.
 */
using DorraBex.Registration.Core;
using DorraBex.DataModel.Enums;

namespace DorraBex.Offline.Storage.FormIllustration.Types
{
	public class BtlFaf : BaseFormIllustration 
	{
		public BtlFaf() 
			: base()
		{
            // Requires both buy-to-let and full application submission. Like the other buy-to-let
            // types it allows FSA Level0, where ResiFaf needs Level1.
            this.RequiredPermissions.Add(UserPermission.SubmitBuyToLet);
            this.RequiredPermissions.Add(UserPermission.SubmitFullApplicationForm);            
		}

		#region IFormIllustration Members

        public override FormType FormType
        {
            get { return FormType.Faf; }
        }

        public override IllustrationType IllustrationType
        {
            get { return IllustrationType.BuyToLet; }
        }

        public override raldaroFormType RaldaroFormType
        {
            // Uses its own BTLFAF RALDARO type, unlike the buy-to-let illustration, which shares KFI.
            get { return raldaroFormType.BTLFAF; }
        }

		public override FsaPermissionLevel MinimumFsaPermissionLevel
		{
			get { return FsaPermissionLevel.Level0; }
		}

		public override string CaseTrackingDisplayText
		{
			get { return "BTL FAF"; }
		}

		#endregion
	}
}
