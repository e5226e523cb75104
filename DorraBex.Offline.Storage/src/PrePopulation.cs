using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml;
using DorraBex.DataModel.Enums;
using DorraBex.DataModel.LegacyIntegration;
using DorraBex.Framework.Extensions;
using DorraBex.Framework.Model;
using DorraBex.Offline.Storage.FormIllustration;
using DorraBex.Offline.UserData;
using DorraBex.Registration.Core;

namespace DorraBex.Offline.Storage
{
    /// <summary>
    /// Generates a new form from a stored one (pre-population). A form of the same type is a copy
    /// of the source's data. A form of another type starts from its blank template and takes the
    /// data the two forms share: each template field with a field of the same name at the same
    /// place in the source gets the source's value, each list (an "X_list" element) gets one
    /// item per source item, and each field the data model maps for both forms' types gets the
    /// value of the source's field for the same property, wherever and under whatever name the
    /// source keeps it. (The DIP types share one form, so one is copied to another whole.)
    /// The new form is saved (and indexed, but for a full application) with the source recorded
    /// as the form it was made from.
    /// </summary>
    public static class PrePopulation
    {
        private const string DecisionDeclined = "1";

        /// <summary>
        /// Generates a form from the form stored under sourceFormKey (e.g. "DIP12"), whose type the
        /// key names. The callers name the new form's type and the type it is made from in either
        /// order (a KFI from a DIP as KFI, DIP; a FAF from a DIP as DIP, FAF), so the new form is of
        /// the named type that is not the key's own (the DIP types counting as one), or of the
        /// key's own type when both are. On success newFormId is the new form's id; otherwise it
        /// holds the reason.
        /// </summary>
        /// <exception cref="FsaPermissionPrePopException">The user may not create the target form.</exception>
        public static formLoadResult GenerateForm(IStorageManager storageManager, raldaroFormType formType, raldaroFormType otherFormType, string sourceFormKey, out string newFormId, User user)
        {
            raldaroFormType sourceFormType = GetSourceFormType(sourceFormKey);
            raldaroFormType targetFormType = formType == sourceFormType || (IsDip(formType) && IsDip(sourceFormType)) ? otherFormType : formType;
            XmlElement data;
            formLoadResult result = CreateFormData(storageManager, sourceFormType, targetFormType, sourceFormKey, user, out data, out newFormId);
            if (result == formLoadResult.Success)
            {
                newFormId = Save(storageManager, targetFormType, sourceFormKey, data);
            }
            return result;
        }

        /// <summary>
        /// A decision in principle (buy-to-let when btl) made from the stored form; the new form's
        /// id, or empty when it could not be made.
        /// </summary>
        public static string GenerateDip(IStorageManager storageManager, string sourceFormKey, User user, bool btl)
        {
            string newFormId;
            raldaroFormType target = btl ? raldaroFormType.BTLDIP : raldaroFormType.DIP;
            return GenerateForm(storageManager, GetSourceFormType(sourceFormKey), target, sourceFormKey, out newFormId, user) == formLoadResult.Success
                ? newFormId
                : string.Empty;
        }

        /// <summary>
        /// The full application for a decision in principle: a FAF from a DIP, a BTL FAF from a BTL
        /// DIP (without the properties that were declined). Its data is stored for the form to open
        /// as a generated form, without an index entry: the form drops the id and its first save
        /// makes the case, whose entry names the DIP as its dipSource (from formids/sourceformid).
        /// Empty when it could not be made.
        /// </summary>
        public static string GenerateFaf(IStorageManager storageManager, string sourceFormKey, User user)
        {
            raldaroFormType source = GetSourceFormType(sourceFormKey);
            raldaroFormType target = source == raldaroFormType.BTLDIP ? raldaroFormType.BTLFAF : raldaroFormType.FAF;

            XmlElement data;
            string message;
            if (CreateFormData(storageManager, source, target, sourceFormKey, user, out data, out message) != formLoadResult.Success)
            {
                return string.Empty;
            }

            string sourceId = GetFormId(sourceFormKey);
            if (source == raldaroFormType.BTLDIP)
            {
                RemoveDeclinedProperties(data, sourceId);
            }

            string newFormId = string.Empty;
            storageManager.AddForm(target.ToString(), ref newFormId, sourceFormKey, data, false);
            return newFormId;
        }

