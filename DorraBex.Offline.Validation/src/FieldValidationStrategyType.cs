/*
 * Enumerates field validation strategies: None is 0, Default 1, Unspecified 3.
 */
namespace DorraBex.Offline.Validation {
	internal enum FieldValidationStrategyType
	{
		None,
		Default,
		Unspecified = 3
	}
}
