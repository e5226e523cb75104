/*
 * Supplies buy-to-let limits to the LtvValidator base. It chooses between the standard and
 * portfolio-landlord maximums held in data-model configuration, which the constructor resolves
 * once.
 */
using DorraBex.DataModel;
using DorraBex.Utilities.ServiceLocation;

namespace DorraBex.Offline.Validation.Generic
{
	public class BtlLtvValidator : LtvValidator
	{
		private readonly IDataModelConfiguration _dataModelConfiguration;
	
		public BtlLtvValidator()
		{
			_dataModelConfiguration = ServiceLocator.Instance.Resolve<IDataModelConfiguration>();
		}

		/// <summary>
		/// GetIsPortfolioLandlord, from the base, decides which configured maximum is returned for
		/// this validator object.
		/// </summary>
		internal override int GetMaxCombinedLtv(object validator)
		{
			var isPortfolioLandlord = GetIsPortfolioLandlord(validator);

			if (!isPortfolioLandlord)
			{
				return _dataModelConfiguration.BuyToLetMaximumLoanToValue;
			}
			return _dataModelConfiguration.BuyToLetPortfolioLandlordMaximumLoanToValue;
		}

		/// <summary>
		/// Interest-only borrowing gets the same limit as combined borrowing, including the
		/// portfolio-landlord choice.
		/// </summary>
		internal override int GetMaxInterestOnlyLtv(object validator)
		{
			return GetMaxCombinedLtv(validator);
		}
	}
}
