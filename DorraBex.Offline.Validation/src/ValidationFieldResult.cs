/*
 * Holds one field's validation outcome: its name, a pass flag and error text, all settable after
 * construction.
 */
namespace DorraBex.Offline.Validation
{
	public class ValidationFieldResult
	{
		#region Members
		private string field;
		private bool valid;
		private string error;
		#endregion Members

		#region ctor

		/// <summary>
		/// Chains to the full constructor with valid false and an empty error, so a name-only
		/// result counts as failed until Valid is set.
		/// </summary>
		public ValidationFieldResult(string field)
			: this(field, false, "")
		{

		}

		public ValidationFieldResult(string field, bool valid)
			: this(field, valid, "")
		{

		}

		public ValidationFieldResult(string field, bool valid, string error)
		{
			this.field = field;
			this.valid = valid;
			this.error = error;
		}

		#endregion ctor

		#region Accessors

		public string Field
		{
			get { return this.field; }
			set { this.field = value; }
		}

		public bool Valid
		{
			get { return this.valid; }
			set { this.valid = value; }
		}

		public string Error
		{
			get { return this.error; }
			set { this.error = value; }
		}

		#endregion Accessors

	}   // class ValidationFieldResult

}
