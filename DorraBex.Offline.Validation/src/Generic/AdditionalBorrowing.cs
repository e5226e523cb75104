/*
 * Checks that an additional-borrowing amount equals the amount explained, adding an error under
 * prefix + "AdditionalExplainedAmount" when they differ.
 */
using System.Collections;
using DorraBex.Shared.Utilities;
using DorraBex.Utilities.StringUtils;

namespace DorraBex.Offline.Validation.Generic
{
	static class AdditionalBorrowing
	{
		public static void ValidateAdditionalBorrowing(Hashtable results, string prefix, string additionalAmount, string explainedAmount)
		{
			// If either string fails IsNotNullOrEmpty, the method returns without adding anything.
			if (!additionalAmount.IsNotNullOrEmpty() || !explainedAmount.IsNotNullOrEmpty())
			{
				return;
			}

			// Both strings parse through StringAs.Int to int?. Two failed parses compare equal as
			// nulls, while a failed parse against a number counts as a mismatch. Example: "5000"
			// against "4500" adds AIP0061.
			int? amount = StringAs.Int(additionalAmount);
			int? explained = StringAs.Int(explainedAmount);
			
			if (amount != explained)
			{
				Utils.AddToHash(results, prefix + "AdditionalExplainedAmount", "AIP0061");
			}
		}
	}
}
