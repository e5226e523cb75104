using System.Xml;
using DorraBex.Offline.Storage;
using DorraBex.Offline.Storage.FormIllustration;

namespace DorraBex.Offline.CaseTracking.PrePopulation
{
    /// <summary>
    /// After a Full Application is generated from a DIP, its index entry names the DIP as its
    /// dipSource, which links the two for decision checks and case tracking.
    /// </summary>
    public class PostDipToFafTasks : PostPrePopTasks
    {
        private readonly IFormIllustration _sourceFormIllustration;
        private readonly IFormIllustration _targetFormIllustration;

        public PostDipToFafTasks(IFormIllustration sourceFormIllustration, IFormIllustration targetFormIllustration)
        {
            _sourceFormIllustration = sourceFormIllustration;
            _targetFormIllustration = targetFormIllustration;
        }

        public override void Execute()
        {
            using (XmlWriteLock writeLock = SearchIndex.Instance.CheckOut(true))
            {
                XmlNode entry = writeLock.Data.SelectSingleNode(string.Format("/index/document[type='{0}' and formID='{1}']", _targetFormIllustration.RaldaroFormType, TargetFormId));
                if (entry != null)
                {
                    CaseManager.InsertOrUpdateXmlElement(entry, "dipSource", SourceFormId);
                }
            }
        }
    }
}
