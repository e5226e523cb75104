/*
 * Reads one applicant's personal fields from the applicant node, matching each field by its exact
 * name. Title reads the field's value attribute and maps it through RefDataModel.GetTitle. The
 * other strings come from the field element itself. With a null node every helper returns null,
 * and DateOfBirth passes that null to Utils.ConvertToDate.
 */
using System;
using System.Xml;
using DorraBex.Offline.Forms.Shared.Model;
using DorraBex.Shared.Utilities;

namespace DorraBex.Offline.Forms.Shared.FAF
{
    public class FafPersonalDetails : IPersonalDetails
    {
        private readonly XmlNode _applicantData;

        public FafPersonalDetails(XmlNode applicantData)
        {
            _applicantData = applicantData;
        }

        public string Title
        {
            get
            {
                string title = null;
                // The title field holds a code in its value attribute, so it goes through the
                // attribute-reading helper rather than the element text.
                string titleValue = GetPersonalValueFieldData("cmbTitleApp2");
                // An absent or empty code leaves the title null, and no lookup is made.
                if(!string.IsNullOrEmpty(titleValue))
                {
                    title = RefDataModel.GetTitle(titleValue);

                }
                return title;
            }
        }

        public string Surname
        {
            get{ return GetPersonalFieldData("tbSurnameApp2"); }
        }

        public string Forename1
        {
            get{ return GetPersonalFieldData("tbForenameApp2"); }
        }

        public string HomeTelephoneNumber
        {
            get { return GetPersonalFieldData("tbHomeTelNoApp2"); }
        }

        public string EmailAddress
        {
            get { return GetPersonalFieldData("tbEmailApp2"); }
        }

        public DateTime DateOfBirth
        {
            get { return Utils.ConvertToDate(GetPersonalFieldData("dfDOBApp2")); }
        }

        /// <summary>
        /// Selects the value attribute node of the named field.
        /// </summary>
        private string GetPersonalValueFieldData(string fieldName)
        {
            string value = null;
            if (_applicantData != null)
            {
                string xpathToProperty = string.Format("field[@name='{0}']/@value", fieldName);
                value = xmlData.ReadNodeValueAsStringOrNull(_applicantData, xpathToProperty);
            }
            return value;
        }

        /// <summary>
        /// Selects the field element itself, unlike the attribute path used by
        /// GetPersonalValueFieldData.
        /// </summary>
        private string GetPersonalFieldData(string fieldName)
        {
            string value = null;
            if (_applicantData != null)
            {
                string xpathToProperty = string.Format("field[@name='{0}']", fieldName);
                value = xmlData.ReadNodeValueAsStringOrNull(_applicantData, xpathToProperty);
            }
            return value;
        }
    }
}
