using System;
using System.Collections.Generic;
using System.Linq;

namespace DorraBex.Offline.Storage.StorageIndex
{
    /// <summary>
    /// The cases of one case reader, read again on each request except
    /// GetApplicationMetadataWithoutRefresh, which gives the last cases read.
    /// </summary>
    public class ApplicationMetadataRepository : IApplicationMetadataRepository
    {
        private readonly ICaseReader _caseReader;
        private IList<Case> _cases;

        public event EventHandler KfiOffersChanged;
        public event EventHandler MetadataRefreshed;

        /// <summary>
        /// When the reader is an ICaseStorage, its changes are passed on as KfiOffersChanged.
        /// </summary>
        public ApplicationMetadataRepository(ICaseReader caseReader)
        {
            if (caseReader == null) throw new ArgumentNullException("caseReader");

            _caseReader = caseReader;
            ICaseStorage caseStorage = caseReader as ICaseStorage;
            if (caseStorage != null)
            {
                caseStorage.CaseStorageChanged += delegate { Raise(KfiOffersChanged); };
            }
        }

        public IList<Case> GetApplicationMetadata()
        {
            _cases = _caseReader.GetCases();
            Raise(MetadataRefreshed);
            return _cases;
        }

        public IList<Case> GetApplicationMetadataWithoutRefresh()
        {
            return _cases ?? GetApplicationMetadata();
        }

        public IList<Case> GetApplicationMetadata(FilterOptions filterOptions)
        {
            IList<Case> cases = GetApplicationMetadata();
            return filterOptions == null ? cases : cases.Where(filterOptions.Matches).ToList();
        }

        /// <summary>
        /// The cases whose own id, or one of whose properties' ids, is the application number.
        /// </summary>
        public IList<Case> GetApplicationMetadataByAppNum(int applicationNumber)
        {
            return GetApplicationMetadata().Where(c => c.GetContainedCaseIds().Any(id => IsApplicationNumber(id, applicationNumber))).ToList();
        }

        /// <summary>
        /// Null when no case has that form id.
        /// </summary>
        public Case GetApplicationMetadata(int formId)
        {
            return GetApplicationMetadata().FirstOrDefault(c => c.FormID == formId);
        }

        private static bool IsApplicationNumber(string caseId, int applicationNumber)
        {
            int id;
            return int.TryParse(caseId, out id) && id == applicationNumber;
        }

        private void Raise(EventHandler handler)
        {
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }
    }
}
