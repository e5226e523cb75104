using System.Collections.ObjectModel;
using System.Linq;

namespace DorraBex.Offline.TabControl
{
    /// <summary>
    /// Every page of a BriterioTabControl in the order they were added, hidden ones included, so
    /// a page keeps its index whether it is shown or not.
    /// </summary>
    public class BriterioTabPageCollection : Collection<BriterioTabPageControl>
    {
        /// <summary>
        /// The page with this name, or null when there is none.
        /// </summary>
        public BriterioTabPageControl this[string name]
        {
            get { return this.FirstOrDefault(page => page.Name == name); }
        }

        public bool Contains(string name)
        {
            return this[name] != null;
        }
    }
}
