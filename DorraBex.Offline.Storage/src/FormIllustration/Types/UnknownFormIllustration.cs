using DorraBex.Registration.Core;
using DorraBex.DataModel.Enums;

namespace DorraBex.Offline.Storage.FormIllustration.Types
{
	/// <summary>
	/// Fallback kind the factory returns for any pair it cannot map, so callers get an object,
	/// never null.
	/// </summary>
	public class UnknownFormIllustration : BaseFormIllustration 
	{
		#region IFormIllustration Members

		public override FormType FormType
		{
			get { return FormType.Unknown; }
		}

		public override IllustrationType IllustrationType
		{
			get { return IllustrationType.Unknown; }
		}

		public override raldaroFormType RaldaroFormType
		{
			get { return raldaroFormType.Unknown; }
		}

		// Set this priority to a negative number to ensure that the "unknown" form and illustration
		// type is chosen last in the makeup of the "What Do You Want To Make" drop down box.
		public override FsaPermissionLevel MinimumFsaPermissionLevel
		{
			// Casts -1, a number that need not be a named FsaPermissionLevel member.
			get { return (FsaPermissionLevel) (-1); }
		}

		public override string CaseTrackingDisplayText
		{
			get { return "Unknown"; }
		}

		#endregion
	}
}
