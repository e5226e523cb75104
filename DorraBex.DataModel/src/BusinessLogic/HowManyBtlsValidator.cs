/*
 * Accepts an integer up to the configured buy-to-let maximum portfolio size; the constructor
 * resolves that configuration once through the service locator and sets a fixed ErrorMessage.
 */
namespace DorraBex.DataModel.BusinessLogic;

using Utilities;
using DorraBex.Utilities.ServiceLocation;

public class HowManyBtlsValidator : IHowManyBtlsValidator
{
    private readonly IDataModelConfiguration _dataModelConfiguration;
    public string ErrorMessage { get; private set; }

    public HowManyBtlsValidator()
    {
        _dataModelConfiguration = ServiceLocator.Instance.Resolve<IDataModelConfiguration>();

        ErrorMessage = "Your client has exceeded the maximum number of mortgaged BTL properties permitted by DorraBex.";
    }

    public bool IsValid(int value)
    {
        // Inclusive: a value equal to the maximum passes.
        return value <= _dataModelConfiguration.BuyToLetMaximumPortfolioSize;
    }
}
