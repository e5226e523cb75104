using System;

namespace DorraBex.Offline.XmlManager.Products
{
	/// <summary>
	/// Product Filter Rule for an Int field for comparing to a Int value
	/// <br />
	/// eg compare 'term' of product &gt;= 10 years
	/// </summary>
	public class FilterIntRule : FilterIntNullRule
	{
		/// <summary>
		/// Constructor for Product Filter Rule for comparing Int columns
		/// base on 2 supplied values
		/// </summary>
		/// <param name="name">Column that filter will query</param>
		/// <param name="compareType">
		///		How The filter should compare the values
		///	</param>
		/// <param name="match">Value that the rule will about being tested</param>
		/// <param name="isGood">
		///		<para>should a match against the rule make it good or Bad?</para>
        /// <para>true = Valid where rule is met, false = Invalid where rule is met</para>
		/// </param>
		public FilterIntRule(string name, CompareType compareType, decimal match, bool isGood)
            : base(name, compareType, match, isGood, 0)
		{
		}

		/// <summary>
		/// Is this a valid entry based on the supplied 'match' value
		/// </summary>
		/// <param name="valueToTest">The Product Data DataSet's product field</param>
		/// <returns>Is this a valid entry based on the supplied 'match' value</returns>
		public override bool IsValid(object valueToTest)
		{
			// if field null, pass if should be null.
			if (valueToTest == DBNull.Value)
			{
				// A null field returns m_IsGood directly, so it passes a positive rule and fails
				// an inverted one without any comparison; the default of 0 from the constructor is
				// never used here.
				return m_IsGood;
			}

			

			// Non-null values are converted and compared exactly as in the base rule.
			decimal toTest = Convert.ToDecimal(valueToTest);
			if (m_IsGood == true)
			{
				return Compare(m_CompareType, toTest, m_Match);
			}
			else
			{
				return !Compare(m_CompareType, toTest, m_Match);
			}
		}

		/// <summary>
		/// Purely for debugging purposes
		/// </summary>
		/// <returns>indicion of what it's meant to be checking</returns>
		public override string ToString()
		{
			string reverseText = (m_IsGood) ? string.Empty : " not";
			// The text says null is skipped, but a null fails when isGood is false.
			return string.Format("Int must{0} be {1} '{2}' (Null is skipped)", reverseText, m_CompareType, m_Match);
		}

    }
}
