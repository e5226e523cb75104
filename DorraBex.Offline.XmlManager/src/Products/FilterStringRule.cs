/*
 * Compares a column's text with one string, either exactly or after upper-casing both sides. It
 * returns isGood on a match and the opposite otherwise.
 */
namespace DorraBex.Offline.XmlManager.Products
{
	using System;

    public class FilterStringRule : FilterRule
    {
        private string m_Match;
        private bool m_matchCase;

        public FilterStringRule(string name, bool matchCase, string match, bool isGood = true)
        {
            m_Name = name;
            m_IsGood = isGood;
            m_matchCase = matchCase;

            m_Match = matchCase ? match : match.ToUpper();
        }

        public override bool IsValid(object valueToTest)
        {
            // DBNull becomes an empty string here, which is how the empty sub_prime_cat rule in
            // BtlFafRules matches null columns.
            if (m_Match == (m_matchCase ? valueToTest.ToString() : valueToTest.ToString().ToUpper()))
            {
                return m_IsGood;
            }

            return (!m_IsGood);
        }

        public override string ToString()
        {
            string result = m_IsGood ? "" : " not";
            string matchCase = m_matchCase ? " and match case" : " (when upper)";
            return string.Format("Value must{0} equal '{1}'{2}", result, m_Match, matchCase);
        }
    }
}
