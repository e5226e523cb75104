namespace DorraBex.Offline.XmlManager.Products
{
    /// <summary>
    /// Base for one product test; Name gives the column, or relation.column, to test.
    /// </summary>
    public abstract class FilterRule
    {
        /// <summary>
        /// Name of the column to check.
        /// </summary>
        protected string m_Name;

        /// <summary>
        /// whether the result is good or bad.
        /// </summary>
        protected bool m_IsGood;

        /// <summary>
        /// If true the rule is given the whole row and no child row search is made.
        /// Relations are named relation.column.
        /// </summary>
        protected bool m_PassRow;

        /// <summary>
        /// Name of the column to check.
        /// </summary>
        public string Name
        {
            get { return m_Name; }
        }

        /// <summary>
        /// whether the rule is given the whole row rather than a column value.
        /// </summary>
        public bool PassRow
        {
            get { return m_PassRow; }
        }

        /// <summary>
        /// Parent class, blocking its declaration.
        /// </summary>
        protected FilterRule()
        {
                
        }

        /// <summary>
        /// Interface for things you can do with the data.
        /// </summary>
        /// <param name="valueToTest">column contents to test.</param>
        /// <returns>true if the rule has been met.</returns>
        public abstract bool IsValid(object valueToTest);
    }
}
