using System.Windows.Forms;

namespace DorraBex.Offline.XmlManager
{
    /// <summary>
    /// Lets a control take values from matching rules and report validated fields.
    /// </summary>
    public interface ITalkToControl
    {
        /// <summary>
        /// returns true if given event handler is subscribed to event
        /// </summary>
        /// <param name="subscriberEventHandler"></param>
        bool SubscribeFieldValidated(cxSelectorSearchHandler subscriberEventHandler);

        /// <summary>
        /// sets a control value to the rule data if there is a matching rule
        /// </summary>
        /// <param name="theValue"></param>
        void SetControlValue(string theValue);
    }
}
