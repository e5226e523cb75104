/*
 * Base for wrappers that keep a form's data node and its reference data node, stored as given for
 * subclasses to query.
 */
using System.Xml;

namespace DorraBex.Offline.Forms.Shared.Model
{
    public abstract class ModelWrapper
    {
        protected XmlNode _formData;
        protected XmlNode _refData;

        protected ModelWrapper(XmlNode formData, XmlNode refData)
        {
            _formData = formData;
            _refData = refData;
        }
    }
}
