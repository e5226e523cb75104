using System.Xml;
using DorraBex.Offline.Storage;
using DorraBex.Offline.Storage.FormIllustration;

namespace DorraBex.Offline.CaseTracking.PrePopulation
{
    /// <summary>
    /// After a DIP is generated from an illustration, the illustration is listed among the DIP's
    /// illustrations (KFIs), so it can be opened from the DIP.
    /// </summary>
    public class PostKfiToDipTasks : PostPrePopTasks
    {
        private readonly IFormIllustration _targetFormIllustration;

        public PostKfiToDipTasks(IFormIllustration targetFormIllustration)
        {
            _targetFormIllustration = targetFormIllustration;
        }

        public override void Execute()
        {
            using (XmlWriteLock writeLock = SearchIndex.Instance.CheckOut(true))
            {
                XmlNode entry = writeLock.Data.SelectSingleNode(string.Format("/index/document[type='{0}' and formID='{1}']", _targetFormIllustration.RaldaroFormType, TargetFormId));
                if (entry == null)
                {
                    return;
                }

                XmlNode kfis = entry.SelectSingleNode("KFIs") ?? entry.AppendChild(writeLock.Data.CreateElement("KFIs"));
                if (kfis.SelectSingleNode(string.Format("KFI[text()='{0}']", SourceFormId)) == null)
                {
                    kfis.AppendChild(writeLock.Data.CreateElement("KFI")).InnerText = SourceFormId;
                }
            }
        }
    }
}
