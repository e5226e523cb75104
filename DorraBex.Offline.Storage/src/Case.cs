using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Input;
using DorraBex.Offline.Storage.FormIllustration;

namespace DorraBex.Offline.Storage
{
    /// <summary>
    /// One saved form as listed in case management: its search index metadata, its properties and
    /// offers, and the commands the grid offers on it.
    /// </summary>
    public class Case : CaseInfo
    {
        private readonly IApplicationMetadataWriter _metadataWriter;
        private readonly List<Property> _propertyList = new List<Property>();
        private readonly List<OnlineOffer> _associatedOnlineOffers = new List<OnlineOffer>();
        private readonly ArrayList _kfis = new ArrayList();
        private readonly List<Case> _associatedCases = new List<Case>();

        /// <summary>
        /// The writer saves offers added through AddOrUpdateOnlineOffer; it may be null for a case
        /// that is only used to carry values.
        /// </summary>
        public Case(IApplicationMetadataWriter metadataWriter)
        {
            _metadataWriter = metadataWriter;
            CanArchive = true;
        }

        public string Applicant1DisplayName { get; set; }

        public string Applicant1Postcode { get; set; }

        public string Applicant2Postcode { get; set; }

        public string CancelledInstruction { get; set; }

        public string Club { get; set; }

        public string ErrorText { get; set; }

        public string MinimumVersion { get; set; }

        public string RALDAROUserID { get; set; }

        /// <summary>
        /// The RALDARO form type text, e.g. "KFI" or "BTLDIP".
        /// </summary>
        public string Type { get; set; }

        public IFormIllustration FormIllustration { get; set; }

        public DateTime CreationDate { get; set; }

        public DateTime StatusDate { get; set; }

        public DateTime SubmittedDate { get; set; }

        public DateTime TimeOfLastCaseTrack { get; set; }

        public int FormID { get; set; }

        /// <summary>
        /// Id of the form's save in the local storage service, for cases not kept in the search index.
        /// </summary>
        public string SaveId { get; set; }

        public int StatusId { get; set; }

        public string Status { get; set; }

        public bool CaseTrackedByRoute { get; set; }

        public bool FormIsValid { get; set; }

        public bool CanArchive { get; set; }

        public string KFIPDFpath { get; set; }

        public int NumberOfApplicants { get; set; }

        public bool IsBuyToLetKFI { get; set; }

        public int DIPSource { get; set; }

        public string MaterialChange { get; set; }

        public ICommand EditCommand { get; set; }

        public ICommand DeleteCommand { get; set; }

        public ICommand SubmitCommand { get; set; }

        public ICommand CaseTrackCommand { get; set; }

        public ICommand ViewKfiCommand { get; set; }

        public ICommand PrintCommand { get; set; }

        /// <summary>
        /// The key the form is stored under: its type followed by its form id, e.g. "KFI12".
        /// </summary>
        public string StorageKey
        {
            get { return Type + FormID; }
        }

        public string DisplayType
        {
            get { return FormIllustration != null ? FormIllustration.CaseTrackingDisplayText : Type; }
        }

        public raldaroFormType FormType
        {
            get { return FormTypeUtils.GetRaldaroFormTypeFromString(Type); }
        }

        public IList<Property> PropertyList
        {
            get { return _propertyList; }
        }

        public IList<OnlineOffer> AssociatedOnlineOffers
        {
            get { return _associatedOnlineOffers; }
        }

        /// <summary>
        /// True when an offer on the case has not been downloaded yet.
        /// </summary>
        public bool ContainsOffersAvailableForDownload
        {
            get { return _associatedOnlineOffers.Exists(offer => !offer.Downloaded); }
        }

        /// <summary>
        /// Cases that are archived or restored together with this one.
        /// </summary>
        public List<Case> AssociatedCases
        {
            get { return _associatedCases; }
        }

        /// <summary>
        /// The case's own id followed by the ids of its properties, leaving out empty ones.
        /// </summary>
        public IEnumerable<string> GetContainedCaseIds()
        {
            if (!string.IsNullOrEmpty(CaseID))
                yield return CaseID;
            foreach (Property property in _propertyList)
            {
                if (!string.IsNullOrEmpty(property.CaseID))
                    yield return property.CaseID;
            }
        }

        public void AddProperty(Property property)
        {
            _propertyList.Add(property);
        }

        /// <summary>
        /// Records the form id of an illustration made from this case.
        /// </summary>
        public void addKFI(int kfiFormId)
        {
            _kfis.Add(kfiFormId);
        }

        public ArrayList GetKFIs()
        {
            return _kfis;
        }

        /// <summary>
        /// Replaces the listed offer with the same document and illustration references, or adds it,
        /// then saves it through the case's metadata writer.
        /// </summary>
        public void AddOrUpdateOnlineOffer(OnlineOffer offer)
        {
            if (offer == null) throw new ArgumentNullException("offer");

            int index = _associatedOnlineOffers.FindIndex(o => o.DocumentReference == offer.DocumentReference && o.KfiReference == offer.KfiReference);
            if (index >= 0)
                _associatedOnlineOffers[index] = offer;
            else
                _associatedOnlineOffers.Add(offer);

            if (_metadataWriter != null)
            {
                _metadataWriter.SaveOnlineOffer(this, offer);
            }
        }
    }
}
