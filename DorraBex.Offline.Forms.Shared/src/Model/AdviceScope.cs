using System.Xml;
using DorraBex.Utilities.XmlUtils;
using DorraBex.Shared.Utilities;

namespace DorraBex.Offline.Forms.Shared.Model
{
    /// <summary>
    /// Able to set the scope of model elements in the Advice form section.
    /// </summary>
    public class AdviceScope
    {
        private readonly XmlNode _formData;

        public AdviceScope(XmlNode formData)
        {
            _formData = formData;
        }

        /// <summary>
        /// Gets or Sets the scope of the reason for execution only node.
        /// </summary>
        public bool ExecutionOnlyReason
        {
            get
            {
                // Returns the scope of the field element, independent of whether a reason value
                // has been entered.
                return _formData.SelectSingleNode("field[@name='cboExecutionOnly']").IsInScope();
            }

            set
            {
                _formData.SelectSingleNode("field[@name='cboExecutionOnly']").SetNodeScope(value);
            }
        }
    }
}
