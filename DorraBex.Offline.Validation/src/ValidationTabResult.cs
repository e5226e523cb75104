/*
 * Records whether one named tab passed validation, along with a field list that callers fill
 * through Fields.
 */
using System.Collections;

namespace DorraBex.Offline.Validation
{
	public class ValidationTabResult
	{
		private string tab;
		private bool valid;
		private ArrayList fields;

		/// <summary>
		/// Starts the tab as invalid.
		/// </summary>
		public ValidationTabResult(string tab) : this(tab, false)
		{

		}

		public ValidationTabResult(string tab, bool valid)
		{
			this.tab = tab;
			this.valid = valid;
			fields = new ArrayList();
		}

		public string Tab
		{
			get
			{
				return tab;
			}
		}

		public bool Valid
		{
			set
			{
				valid = value;
			}
			get
			{
				return valid;
			}
		}

		public ArrayList Fields
		{
			get
			{
				return fields;
			}
		}
	}
}
