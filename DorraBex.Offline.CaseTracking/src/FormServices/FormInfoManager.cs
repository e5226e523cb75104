using System;
using System.Globalization;
using System.Xml;
using DorraBex.Offline.Storage;
using DorraBex.Shared.Utilities;
using DorraBex.Shared.Utilities.Enums;

namespace DorraBex.Offline.CaseTracking.FormServices
{
    /// <summary>
    /// Reads and writes FormInfo through the forms' entries in the current user's search index.
    /// </summary>
    public static class FormInfoManager
    {
        /// <summary>
        /// The form with the given id, or null when the index has no entry for it.
        /// </summary>
        public static FormInfo GetFormInfo(string formId)
        {
            using (XmlReadLock readLock = SearchIndex.Instance.Read())
            {
                return ReadFormInfo(readLock.Data, formId);
            }
        }

        /// <summary>
        /// Reads the entry document[formID=formId] of an index document.
        /// </summary>
        public static FormInfo ReadFormInfo(XmlDocument index, string formId)
        {
            XmlNode entry = index.SelectSingleNode(string.Format("/index/document[formID='{0}']", formId));
            if (entry == null)
            {
                return null;
            }

            FormInfo formInfo = new FormInfo(formId, XmlUtils.GetInnerText(entry, "type"));
            formInfo.ApplicationId = XmlUtils.GetInnerText(entry, "caseID");
            formInfo.MessageId = XmlUtils.GetInnerText(entry, "messageID");
            formInfo.ApplicantForename = XmlUtils.GetInnerText(entry, "applicant1Forename");
            formInfo.ApplicantSurname = XmlUtils.GetInnerText(entry, "applicant1Surname");

            int value;
            formInfo.TransactionStatus = int.TryParse(XmlUtils.GetInnerText(entry, "transactionStatus"), NumberStyles.Integer, CultureInfo.InvariantCulture, out value)
                ? (TransactionStatus)value
                : TransactionStatus.None;
            formInfo.Status = int.TryParse(XmlUtils.GetInnerText(entry, "status"), NumberStyles.Integer, CultureInfo.InvariantCulture, out value)
                ? (RecordStatus)value
                : RecordStatus.Failed;
            return formInfo;
        }

        /// <summary>
        /// Writes the form's transaction status, message id and status back to its index entry.
        /// </summary>
        /// <exception cref="InvalidOperationException">The form has no index entry.</exception>
        public static void SaveChanges(FormInfo formInfo)
        {
            using (XmlWriteLock writeLock = SearchIndex.Instance.CheckOut(true))
            {
                WriteFormInfo(writeLock.Data, formInfo);
            }
        }

        public static void WriteFormInfo(XmlDocument index, FormInfo formInfo)
        {
            XmlNode entry = index.SelectSingleNode(string.Format("/index/document[formID='{0}']", formInfo.FormId));
            if (entry == null)
            {
                throw new InvalidOperationException("No search index entry for form " + formInfo.StorageKey);
            }

            CaseManager.InsertOrUpdateXmlElement(entry, "transactionStatus", ((int)formInfo.TransactionStatus).ToString(CultureInfo.InvariantCulture));
            CaseManager.InsertOrUpdateXmlElement(entry, "messageID", formInfo.MessageId ?? string.Empty);
            if (formInfo.Status != RecordStatus.Failed)
            {
                CaseManager.InsertOrUpdateXmlElement(entry, "status", ((int)formInfo.Status).ToString(CultureInfo.InvariantCulture));
            }
        }
    }
}
