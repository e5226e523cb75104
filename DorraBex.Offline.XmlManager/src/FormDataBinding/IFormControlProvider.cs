/*
 * Lets binders look up a form control by its name.
 */
using System.Windows.Forms;
namespace DorraBex.Offline.XmlManager.FormDataBinding
{
    public interface IFormControlProvider
    {
        Control GetControl(string controlName);
    }
}
