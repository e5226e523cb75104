using System;
using DorraBex.Framework.Interfaces;

namespace DorraBex.ViewModels.Shared
{
    /// <summary>
    /// Puts the add, delete and paging controls of a list section into a sub tab's navigation bar.
    /// </summary>
    public class OneOfManyInNavigationViewModel : INavigationBarControl
    {
        public OneOfManyInNavigationViewModel(IOneOfManyViewModel oneOfMany)
        {
            if (oneOfMany == null)
            {
                throw new ArgumentNullException("oneOfMany");
            }

            OneOfMany = oneOfMany;
        }

        public IOneOfManyViewModel OneOfMany { get; private set; }

        /// <summary>
        /// Named after the list's status prefix, e.g. "Loan ".
        /// </summary>
        public string Key
        {
            get { return "OneOfMany:" + OneOfMany.StatusTextPrefix; }
        }
    }
}
