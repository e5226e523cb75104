using System.Windows.Forms;

namespace DorraBex.Offline.TabControl
{
    /// <summary>
    /// The pair of arrows that scrolls a form's strip of main tabs: each click moves Value one
    /// step between Minimum and Maximum, and the form moves the strip on ValueChanged.
    /// </summary>
    public class BriterioMainTabNavigator : HScrollBar
    {
        public BriterioMainTabNavigator()
        {
            // One step per click, and with a large change of 1 the arrows can reach Maximum.
            SmallChange = 1;
            LargeChange = 1;
        }
    }
}
