using System.Xml;
using DorraBex.Offline.Storage;
using DorraBex.Shared.Utilities;

namespace DorraBex.Offline.CaseTracking.PrePopulation
{
    /// <summary>
    /// After an illustration is generated from another, its reference number is set from the
    /// source's case: the whole case id when the source is not yet submitted (transaction status
    /// 0), the first 12 characters when submitted or complete (1 or 2), and none otherwise.
    /// </summary>
    public class PostKfiToKfiTasks : PostPrePopTasks
    {
        public override void Execute()
        {
            StorageManager storageManager = new StorageManager();
            string key = "KFI" + TargetFormId;
            XmlDocument data = storageManager.GetDataWithoutConfig(key) as XmlDocument;
            XmlNode referenceNumber = data == null ? null : data.SelectSingleNode("/data/field[@name='referenceNumber']");
            if (referenceNumber == null)
            {
                return;
            }

            string transactionStatus;
            string caseId;
            using (XmlReadLock readLock = SearchIndex.Instance.Read())
            {
                XmlNode source = readLock.Data.SelectSingleNode(string.Format("/index/document[formID='{0}']", SourceFormId));
                if (source == null)
                {
                    return;
                }
                transactionStatus = XmlUtils.GetInnerText(source, "transactionStatus");
                caseId = XmlUtils.GetInnerText(source, "caseID");
            }

            referenceNumber.InnerText = GetReferenceNumber(transactionStatus, caseId);
            storageManager.Add(key, data);
        }

        public static string GetReferenceNumber(string transactionStatus, string caseId)
        {
            switch (transactionStatus)
            {
                case "0":
                    return caseId;
                case "1":
                case "2":
                    return caseId.Length > 12 ? caseId.Substring(0, 12) : caseId;
                default:
                    return string.Empty;
            }
        }
    }
}
