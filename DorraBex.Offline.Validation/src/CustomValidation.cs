using System;

namespace DorraBex.Offline.Validation
{
	/// <summary>
	/// Summary description for CustomValidation.
	/// </summary>
	[AttributeUsage(AttributeTargets.Method)]
	public sealed class CustomValidation:Attribute
	{
		/// <summary>
		/// Marker attribute that carries no data and can only be placed on methods.
		/// </summary>
		public CustomValidation()
		{
		}
	}
}
