using System;

namespace DorraBex.Offline.XmlManager.Products
{
	/// <summary>
	/// Product Filter Rule for an Int field with a null default value
	/// for comparing to a Int value<br />
	/// eg compare 'term' of product &gt;= 10 years
	/// </summary>
	public class FilterIntNullRule : FilterRule
	{
		/// <summary>
		/// Value that the rule is tested against
		/// </summary>
		protected decimal m_Match;

		/// <summary>
		/// Value used when the tested field is DataBase Null
		/// </summary>
		protected decimal m_defaultValue;

		/// <summary>
		/// How the filter should compare the values
		/// </summary>
		protected CompareType m_CompareType;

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
		/// <param name="defaultValue">When testing DataBase Null, test this value</param>
		public FilterIntNullRule(string name, CompareType compareType, decimal match, bool isGood, decimal defaultValue)
		{
			// The rule is immutable after construction; every field is set only here.
			m_Name = name;
			m_Match = match;
			m_CompareType = compareType;
			m_IsGood = isGood;
			m_defaultValue = defaultValue;
		}

		/// <summary>
		/// Is this a valid entry based on the supplied 'match' value
		/// </summary>
		/// <param name="valueToTest">The Product Data DataSet's product field</param>
		/// <returns>Is this a valid entry based on the supplied 'match' value</returns>
		public override bool IsValid(object valueToTest)
		{
			// A DBNull field is tested as m_defaultValue instead, so a null column can still pass
			// or fail depending on the default chosen by the caller.
			decimal toTest = m_defaultValue;

			if (valueToTest != DBNull.Value)
			{
				// Convert.ToDecimal throws for values that are not numeric, so the column must
				// hold numbers or DBNull.
				toTest = Convert.ToDecimal(valueToTest);
			}

			// With isGood false the comparison result is inverted, e.g. MoreThan 10 with isGood
			// false passes 10 and anything lower.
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
		/// Compares the supplied value against the match value using the compare type
		/// </summary>
		/// <param name="compareType">How the values should be compared</param>
		/// <param name="toTest">Value being tested</param>
		/// <param name="match">Value to compare against</param>
		/// <returns>Does the value meet the comparison</returns>
		protected bool Compare(CompareType compareType, decimal toTest, decimal match)
		{
			// Only Equal uses the match parameter; the other comparisons read m_Match, so passing
			// a different match changes only the Equal result.
			switch (compareType)
			{
				case CompareType.Equal:
					return toTest == match;
				case CompareType.LessThan:
					return toTest < m_Match;
				case CompareType.LessThanOrEqual:
					return toTest <= m_Match;
				case CompareType.MoreThan:
					return toTest > m_Match;
				case CompareType.MoreThanOrEqual:
					return toTest >= m_Match;
				default:
					// Any CompareType outside the five handled values fails loudly rather than
					// passing or rejecting the row.
					throw new ArgumentException("Compare type is not valid : " + m_CompareType.ToString());
			}
		}

		/// <summary>
		/// Purely for debugging purposes
		/// </summary>
		/// <returns>indicion of what it's meant to be checking</returns>
		public override string ToString()
		{
			string reverseText = (m_IsGood) ? string.Empty : " not";
			// Example output: "Int must not be LessThan '10' (Default 0)".
			return string.Format("Int must{0} be {1} '{2}' (Default {3})", reverseText, m_CompareType, m_Match, m_defaultValue);
		}

	}
}
