/*
 * Passes a value when it is one of a fixed list of strings, or fails it when isGood is false.
 * BtlFafRules uses it to accept portfolio landlord flags such as "Y" or "O".
 */
namespace DorraBex.Offline.XmlManager.Products
{
	using System.Collections.Specialized;
    using DorraBex.Shared.Utilities;

	public class FilterMatchesRule : FilterRule
	{
		private StringCollection m_Matches;
        private bool m_matchCase;
        private string m_matchesCsv;

		public FilterMatchesRule(string name, bool matchCase, string[] matches, bool isGood)
		{
			m_Name				= name;
			m_IsGood			= isGood;
            m_matchCase         = matchCase;
			m_Matches			= new StringCollection();
            if (!matchCase)
            {
                for (int i = 0; i < matches.Length; i++)
                {
                    // Upper-cases the caller's array in place before copying it, so the array
                    // passed in is changed as well.
                    matches[i] = matches[i].ToUpper();
                }
            }
			m_Matches.AddRange(matches);

            foreach (string item in m_Matches)
            {
                m_matchesCsv += item + ",";
            }
		}

        public override bool IsValid(object valueToTest)
        {
            // A DBNull column becomes an empty string through ToString, so it passes only when the
            // list holds "".
            if (((System.Collections.IList)(m_Matches)).Contains(m_matchCase ? valueToTest.ToString() : valueToTest.ToString().ToUpper()))
			{
				return m_IsGood;
			}

			return (!m_IsGood);
		}

        public override string ToString()
        {
            string result = m_IsGood ? "" : " not";
            return string.Format("List: string{0} be in '{1}'.", result, m_matchesCsv.TrimEnd(','));
        }
    }
}
