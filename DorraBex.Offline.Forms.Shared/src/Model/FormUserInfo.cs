/*
 * Exposes the confirm-save user's id, email and telephone, plus ids and emails for three
 * subordinate slots, as string properties over text-box fields of a form data node. Every property
 * follows one pattern: find the field element by name, then read or write its value attribute.
 * Getters return null both when the field is absent and when ModelUtils.IsNull judges the stored
 * value empty, so callers see null for no data. Setters write straight into the shared XML node
 * and do nothing when the field is missing.
 */
using System.Xml;

namespace DorraBex.Offline.Forms.Shared.Model
{
    public class FormUserInfo : IFormUserInfo
    {
        private readonly XmlNode _formData;

        public FormUserInfo(XmlNode formData)
        {
            _formData = formData;
        }

        public string UserId
        {
            get
            {
                // The as cast turns a missing field, or a match that is not an element, into null
                // so the check below falls through to returning null.
                var element = _formData.SelectSingleNode("field[@name='tbConfirmSaveUserId']") as XmlElement;
                // GetAttribute returns an empty string, not null, when the value attribute is
                // absent, and ModelUtils.IsNull then decides whether that text counts as no value.
                if (element != null && !ModelUtils.IsNull(element.GetAttribute("value")))
                {
                    return element.GetAttribute("value");
                }
                return null;
            }

            set
            {
                // A missing field is not created, so a set on a form without this field is lost
                // and the getter still returns null.
                var element = _formData.SelectSingleNode("field[@name='tbConfirmSaveUserId']") as XmlElement;
                if (element != null)
                {
                    element.SetAttribute("value", value);
                }
            }
        }

        public string UserEmail
        {
            get
            {
                var element = _formData.SelectSingleNode("field[@name='tbConfirmSaveEmail']") as XmlElement;
                if (element != null && !ModelUtils.IsNull(element.GetAttribute("value")))
                {
                    return element.GetAttribute("value");
                }
                return null;
            }

            set
            {
                var element = _formData.SelectSingleNode("field[@name='tbConfirmSaveEmail']") as XmlElement;
                if (element != null)
                {
                    element.SetAttribute("value", value);
                }
            }
        }

        /// <summary>
        /// Suffixes 1, 2 and 3 mark the subordinate slots; each id and email pair mirrors UserId
        /// and UserEmail apart from the field name.
        /// </summary>
        public string Subordinate1UserId
        {
            get
            {
                var element = _formData.SelectSingleNode("field[@name='tbConfirmSaveUserId1']") as XmlElement;
                if (element != null && !ModelUtils.IsNull(element.GetAttribute("value")))
                {
                    return element.GetAttribute("value");
                }
                return null;
            }

            set
            {
                var element = _formData.SelectSingleNode("field[@name='tbConfirmSaveUserId1']") as XmlElement;
                if (element != null)
                {
                    element.SetAttribute("value", value);
                }
            }
        }

        public string Subordinate1Email
        {
            get
            {
                // The lookup is repeated on every call, so a value written through another
                // FormUserInfo over the same node shows up here at once.
                var element = _formData.SelectSingleNode("field[@name='tbConfirmSaveEmail1']") as XmlElement;
                if (element != null && !ModelUtils.IsNull(element.GetAttribute("value")))
                {
                    return element.GetAttribute("value");
                }
                return null;
            }

            set
            {
                var element = _formData.SelectSingleNode("field[@name='tbConfirmSaveEmail1']") as XmlElement;
                if (element != null)
                {
                    element.SetAttribute("value", value);
                }
            }
        }


        /// <summary>
        /// Slots are independent: slot 2 can hold an id while slot 1 stays empty.
        /// </summary>
        public string Subordinate2UserId
        {
            get
            {
                var element = _formData.SelectSingleNode("field[@name='tbConfirmSaveUserId2']") as XmlElement;
                if (element != null && !ModelUtils.IsNull(element.GetAttribute("value")))
                {
                    return element.GetAttribute("value");
                }
                return null;
            }

            set
            {
                var element = _formData.SelectSingleNode("field[@name='tbConfirmSaveUserId2']") as XmlElement;
                if (element != null)
                {
                    element.SetAttribute("value", value);
                }
            }
        }

        public string Subordinate2Email
        {
            get
            {
                var element = _formData.SelectSingleNode("field[@name='tbConfirmSaveEmail2']") as XmlElement;
                if (element != null && !ModelUtils.IsNull(element.GetAttribute("value")))
                {
                    return element.GetAttribute("value");
                }
                return null;
            }

            set
            {
                // Setting Subordinate2Email to 'x' writes value='x' on tbConfirmSaveEmail2 in
                // place and leaves every other field untouched.
                var element = _formData.SelectSingleNode("field[@name='tbConfirmSaveEmail2']") as XmlElement;
                if (element != null)
                {
                    element.SetAttribute("value", value);
                }
            }
        }

        /// <summary>
        /// Third and last subordinate slot; the class has no fourth.
        /// </summary>
        public string Subordinate3UserId
        {
            get
            {
                var element = _formData.SelectSingleNode("field[@name='tbConfirmSaveUserId3']") as XmlElement;
                if (element != null && !ModelUtils.IsNull(element.GetAttribute("value")))
                {
                    return element.GetAttribute("value");
                }
                return null;
            }

            set
            {
                var element = _formData.SelectSingleNode("field[@name='tbConfirmSaveUserId3']") as XmlElement;
                if (element != null)
                {
                    element.SetAttribute("value", value);
                }
            }
        }

        public string Subordinate3Email
        {
            get
            {
                var element = _formData.SelectSingleNode("field[@name='tbConfirmSaveEmail3']") as XmlElement;
                if (element != null && !ModelUtils.IsNull(element.GetAttribute("value")))
                {
                    return element.GetAttribute("value");
                }
                return null;
            }

            set
            {
                var element = _formData.SelectSingleNode("field[@name='tbConfirmSaveEmail3']") as XmlElement;
                if (element != null)
                {
                    element.SetAttribute("value", value);
                }
            }
        }

        /// <summary>
        /// The telephone is kept as raw text, with no format or digit check on read or write.
        /// </summary>
        public string UserTelephone
        {
            get
            {
                var element = _formData.SelectSingleNode("field[@name='tbConfirmSaveTel']") as XmlElement;
                if (element != null && !ModelUtils.IsNull(element.GetAttribute("value")))
                {
                    return element.GetAttribute("value");
                }
                return null;
            }

            set
            {
                var element = _formData.SelectSingleNode("field[@name='tbConfirmSaveTel']") as XmlElement;
                if (element != null)
                {
                    element.SetAttribute("value", value);
                }
            }
        }
    }
}
