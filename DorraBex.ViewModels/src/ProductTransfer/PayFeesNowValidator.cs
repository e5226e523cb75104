using System.Collections.Generic;
using System.Linq;
using DorraBex.ViewModels.Tabs;

namespace DorraBex.ViewModels.ProductTransfer
{
    /// <summary>
    /// Fees can be paid once every tab before the one holding the fees page is complete.
    /// </summary>
    public class PayFeesNowValidator : FormTabsValidator
    {
        protected override bool IsRequired(IList<MainTabViewModel> mainTabs, int index)
        {
            var feesTabIndex = mainTabs.ToList().FindIndex(tab => tab.SubTabs.Any(subTab => subTab is FeesViewModel));
            return feesTabIndex < 0 || index < feesTabIndex;
        }
    }
}
