/*
 * Marker attribute with no data, allowed only on properties.
 */
using System;

namespace DorraBex.ViewModels.Attributes
{
	[AttributeUsage(AttributeTargets.Property)]
	public class CollapseWhenInvisibleAttribute : Attribute
	{
	}
}
