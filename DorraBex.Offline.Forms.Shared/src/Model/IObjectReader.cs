/*
 * Two-way reader: Read(model) takes an object in, and Read() returns one.
 */
namespace DorraBex.Offline.Forms.Shared.Model
{
	public interface IObjectReader
	{
		void Read(object model);
		object Read();		
	}
}
