namespace DorraBex.Offline.XmlManager.Products
{
	using System;
	using System.Data;
	using System.Xml;

    /// <summary>
    /// Applies a rule set to the product DataSet by deleting failing rows, or in debug mode marking
    /// them with errors.
    /// </summary>
    public class FilterManager
    {
        private bool m_DebugMode;
        private DataSet m_Products;
        private BaseRules m_rules;

        public bool DebugMode
        {
            get { return m_DebugMode; }
            set { m_DebugMode = value; }
        }

        public BaseRules Rules
        {
            get { return m_rules; }
        }

        public FilterManager(DataSet products, ProductRuleSet ruleSet)
        {
            m_DebugMode = false;

            m_Products = products;

            switch (ruleSet)
            {
                case ProductRuleSet.Residential:
                    m_rules = new ResidentialRules();
                    break;
                case ProductRuleSet.BuyToLet:
                    m_rules = new BtlFafRules();
                    break;
                default:
                    // Only residential and buy-to-let rule sets are supported.
                    throw new ArgumentOutOfRangeException("formType", ruleSet.ToString(), "Not all Forms have been implemeted");
            }
        }

        public void Update(XmlNode formData, int currentProperty, string network)
        {
            // Property index must be set before UpdateRules, which builds the profile from it.
            if (m_rules is BtlFafRules)
            {
                ((BtlFafRules)m_rules).CurrentProperty = currentProperty;
            }
            
            //
            // assign form data.
            //
            m_rules.FormData = formData;
            m_rules.NetworkId = network;
            m_rules.UpdateRules();
        }

        /// <summary>
        /// Filter the data given a set of rule objects
        /// </summary>
        public void ApplyFilter()
        {
            //
            // First set all the rows to unchanged.
            // This will make the data non deletable.
            //
            m_Products.RejectChanges();

            //
            // Deal with the top tables first!
            // 
            DataTable productInner = m_Products.Tables[3];

            // Runs backwards so deleting a row does not shift the ones not yet visited.
            for (int row = productInner.Rows.Count - 1; row >= 0; row--)
            {
                DataRow currentRow = productInner.Rows[row];

                //
                // If it fails the test delete it or
                // something else of the users choice.
                //
                if (this.IsRowValid(currentRow) == false)
                {
                    //
                    // Debug mode isn't overwritten.
                    //
                    if (m_DebugMode)
                    {
                        // An earlier per-column error is kept rather than overwritten.
                        if (currentRow.RowError==string.Empty)
                        {
                            currentRow.RowError = "Invaild";
                        }
                    }
                    else
                    {
                        currentRow.Delete();
                    }
                }
            }
        }

        /// <summary>
        /// Removes types, then groups, that have no child rows left after filtering.
        /// </summary>
        public void RemoveEmptyGroups()
        {
            //
            // Deal with the top tables first!
            // 
            DataTable productType = m_Products.Tables[2];
            DataTable productGroup = m_Products.Tables[1];
            
            //
            // Check to see if we can navigate to the child tables.
            //
            DataRelation parentChildRel;

            //
            // Check the row count against the child relationship count.
            //
            parentChildRel = productType.ChildRelations[0];

            //
            // Loop from the bottom up, as it makes deleting cleaner.
            // Check each row in the table, data not row.
            //
            for (int row = productType.Rows.Count - 1; row >= 0; row--)
            {
                //
                // Get the child rows relative to the relationship we have just obtained
                // the length of the array will tell us how many rows are there?
                //
                if (productType.Rows[row].GetChildRows(parentChildRel).Length == 0)
                {
                    if (m_DebugMode)
                    {
                        productType.Rows[row].RowError = "Empty Type";
                    }
                    else
                    {
                        productType.Rows[row].Delete();
                    }
                }
            }

            // Groups are checked after types so a group whose types were all removed is also
            // removed.
            parentChildRel = productGroup.ChildRelations[0];

            //
            // Loop from the bottom up, as it makes deleting cleaner.
            // Check each row in the table, data not row.
            //
            for (int row = productGroup.Rows.Count - 1; row >= 0; row--)
            {
                //
                // Get the child rows relative to the relationship we have just obtained
                // the length of the array will tell us how many rows are there?
                //
                if (productGroup.Rows[row].GetChildRows(parentChildRel).Length == 0)
                {
                    if (m_DebugMode)
                    {
                        productGroup.Rows[row].RowError = "Empty Group";
                    }
                    else
                    {
                        productGroup.Rows[row].Delete();
                    }
                }
            }
        }

        /// <summary>
        /// If the row passes all of the tests will return true.
        /// </summary>
        /// <param name="rowToTest"></param>
        /// <returns></returns>
        private bool IsRowValid(DataRow rowToTest)
        {
            bool returnResult = true;

            // Rules run in the order added; outside debug mode the first failure ends the check.
            foreach (FilterRule rule in m_rules.Rules.Values)
            {
                object testContents = rowToTest;
                string testColumn = rule.Name;

                string childRelationName = string.Empty;

                string columnName = testColumn;

                DataRow rowToUse = rowToTest;

                //
                // ok only need to get the child rows if it's not the
                // parent row.
                //
                if (rule.PassRow)
                {
                    testContents = rowToTest;
                }
                else
                {
                    //
                    // Lets see if the data is in the child rows..
                    // but we need to find them first!
                    //
                    if (testColumn.IndexOf(".") > -1)
                    {
                        //
                        // For the current rowToTest <<parent>>, we need 
                        // to select the child relations first.
                        //
                        childRelationName = testColumn.Split('.')[0];
                        columnName = testColumn.Split('.')[1];
                        DataRelation rowRelation = rowToTest.Table.ChildRelations[childRelationName];
                        DataRow[] childRows = rowToTest.GetChildRows(rowRelation);
                        //
                        // Should only be one row, because by def it has to be 1-->M
                        // there is no row to row relationship - i.e. M-->M
                        //
                        if (childRows.Length == 0)
                        {
                            continue;
                        }
                        rowToUse = childRows[0];
                    }


                    //
                    // If the column isn't present the rule is skipped.
                    //
                    if (!(rowToUse.Table.Columns.Contains(columnName)))
                    {
                        continue;
                    }
                    //
                    // Get the contents of the data column.
                    //
                    testContents = rowToUse[columnName];
                }

                if (rule.IsValid(testContents) == false)
                {
                    //
                    // Assign the tests to the information bar 
                    // as error messages.
                    //
                    if (m_DebugMode)
                    {
                        string resultString = rule.ToString();

                        if (columnName == string.Empty)
                        {
                            rowToUse.RowError = string.Format("No column! : {0} [{1}]", resultString, testContents);
                        }
                        else
                        {
                            rowToUse.SetColumnError(columnName, string.Format("{0} [{1}]", resultString, testContents));
                        }
                        // Debug mode keeps testing so every failing rule is recorded on the row.
                        returnResult = false;
                    }
                    else
                    {
                        return false;
                    }
                }
            }
            return returnResult;
        }
    }
}
