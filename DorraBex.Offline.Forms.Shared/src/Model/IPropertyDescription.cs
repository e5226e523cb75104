/*
 * Property type and tenure, each possibly unset, plus the property postcode.
 */
namespace DorraBex.Offline.Forms.Shared.Model
{
	using DorraBex.Shared.Utilities;
	using DorraBex.Shared.Utilities.Enums;

	public interface IPropertyDescription
	{
	    PropertyType? PropertyType { get; }
	    TenureType? TenureType { get; }
		string PostCode { get; }
	}
}
