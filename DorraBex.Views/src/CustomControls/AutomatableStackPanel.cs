/*
 * Stack panel that supplies its own automation peer, which reports it as a control element, so UI
 * Automation clients list it in the control view and not only in the raw view.
 */
using System.Windows.Automation.Peers;
using System.Windows.Controls;

namespace DorraBex.Views.CustomControls
{
    public class AutomatableStackPanel : StackPanel
    {
        protected override AutomationPeer OnCreateAutomationPeer()
        {
            return new AutomatableStackPanelAutomationPeer(this);
        }

        public class AutomatableStackPanelAutomationPeer : UIElementAutomationPeer
        {
            public AutomatableStackPanelAutomationPeer(StackPanel owner)
                : base(owner)
            {
            }

            protected override bool IsControlElementCore()
            {
                return true;
            }
        }
    }
}
