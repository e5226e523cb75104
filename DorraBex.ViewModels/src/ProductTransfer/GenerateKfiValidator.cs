using System.Collections.Generic;
using System.Linq;
using DorraBex.ViewModels.Tabs;

namespace DorraBex.ViewModels.ProductTransfer
{
    /// <summary>
    /// An illustration can be generated once every tab is complete except the summary tab (the
    /// one holding the submit page), whose declaration and packaging come after the illustration.
    /// </summary>
    public class GenerateKfiValidator : FormTabsValidator
    {
        protected override bool IsRequired(IList<MainTabViewModel> mainTabs, int index)
        {
            return !mainTabs[index].SubTabs.Any(subTab => subTab is ProductTransferSummaryViewModel);
        }
    }
}
