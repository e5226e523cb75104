/*
 * Tests a date column against a fixed date using one comparison, for rules such as the effective
 * and withdrawn dates in BaseRules.
 */
namespace DorraBex.Offline.XmlManager.Products
{
	using System;

    public class FilterDateRule : FilterRule
    {
        private DateTime m_Match;
        private CompareType m_CompareType;
        /// <summary>
        /// The result returned for a DBNull column; the constructor always overwrites this initial
        /// value.
        /// </summary>
        private bool m_IsNullValid = true;
        
        public FilterDateRule(string name, CompareType compareType, DateTime match, bool isGood, bool isNullValid)
        {
            m_Name = name;
            m_Match = match;
            m_CompareType = compareType;
            m_IsGood = isGood;
            m_IsNullValid = isNullValid;
        }

        public override bool IsValid(object valueToTest)
        {
            //
            // Null values return whether nulls are treated as valid.
            //
            if(valueToTest == System.DBNull.Value)
            {
                return m_IsNullValid;
            }
            
            // A C# null is not caught above; Convert.ToDateTime turns it into DateTime.MinValue.
            DateTime testVal = Convert.ToDateTime (valueToTest);

            // Starts from the failing answer and switches to m_IsGood only when the comparison
            // holds. For example, with effective_date LessThanOrEqual today and isGood true, a
            // product dated yesterday returns true and one dated tomorrow returns false.
            bool returnValue = !(m_IsGood);
            
            switch (m_CompareType)
			{
				case CompareType.Equal:
					if (testVal == m_Match)
					{
						returnValue = m_IsGood;
					}
					break;
				case CompareType.LessThan:
					if (testVal < m_Match)
					{
						returnValue = m_IsGood;
                    }
                    break;
                case CompareType.LessThanOrEqual:
                    if (testVal <= m_Match)
                    {
                        returnValue = m_IsGood;
                    }
                    break;
                case CompareType.MoreThan:
                    if (testVal > m_Match)
                    {
                        returnValue = m_IsGood;
                    }
                    break;
                case CompareType.MoreThanOrEqual:
                    if (testVal >= m_Match)
                    {
                        returnValue = m_IsGood;
                    }
                    break;
                default :
                    // Any compare type other than the five above throws, instead of passing or
                    // failing the row.
                    throw new ArgumentException("Compare type is not valid : " + m_CompareType.ToString());
            }   
            return returnValue;
        }

        public override string ToString()
        {
            // FilterManager uses this text as the column error in debug mode.
            string result = m_IsGood ? "" : " not";
            return string.Format("Date must{0} be '{1}' '{2}'", result, m_CompareType, m_Match.ToLongDateString());
        }
    }
}