        /// <summary>
        /// An illustration made from a decision in principle. For a buy-to-let DIP the property
        /// with the given record number (1 for the first) supplies the property details and the
        /// illustration is a buy-to-let one. Empty when it could not be made.
        /// </summary>
        public static string GenerateKfi(IStorageManager storageManager, string sourceFormKey, User user, int propertyRecordNumber, raldaroFormType sourceFormType)
        {
            XmlElement data;
            string message;
            if (CreateFormData(storageManager, sourceFormType, raldaroFormType.KFI, sourceFormKey, user, out data, out message, propertyRecordNumber) != formLoadResult.Success)
            {
                return string.Empty;
            }

            XmlDocument source = storageManager.GetDataWithoutConfig(sourceFormKey) as XmlDocument;
            XmlNode property = source.DocumentElement.SelectSingleNode(string.Format("Property_list/Property[{0}]", propertyRecordNumber));
            if (property != null)
            {
                CopySharedFields(property, data);
            }

            IllustrationType illustrationType = sourceFormType == raldaroFormType.BTLDIP || sourceFormType == raldaroFormType.BTLFAF
                ? IllustrationType.BuyToLet
                : IllustrationType.Residential;
            XmlElement illustrationField = data.SelectSingleNode("field[@name='grpIllustrationType']") as XmlElement;
            if (illustrationField != null)
            {
                illustrationField.SetAttribute("value", ((int)illustrationType).ToString(CultureInfo.InvariantCulture));
            }

            return Save(storageManager, raldaroFormType.KFI, sourceFormKey, data);
        }

        /// <summary>
        /// The form type named by the leading capitals of a form key, e.g. BTLDIP for "BTLDIP12".
        /// </summary>
        public static raldaroFormType GetSourceFormType(string formKey)
        {
            return FormTypeUtils.GetRaldaroFormTypeFromString(formKey.Substring(0, formKey.Length - GetFormId(formKey).Length));
        }

        /// <summary>
        /// The id part of a form key: what follows its leading capitals, e.g. "12" of "BTLDIP12".
        /// </summary>
        public static string GetFormId(string formKey)
        {
            int length = 0;
            while (length < formKey.Length && formKey[length] >= 'A' && formKey[length] <= 'Z')
            {
                length++;
            }
            return formKey.Substring(length);
        }

