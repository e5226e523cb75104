/*
 * Describes the residential full application form, which the factory returns for (Faf,
 * Residential).
 */
using DorraBex.Registration.Core;
using DorraBex.DataModel.Enums;

namespace DorraBex.Offline.Storage.FormIllustration.Types
{
	public class ResiFaf : BaseFormIllustration 
	{
		public ResiFaf() 
			: base()
		{
            // Only full application submission is needed; BtlFaf adds SubmitBuyToLet on top of
            // this.
            this.RequiredPermissions.Add(UserPermission.SubmitFullApplicationForm);
		}

		#region IFormIllustration Members

        public override FormType FormType
        {
            get { return FormType.Faf; }
        }

        public override IllustrationType IllustrationType
        {
            get { return IllustrationType.Residential; }
        }

        public override raldaroFormType RaldaroFormType
        {
            // FAF, kept separate from BtlFaf's BTLFAF.
            get { return raldaroFormType.FAF; }
        }

		public override FsaPermissionLevel MinimumFsaPermissionLevel
		{
            // Level1, against Level0 for BtlFaf.
            get { return FsaPermissionLevel.Level1; }
		}

		public override string CaseTrackingDisplayText
		{
			get { return "Full App"; }
		}

		#endregion
	}
}
