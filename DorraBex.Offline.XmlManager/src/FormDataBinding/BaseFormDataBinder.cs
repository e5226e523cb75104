using System;
using System.Xml;
using DorraBex.Offline.FormDataModel;
using DorraBex.Offline.Registration;
using DorraBex.Offline.Storage.FormIllustration;
using DorraBex.Shared.Utilities;

namespace DorraBex.Offline.XmlManager.FormDataBinding
{
    /// <summary>
    /// Provides handling for standard data mappings, like form binding, setting enable state and mandatory state.
    /// </summary>
    public abstract partial class BaseFormDataBinder :
        IFormDataBinder
    {
        protected Type formType;

        protected IFormIllustration fi;

        protected XmlNode configNode;

        #region IFormDataBinder implementation

        /// <summary>
        /// Handles updating the form's data with the 'data' from the formData argument.
        /// </summary>
        /// <param name="context">The field context to bind.</param>
        /// <param name="controlProvider">A controls provider.</param>
        /// <param name="dataProvider">A data provider.</param>
        public abstract void BindFormData(FieldContext context, IFormControlProvider controlProvider, IFormDataProvider dataProvider);

        /// <summary>
        /// Setup the data binder.
        /// </summary>
        /// <param name="formType">The form's system Type.</param>
        /// <param name="fi">The source form illustration.</param>
        /// <param name="configNode">The field configuration node.</param>
        public virtual void Initialise(Type formType, IFormIllustration fi, XmlNode configNode)
        {
            this.formType = formType;
            this.fi = fi;
            this.configNode = configNode;
        }
        #endregion

        #region Protected Methods

        /// <summary>
        /// Retrieves a field from the data provider, using the given field's name.
        /// </summary>
        /// <param name="context">The field context.</param>
        /// <param name="dataProvider">The form's data provider.</param>
        /// <returns>The value of the data node; an empty string when the data holds no such node.</returns>
        protected string GetDataValue(FieldContext context, IFormDataProvider dataProvider)
        {
            // The form data document is fetched on each call.
            XmlDocument formData = dataProvider.GetFormData();

            // Get the xpath for the xml node
            string xpath = XPathBuilder.Instance.GetDataXPath(context, this.configNode.OwnerDocument);

            // The data path is resolved under the /data root of the form document.
            XmlNode xmlDataNode = formData.SelectSingleNode(string.Format("/data/{0}", xpath));
            if (xmlDataNode == null)
            {
                //data not supplied
                return string.Empty;
            }

            // An empty node gives string.Empty, so callers get a non-null string.
            string dataValue = xmlData.IsNullOrEmpty(xmlDataNode.InnerText) ? string.Empty : xmlDataNode.InnerText;

            return dataValue;
        }
        #endregion
    }
}
