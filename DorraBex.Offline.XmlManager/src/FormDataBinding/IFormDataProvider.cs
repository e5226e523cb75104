/*
 * Supplies the form data XML document that binders read from.
 */
using System.Xml;

namespace DorraBex.Offline.XmlManager.FormDataBinding
{
    public interface IFormDataProvider
    {
        XmlDocument GetFormData();
    }
}
