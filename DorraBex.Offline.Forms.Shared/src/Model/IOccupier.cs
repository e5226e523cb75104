/*
 * An occupier whose dependant status may be unknown (null).
 */
using System;

namespace DorraBex.Offline.Forms.Shared.Model
{
	public interface IOccupier
	{
		Boolean? IsDependant { get; }		
	}
}
