/*
 * Describes the residential decision in principle form, which the factory returns for (Dip,
 * Residential).
 */
using DorraBex.Registration.Core;
using DorraBex.DataModel.Enums;

namespace DorraBex.Offline.Storage.FormIllustration.Types
{
  public class ResiDip : BaseFormIllustration
	{

		public ResiDip() 
            : base() 
		{
            // Only DIP submission is needed; BtlDip adds SubmitBuyToLet on top of this.
            this.RequiredPermissions.Add(UserPermission.SubmitDecisionInPrinciple);		            
		}

		#region IFormIllustration Members

		public override FormType FormType
		{
			get { return FormType.Dip; }
		}

        public override IllustrationType IllustrationType
        {
            get { return IllustrationType.Residential; }
        }

        public override raldaroFormType RaldaroFormType
        {
            // Its own DIP RALDARO type, distinct from BtlDip's BTLDIP.
            get { return raldaroFormType.DIP; }
        }

		public override FsaPermissionLevel MinimumFsaPermissionLevel
		{
            // Level1 is stricter than the Level0 of every buy-to-let type.
            get { return FsaPermissionLevel.Level1; }
		}

		public override string CaseTrackingDisplayText
		{
			get { return "DIP"; }
		}

		#endregion
	}
}
