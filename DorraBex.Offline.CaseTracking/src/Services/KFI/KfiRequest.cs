using System.Xml;
using DorraBex.DataModel.Enums;

namespace DorraBex.Offline.CaseTracking.Services.KFI
{
    /// <summary>
    /// A request for a new illustration: the form payload and the kind of illustration asked for.
    /// </summary>
    public class KfiRequest
    {
        public KfiRequest(IllustrationType illustrationType)
        {
            IllustrationType = illustrationType;
        }

        public IllustrationType IllustrationType { get; private set; }

        public XmlDocument Xml { get; set; }
    }
}