        /// <summary>
        /// Builds the new form's data element without saving it.
        /// </summary>
        public static formLoadResult CreateFormData(IStorageManager storageManager, raldaroFormType sourceFormType, raldaroFormType targetFormType, string sourceFormKey, User user, out XmlElement data, out string message, int propertyRecordNumber = 1)
        {
            data = null;
            message = string.Empty;

            if (targetFormType == raldaroFormType.Unknown || sourceFormType == raldaroFormType.Unknown)
            {
                message = string.Format("A {0} cannot be made from a {1}.", targetFormType, sourceFormType);
                return formLoadResult.InvalidFormType;
            }

            IFormIllustration target = FormTypeUtils.GetFormIllustration(targetFormType);
            if (user != null && user.MaximumFsaPermissionLevel < target.MinimumFsaPermissionLevel)
            {
                throw new FsaPermissionPrePopException(string.Format("Your FSA permission level does not allow you to create a {0}.", target.CaseTrackingDisplayText));
            }

            XmlDocument source = storageManager.GetDataWithoutConfig(sourceFormKey) as XmlDocument;
            if (source == null || source.DocumentElement == null)
            {
                message = string.Format("The form {0} could not be found.", sourceFormKey);
                return formLoadResult.LoadFailure;
            }

            XmlDocument newForm = new XmlDocument();
            if (sourceFormType == targetFormType || (IsDip(sourceFormType) && IsDip(targetFormType)))
            {
                newForm.AppendChild(newForm.ImportNode(source.DocumentElement, true));
            }
            else
            {
                XmlNode blankData = GetBlankData(storageManager, targetFormType);
                if (blankData == null)
                {
                    message = string.Format("There is no {0} template.", targetFormType);
                    return formLoadResult.TransformationFailure;
                }
                newForm.AppendChild(newForm.ImportNode(blankData, true));
                CopySharedFields(source.DocumentElement, newForm.DocumentElement);

                // The data model maps only a form's first property to a form of one property (the
                // residential full application, the illustration): an illustration is made from the
                // property chosen, put first.
                XmlNode property = source.DocumentElement.SelectSingleNode(string.Format("Property_list/Property[{0}]", propertyRecordNumber));
                if (property != null)
                {
                    property.ParentNode.PrependChild(property);
                }
                CopyModelFields(source.DocumentElement, sourceFormType, newForm.DocumentElement, targetFormType);
            }

            XmlElement sourceFormId = newForm.DocumentElement.SelectSingleNode("formids/sourceformid") as XmlElement;
            if (sourceFormId != null)
            {
                sourceFormId.SetAttribute("value", sourceFormKey);
            }

            data = newForm.DocumentElement;
            return formLoadResult.Success;
        }

        /// <summary>
        /// Copies into target each field of source with the same name at the same place, and
        /// rebuilds each of target's lists with one item per item of source's list of that name
        /// (each a copy of target's first, blank item filled from the source item). Fields and
        /// lists the source lacks keep the template's values.
        /// </summary>
        public static void CopySharedFields(XmlNode source, XmlNode target)
        {
            foreach (XmlNode child in new List<XmlNode>(EnumerateElements(target)))
            {
                XmlElement targetChild = (XmlElement)child;
                if (targetChild.Name == "field")
                {
                    XmlElement sourceField = source.SelectSingleNode(string.Format("field[@name={0}]", XPathLiteral(targetChild.GetAttribute("name")))) as XmlElement;
                    if (sourceField != null)
                    {
                        if (sourceField.HasAttribute("value"))
                        {
                            targetChild.SetAttribute("value", sourceField.GetAttribute("value"));
                        }
                        targetChild.InnerText = sourceField.InnerText;
                    }
                }
                else if (targetChild.Name.EndsWith("_list", StringComparison.Ordinal))
                {
                    XmlNode sourceList = source.SelectSingleNode(targetChild.Name);
                    XmlElement blankItem = FirstElement(targetChild);
                    if (sourceList == null || blankItem == null)
                    {
                        continue;
                    }

                    foreach (XmlNode item in new List<XmlNode>(EnumerateElements(targetChild)))
                    {
                        targetChild.RemoveChild(item);
                    }
                    foreach (XmlNode sourceItem in sourceList.SelectNodes(blankItem.Name))
                    {
                        XmlElement newItem = (XmlElement)blankItem.CloneNode(true);
                        foreach (XmlAttribute attribute in sourceItem.Attributes)
                        {
                            newItem.SetAttribute(attribute.Name, attribute.Value);
                        }
                        CopySharedFields(sourceItem, newItem);
                        targetChild.AppendChild(newItem);
                    }
                }
                else if (targetChild.Name != "formids")
                {
                    XmlNode sourceChild = source.SelectSingleNode(targetChild.Name);
                    if (sourceChild != null)
                    {
                        CopySharedFields(sourceChild, targetChild);
                    }
                }
            }
        }

