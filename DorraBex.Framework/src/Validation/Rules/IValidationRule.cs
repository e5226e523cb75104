/*
 * Validation rules share one read-only member, the text describing their error.
 */
namespace DorraBex.Framework.Validation.Rules
{
    public interface IValidationRule
    {
        string ErrorMessage { get; }
    }
}
