using System;
using System.Windows.Data;

namespace DorraBex.Framework.Utility
{
	/// <summary>
	/// Bindings Convention Class.
	/// </summary>
	public class BindingConvention
	{
		/// <summary>
		/// A Customised Binding Helper function provides a common set of standard binding attributes applicable
		/// to all databound data elements. This method uses a constructor to replicate the binding of the passed
		/// binding object and modifies several attributes to facilitate a consistent approach to
		/// Data Binding.
		/// </summary>
		/// <param name="binding">Binding to use as a basis for creating the new binding</param>
		/// <param name="targetNullValue">The value to use when the binding source returns null.</param>
		/// <returns>A replication of the passed binding with the UpdateSourceTrigger attribute set to PropertyChanged.</returns>
		public static Binding CustomisedBinding(Binding binding, object targetNullValue = null)
		{
			// A TargetNullValue set on the source binding overrides the targetNullValue argument.
			if (binding.TargetNullValue != System.Windows.DependencyProperty.UnsetValue)
				targetNullValue = binding.TargetNullValue;

			// Only the listed properties are copied; anything else on the source binding, such as
			// RelativeSource or Source, is dropped.
			return new Binding(binding.Path.Path)
			{
				Mode             		= binding.Mode,
				Converter        		= binding.Converter,
				ConverterParameter		= binding.ConverterParameter,
				ElementName	     		= binding.ElementName,

				TargetNullValue  		= targetNullValue,
				FallbackValue	 		= binding.FallbackValue,
				StringFormat     		= binding.StringFormat,

				// Make this validation work well
				ValidatesOnNotifyDataErrors		= true,
				ValidatesOnDataErrors 			= false,
				NotifyOnValidationError			= true,

				UpdateSourceTrigger	 	= UpdateSourceTrigger.PropertyChanged,
                NotifyOnSourceUpdated   = true,
                NotifyOnTargetUpdated   = true
			};
		}
	}
}
