/*
 * Read-only indexed list of occupiers, with a count.
 */
namespace DorraBex.Offline.Forms.Shared.Model
{
	public interface IOccupierList
	{
		int Count { get; }
		IOccupier this[int index] { get; }
	}
}
