/*
 * Binder contract: Initialise with the form type, illustration and config element first, then bind
 * a field context through the providers.
 */
using System;
using DorraBex.Offline.FormDataModel;
using System.Xml;
using DorraBex.Offline.Storage.FormIllustration;

namespace DorraBex.Offline.XmlManager.FormDataBinding
{
    public interface IFormDataBinder
    {
        void Initialise(Type formType, IFormIllustration fi, XmlNode configNode);
        void BindFormData(FieldContext context, IFormControlProvider controlProvider, IFormDataProvider dataProvider);
    }
}
