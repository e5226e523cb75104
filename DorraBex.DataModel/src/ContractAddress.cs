namespace DorraBex.DataModel
{
    #region Using Directives

    using DorraBex.Framework.Model;

    #endregion

    /// <summary>
    /// Defines a contract address model.
    /// </summary>
    public class ContractAddress : Address
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the ContractAddress class.
        /// </summary>
        /// <param name="parent">The model collection containing this instance.</param>
        public ContractAddress(ModelBase parent) : base(parent)
        {
        }

        #endregion
    }
}
