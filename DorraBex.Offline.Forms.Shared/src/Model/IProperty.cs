/*
 * A property with its position, residence and relative-occupancy flags, location, mortgage details
 * and description.
 */
namespace DorraBex.Offline.Forms.Shared.Model
{
	public interface IProperty
	{
		int Position { get; }
		bool IsPrimaryResidence { get; }
        bool RelativeToOccupy { get; set; }
        string Location { get; set; }
		IMortgageDetails MortgageDetails { get; }
        IPropertyDescription PropertyDescription { get; }
	}
}