        /// <summary>
        /// Copies into target each value that the data model maps in both forms: every property of the
        /// form's model (NewLoanDataModel) with a legacy path for the source's form type and one for the
        /// target's (LegacyModelXPathGenerator, by the properties' LegacyXmlMappingProperty and
        /// LegacyXmlMappingIgnore and their models' places) takes the source's value, wherever and
        /// under whatever name each form keeps it (the DIP's loan and price in Property_list/Property
        /// are the full application's own fields, its loan the illustration's txtSecuredLoanAmount, its
        /// cmbRoute the full application's cboNetwork). A list the forms place or name differently gets
        /// one item (a copy of its first) per source item, as the model's binding adds them.
        /// </summary>
        private static void CopyModelFields(XmlNode source, raldaroFormType sourceFormType, XmlNode target, raldaroFormType targetFormType)
        {
            IFormIllustration from = FormTypeUtils.GetFormIllustration(sourceFormType);
            IFormIllustration to = FormTypeUtils.GetFormIllustration(targetFormType);
            // An illustration is of the type of the form it is made from.
            IllustrationType illustrationType = to.IllustrationType == IllustrationType.Unknown ? from.IllustrationType : to.IllustrationType;
            // Sized as the forms size theirs (AIPForm, BTLFAFForm): a buy-to-let form holds up to the system parameter's properties.
            DorraBex.DataModel.NewLoanDataModel model = new DorraBex.DataModel.NewLoanDataModel(
                illustrationType == IllustrationType.BuyToLet ? ReferenceDataManager.ObsoleteGetSystemParameterAsInt("BTL_MAX_PROPERTIES") : 1,
                DorraBex.DataModel.DataModelConfiguration.Instance.GetMaximumArrears(illustrationType));

            model.ForEachCollection((collection, property) =>
            {
                if (((ModelBase)collection).GetLegacyXmlPath(from.FormType, illustrationType) == null || ((ModelBase)collection).GetLegacyXmlPath(to.FormType, illustrationType) == null)
                {
                    return;
                }
                ModelBase first = collection.InnerList.Cast<ModelBase>().First();
                string sourceItems = GetItemsPath(first.GetLegacyXmlPath(from.FormType, illustrationType));
                string targetItems = GetItemsPath(first.GetLegacyXmlPath(to.FormType, illustrationType));
                XmlNode blankItem = sourceItems == null || targetItems == null ? null : target.SelectSingleNode(targetItems + "[1]");
                for (int count = blankItem == null ? 0 : target.SelectNodes(targetItems).Count; blankItem != null && count < source.SelectNodes(sourceItems).Count; count++)
                {
                    blankItem.ParentNode.AppendChild(blankItem.CloneNode(true));
                }
            });

            model.ForEachProperty((modelBase, property) =>
            {
                string sourcePath = property.PropertyType.IsModelBase() ? null : GetPropertyPath(modelBase, property.Name, from.FormType, illustrationType);
                string targetPath = string.IsNullOrEmpty(sourcePath) ? null : GetPropertyPath(modelBase, property.Name, to.FormType, illustrationType);
                XmlNode value = string.IsNullOrEmpty(targetPath) ? null : source.SelectSingleNode(sourcePath);
                // A path ends at the field's value attribute or its text (at the field itself it has no value).
                XmlElement field = value == null || value.Value == null ? null : target.SelectSingleNode(targetPath.Substring(0, targetPath.LastIndexOf('/'))) as XmlElement;
                if (field == null)
                {
                    return;
                }
                if (targetPath.EndsWith("/@value", StringComparison.Ordinal))
                {
                    field.SetAttribute("value", value.Value);
                }
                else
                {
                    (field.SelectSingleNode("text()") ?? field.AppendChild(field.OwnerDocument.CreateTextNode(string.Empty))).Value = value.Value;
                }
            });
        }

