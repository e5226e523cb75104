using System.Collections.Generic;
using DorraBex.Registration.Core;
using DorraBex.DataModel.Enums;

namespace DorraBex.Offline.Storage.FormIllustration
{
	/// <summary>
	/// Base for every form and illustration kind; equality and hashing go by the kind's values, so
	/// two separate instances of the same kind compare equal.
	/// </summary>
	public abstract class BaseFormIllustration : IFormIllustration
	{
		protected BaseFormIllustration()
		{
		}

		public abstract FormType FormType { get; }
		public abstract IllustrationType IllustrationType { get; }
        public abstract raldaroFormType RaldaroFormType { get; }
		public abstract FsaPermissionLevel MinimumFsaPermissionLevel { get; }
		public abstract string CaseTrackingDisplayText { get; }

		/// <summary>
		/// Starts empty; derived constructors add the permissions their form needs.
		/// </summary>
		private IList<UserPermission> requiredPermissions = new List<UserPermission>();

		public override bool Equals(object obj)
		{
			if (obj == null) return false;

			/*
			 * Return false even though this object could reference the exact same
			 * object since were not checking that the two referenced objects are of
			 * the same type, but we are checking that they have the same object values,
			 * in which case we don't care if they are the same instance or not.
			 * 
			 * For example, this method will return true for obj1 and obj2 below
			 * 
			 * IFormIllustration obj1 = new BtlKfi();
			 * IFormIllustration obj2 = new BtlKfi();
			 * bool eqauls = obj1.Equals( obj2 );
			 * 
			 */

			if (!typeof(IFormIllustration).IsAssignableFrom(obj.GetType())) return false;

			IFormIllustration otherFormIllustration = ((IFormIllustration)obj);

			// Compares every descriptive value, including the display text and minimum permission
			// level, so two kinds that differ only in a label are not equal.
			if (!this.FormType.Equals(otherFormIllustration.FormType)) return false;
			if (!this.IllustrationType.Equals(otherFormIllustration.IllustrationType)) return false;
			if (!this.RaldaroFormType.Equals(otherFormIllustration.RaldaroFormType)) return false;
			if (!this.CaseTrackingDisplayText.Equals(otherFormIllustration.CaseTrackingDisplayText)) return false;
			if (!this.MinimumFsaPermissionLevel.Equals(otherFormIllustration.MinimumFsaPermissionLevel)) return false;
			
			return true;
		}

		/// <summary>
		/// Uses only the form, illustration and RALDARO types; objects equal under Equals always agree
		/// on these, so the hash stays consistent.
		/// </summary>
		public override int GetHashCode()
		{
			return string.Format("{0}/{1}/{2}", this.FormType, this.IllustrationType, this.RaldaroFormType).GetHashCode();
		}

		/// <summary>
		/// A collection of user permissions required to create/access this form illustration type. A permission will be created
		/// in this collection for each product type that will require this permission to create/access this form illustration
		/// type.
		/// </summary>
		public IList<UserPermission> RequiredPermissions
		{
			get
			{
				return this.requiredPermissions;
			}
		}

		/// <summary>
		/// Gives "FormType|IllustrationType" using enum names, e.g. "Dip|BuyToLet";
		/// GetInstanceFromToken splits on the same '|' to rebuild the kind.
		/// </summary>
		public string GetToken()
		{
			return this.FormType.ToString() + '|' + this.IllustrationType.ToString();
		}
	}
}
