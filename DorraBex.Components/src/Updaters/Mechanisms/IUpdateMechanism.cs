/*
 * Contract for applying an update data stream, with its manifest, to a target directory.
 */
using System.IO;

namespace DorraBex.Components.Updaters.Mechanisms
{
	interface IUpdateMechanism
	{
		void Apply(Manifest manifest, Stream updateData, DirectoryInfo target);
	}
}
