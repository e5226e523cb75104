/*
 * Keeps a field's validation options as strings by name; reading an absent name gives null, and
 * setting one adds or overwrites it.
 */
using System.Collections;

namespace DorraBex.Offline.Validation
{
	/// <summary>
	/// Used to store the options available to validate a field.
	/// </summary>
	public class ValidationAttributes
	{
		private Hashtable attributes;

		public ValidationAttributes()
		{
			attributes = new Hashtable();
		}

		public string this[string name]{
			get{
				return (string)attributes[name];
			}
			set{
				if (attributes[name] != null)
					attributes[name] = value;
				else
					attributes.Add(name,value);
			}
		}
		
		public bool IsLegacyValdidationDisabled
		{
			get
			{
				// Only the exact lowercase text "true" disables legacy validation; "True" does
				// not.
				return attributes.ContainsKey("disable_legacy_validation") && this["disable_legacy_validation"] == "true";
			}
		}

		public ICollection Keys
		{
			get{return attributes.Keys;}
		}
	}
}
