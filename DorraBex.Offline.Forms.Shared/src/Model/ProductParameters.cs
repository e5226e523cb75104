/*
 * Exposes two yes/no product options, cashback and free legal service, from fields on the form
 * data.
 */
using System.Xml;
using DorraBex.Utilities.StringUtils;

namespace DorraBex.Offline.Forms.Shared.Model
{
    public class ProductParameters : IProductParameters
    {
        private readonly XmlNode _formData;

        public ProductParameters(XmlNode formData)
        {
            _formData = formData;
        }

        public bool? RequiresCashback
        {
            get
            {
                // Three outcomes: null when the field is absent, false when it is out of scope,
                // and otherwise the parsed value attribute.
                var node = _formData.SelectSingleNode("field[@name='ynCashbackIncentive']");
                if(node == null)
                {
                    return null;
                }


                if (node.ObsoleteIsInScope())
                {
                    return StringAs.Bool(node.Attributes["value"].Value);
                }

                return false;

            }
            set
            {
                var node = _formData.SelectSingleNode("field[@name='ynCashbackIncentive']");
                // When the field or its value attribute is absent, the write is skipped silently,
                // so a later read still returns null.
                if (node != null && node.Attributes["value"] != null)
                {
                    node.Attributes["value"].Value = StringFrom.Bool(value);
                }
            }
        }

        public bool? RequiresFreeLegals
        {
            get
            {
                // Same three-way read as RequiresCashback, for the free legal service field.
                var node = _formData.SelectSingleNode("field[@name='ynFreeLegalService']");
                if (node == null)
                {
                    return null;
                }


                if (node.ObsoleteIsInScope())
                {
                    return StringAs.Bool(node.Attributes["value"].Value);
                }

                return false;

            }
            set
            {
                var node = _formData.SelectSingleNode("field[@name='ynFreeLegalService']");
                if (node != null && node.Attributes["value"] != null)
                {
                    node.Attributes["value"].Value = StringFrom.Bool(value);
                }
            }
        }
    }

}
