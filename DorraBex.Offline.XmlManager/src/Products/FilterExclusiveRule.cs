namespace DorraBex.Offline.XmlManager.Products
{
	using System.Collections;
	using System.Collections.Generic;
	using System.Data;

    /// <summary>
    /// Applies the match list only to products flagged exclusive; others always give the default
    /// result.
    /// </summary>
    public class FilterExclusiveRule : FilterRule
	{
        private ICollection<string> m_Matches;
        private bool m_matchCase;
        private string m_matchesCsv;
		
		public FilterExclusiveRule(string name, bool matchCase, ICollection<string> match, bool isGood)
		{
			m_PassRow = true;
			
			m_Name				= name;
			m_matchCase			= matchCase;
			m_IsGood			= isGood;
	
			m_Matches = match;
            foreach (string item in match)
            {
                // Built for ToString only and ends with a trailing comma.
                m_matchesCsv += item + ",";
            }
		}

        public override bool IsValid(object valueToTest)
        {
            //
            // Check the dataset has an exclusive column, if it doesn't then there has been an error 
            // in the stored procedure so throw a friendly exception.
            //
            DataRow productData = valueToTest as DataRow;
            // Needs a DataRow; any other value fails on the null row.
            bool containsExclusive = productData.Table.Columns.Contains("exclusive");
            
            //
            // If the column is there and the product is not exclusive return the default.
            //
            if (containsExclusive)
            {
                if (productData["exclusive"].ToString() == "0")
                {
                    // skip the exclusive filtering
                    return m_IsGood;
                }
            }
            else
            {
                throw new System.NullReferenceException("'Exclusive' Column is missing from DataSet.  Check: \n SQL F_GET_PRODUCT_DATA and F_GET_EXCLUSIVE_PRODUCTS in database.");
            }
            
            //
            // If it's exclusive then merrily carry on.
            //
            string testString = productData[m_Name].ToString();

            // When case is ignored only the tested value is upper-cased, so the list must already
            // be in upper case.
            if (m_Matches.Contains(m_matchCase ? testString : testString.ToUpper()))
            {
                return m_IsGood;
            }

            return (!m_IsGood);
        }

        public override string ToString()
        {
            string result = m_IsGood ? "" : " not";
            string matchCase = m_matchCase ? " and match case" : " (when upper)";
            return string.Format("Exclusive must{0} be in '{1}'{2} (skip exclusive ==0)", result, m_matchesCsv, matchCase);
        }
	}
}
