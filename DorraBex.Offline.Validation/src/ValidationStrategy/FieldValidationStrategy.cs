/*
 * Base type for rules deciding whether one controller's field value passes.
 */
namespace DorraBex.Offline.Validation.ValidationStrategy
{
    internal abstract class FieldValidationStrategy
    {
        public abstract bool IsFieldValid(ValidationController controller);
    }
}
