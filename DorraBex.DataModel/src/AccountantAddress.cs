namespace DorraBex.DataModel
{
    #region Using Directives

    using DorraBex.Framework.Model;

    #endregion

    /// <summary>
    /// Defines an accountant address model.
    /// </summary>
    public class AccountantAddress : Address
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the AccountantAddress class.
        /// </summary>
        /// <param name="parent">The model collection containing this instance.</param>
        public AccountantAddress(ModelBase parent) : base(parent)
        {
        }

        #endregion
    }
}