        /// <summary>
        /// A property's legacy path for a form type. The loan is one value that the illustration keeps as
        /// LoanElement.AmountKfi (whose setter sets Amount): Amount takes its path where it has none of its own.
        /// </summary>
        private static string GetPropertyPath(ModelBase model, string propertyName, FormType formType, IllustrationType illustrationType)
        {
            return model.GetLegacyXmlPath(propertyName, formType, illustrationType)
                ?? (model is DorraBex.DataModel.LoanElement && propertyName == nameof(DorraBex.DataModel.LoanElement.Amount)
                    ? model.GetLegacyXmlPath(nameof(DorraBex.DataModel.LoanElement.AmountKfi), formType, illustrationType)
                    : null);
        }

        /// <summary>
        /// The path of a list's items from the path of its first ("X_list/X[1]"), or null for a model
        /// that is no item of a list in the form.
        /// </summary>
        private static string GetItemsPath(string firstItemPath)
        {
            return firstItemPath != null && firstItemPath.EndsWith("[1]", StringComparison.Ordinal) ? firstItemPath.Substring(0, firstItemPath.Length - 3) : null;
        }

        private static bool IsDip(raldaroFormType formType)
        {
            return formType == raldaroFormType.AIP || formType == raldaroFormType.DIP || formType == raldaroFormType.BTLDIP;
        }

        private static XmlNode GetBlankData(IStorageManager storageManager, raldaroFormType formType)
        {
            XmlDocument template = storageManager.GetFormConfigData(formType.ToString());
            if (template == null || template.DocumentElement == null)
            {
                return null;
            }
            string dataPath = template.DocumentElement.GetAttribute("data_path");
            return template.DocumentElement.SelectSingleNode(string.IsNullOrEmpty(dataPath) ? "data" : dataPath);
        }

        /// <summary>
        /// A full application is stored without an index entry, as GenerateFaf stores it: its form
        /// opens it as a generated form, drops the id, and its first save makes the case.
        /// </summary>
        private static string Save(IStorageManager storageManager, raldaroFormType targetFormType, string sourceFormKey, XmlElement data)
        {
            string formName = targetFormType == raldaroFormType.AIP ? raldaroFormType.DIP.ToString() : targetFormType.ToString();
            string newFormId = string.Empty;
            storageManager.AddForm(formName, ref newFormId, sourceFormKey, data, targetFormType != raldaroFormType.FAF && targetFormType != raldaroFormType.BTLFAF);
            return newFormId;
        }

        /// <summary>
        /// Drops the properties whose decision in the BTL DIP's index entry is a decline.
        /// </summary>
        private static void RemoveDeclinedProperties(XmlElement data, string dipFormId)
        {
            List<string> declined = new List<string>();
            using (XmlReadLock readLock = SearchIndex.Instance.Read())
            {
                foreach (XmlNode id in readLock.Data.SelectNodes(string.Format("/index/document[type='BTLDIP' and formID='{0}']/properties/property[decision='{1}']/id", dipFormId, DecisionDeclined)))
                {
                    declined.Add(id.InnerText);
                }
            }

            foreach (string id in declined)
            {
                XmlNode property = data.SelectSingleNode(string.Format("Property_list/Property[@id={0}]", XPathLiteral(id)));
                if (property != null)
                {
                    property.ParentNode.RemoveChild(property);
                }
            }
        }

        private static IEnumerable<XmlNode> EnumerateElements(XmlNode parent)
        {
            foreach (XmlNode child in parent.ChildNodes)
            {
                if (child.NodeType == XmlNodeType.Element)
                {
                    yield return child;
                }
            }
        }

        private static XmlElement FirstElement(XmlNode parent)
        {
            foreach (XmlNode child in EnumerateElements(parent))
            {
                return (XmlElement)child;
            }
            return null;
        }

        private static string XPathLiteral(string value)
        {
            if (value.IndexOf('\'') < 0)
            {
                return "'" + value + "'";
            }
            return "\"" + value + "\"";
        }
    }
}
