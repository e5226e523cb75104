/*
 * Contract for validating an integer count and giving the error message to show when it fails.
 */
namespace DorraBex.DataModel.BusinessLogic
{
    public interface IHowManyBtlsValidator
    {
        bool IsValid(int value);
        string ErrorMessage { get; }
    }
}
