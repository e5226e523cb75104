/*
 * A strategy that accepts every field, returning true without reading the controller or its value.
 */
namespace DorraBex.Offline.Validation.ValidationStrategy
{
    internal class IgnoreFieldValidationStrategy : FieldValidationStrategy
    {
        public override bool IsFieldValid(ValidationController controller)
        {
            return true;
        }
    }
}
