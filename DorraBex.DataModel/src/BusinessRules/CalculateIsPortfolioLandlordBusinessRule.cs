/*
 * Sets a financial history's IsPortfolioLandlord flag from its buy-to-let count. The limits come
 * from a configuration object resolved through the service locator.
 */
using DorraBex.Framework.RuleEngine;
using DorraBex.Utilities.ServiceLocation;

namespace DorraBex.DataModel.BusinessRules;

/// <summary>
/// Determines whether IsPortfolioLandlord based upon how many properties
/// the main applicant owns
/// </summary>
public class CalculateIsPortfolioLandlordBusinessRule : BusinessRule<FinancialHistory>
{
    public int? HowManyBtls;

    private readonly IDataModelConfiguration _dataModelConfiguration = ServiceLocator.Instance.Resolve<IDataModelConfiguration>();

    public CalculateIsPortfolioLandlordBusinessRule(FinancialHistory model)
        : base(model)
    {
    }

    protected override void AddInputs()
    {
        AddInput(nameof(HowManyBtls), fh => fh.HowManyBtls);
    }

    public override void ExecuteRule(FinancialHistory model)
    {
        // True only when the count is relevant, present and inside the configured range, with both
        // ends included. For example, with a minimum of 4 and a maximum of 10, counts 4 to 10 give
        // true, while 3, 11 or null give false.
        model.IsPortfolioLandlord = model.IsRelevant(() => model.HowManyBtls) &&
                                    model.HowManyBtls != null &&
                                    _dataModelConfiguration.BuyToLetMinimumCountToBeConsideredPortfolioLandlord <= model.HowManyBtls &&
                                    model.HowManyBtls <= _dataModelConfiguration.BuyToLetMaximumPortfolioSize;
    }
}
