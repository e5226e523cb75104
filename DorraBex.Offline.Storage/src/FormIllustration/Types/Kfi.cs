/*
 * Describes a KFI form whose illustration type is Unknown and which requires FSA Level1. It has no
 * constructor, so it adds no required permissions.
 */
using DorraBex.Registration.Core;
using DorraBex.DataModel.Enums;

namespace DorraBex.Offline.Storage.FormIllustration.Types
{
	public class Kfi : BaseFormIllustration 
	{
		#region IFormIllustration Members

		public override FormType FormType
		{
			get { return FormType.Kfi; }
		}

		/// <summary>
		/// Unknown is the only Equals field that differs from ResiKfi, so the two never compare
		/// equal despite the shared 'Illustration' label.
		/// </summary>
		public override IllustrationType IllustrationType
		{
			get { return IllustrationType.Unknown; }
		}

		public override raldaroFormType RaldaroFormType
		{
			get { return raldaroFormType.KFI; }
		}

		public override FsaPermissionLevel MinimumFsaPermissionLevel
		{
            get { return FsaPermissionLevel.Level1; }
		}

		public override string CaseTrackingDisplayText
		{
			get { return "Illustration"; }
		}

		#endregion
	}
}
