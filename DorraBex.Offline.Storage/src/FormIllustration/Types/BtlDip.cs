/*
 * Describes the buy-to-let decision in principle form: its enum identities, its case tracking
 * label and the permissions needed to use it.
 */
using DorraBex.Registration.Core;
using DorraBex.DataModel.Enums;

namespace DorraBex.Offline.Storage.FormIllustration.Types
{
	public class BtlDip : BaseFormIllustration 
	{
		public BtlDip() 
            : base() 
        {
            // The base list is created by its field initializer before this body runs, and each
            // instance gets its own list. Both buy-to-let and DIP submission are required.
            this.RequiredPermissions.Add(UserPermission.SubmitBuyToLet);
            this.RequiredPermissions.Add(UserPermission.SubmitDecisionInPrinciple);           
        }

		#region IFormIllustration Members

        public override FormType FormType
        {
            get { return FormType.Dip; }
        }

        public override IllustrationType IllustrationType
        {
            get { return IllustrationType.BuyToLet; }
        }

        public override raldaroFormType RaldaroFormType
        {
            get { return raldaroFormType.BTLDIP; }
        }

		public override FsaPermissionLevel MinimumFsaPermissionLevel
		{
			get { return FsaPermissionLevel.Level0; }
		}

		public override string CaseTrackingDisplayText
		{
			get { return "BTL DIP"; }
		}

		#endregion
	}
}
