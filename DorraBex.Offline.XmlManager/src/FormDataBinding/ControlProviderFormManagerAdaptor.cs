/*
 * Lets binders fetch form controls by name through IFormControlProvider by forwarding each request
 * to the wrapped formManager's getControl.
 */
using System.Windows.Forms;

namespace DorraBex.Offline.XmlManager.FormDataBinding
{
    public class ControlProviderFormManagerAdaptor : IFormControlProvider
    {
        private formManager manager;
        public ControlProviderFormManagerAdaptor(formManager manager)
        {
            this.manager = manager;
        }
        #region IFormControlProvider implementation
        public Control GetControl(string controlName)
        {
            return this.manager.getControl(controlName);
        }
        #endregion

    }
}
