using System.Xml;
using DorraBex.Utilities.XmlUtils;
using DorraBex.Shared.Utilities;

namespace DorraBex.Offline.Forms.Shared.Model
{
    /// <summary>
    /// Model for the Advice section on the Initial Disclosure form.
    /// </summary>
    public class Advice
    {
        private readonly XmlNode _formData;

        /// <summary>
        /// Holds the form data node by reference, so setters write straight into the shared
        /// document.
        /// </summary>
        public Advice(XmlNode formData)
        {
            _formData = formData;
        }

        /// <summary>
        /// Get's the scope of element this object describes.
        /// </summary>
        public AdviceScope Scope
        {
            get
            {
                // A new scope wrapper is built on each call over the same node, so changes through
                // any instance are seen by all.
                return new AdviceScope(_formData);
            }
        }

        /// <summary>
        /// Gets the nature of advice.
        /// </summary>
        public string NatureOfAdvice
        {
            get
            {
                return _formData.SelectSingleNodeAsString("field[@name='cboNatureOfAdvice']/@value");
            }
        }

        /// <summary>
        /// Gets and sets the reason for execution only.
        /// </summary>
        public string ExecutionOnlyReason
        {
            get
            {
                return _formData.SelectSingleNodeAsString("field[@name='cboExecutionOnly']/@value");
            }

            set
            {
                // Writes the value attribute of the execution only field; what happens when it is
                // absent depends on SetInnerText.
                _formData.SetInnerText("field[@name='cboExecutionOnly']/@value", value);    
            }
        }
    }
}
