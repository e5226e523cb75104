/*
 * Presents one list of saved cases by joining the cases read through a search index with cases
 * built directly from .vmf files in the user-specific storage folder. Each .vmf file is loaded as
 * a ProductTransferDataModel and its metadata enums are mapped to illustration enums. A Case is
 * then filled with commands, display fields, status text and online offers. CaseStorageChanged is
 * raised when either the search index or the shared non-indexed metadata writer reports a change.
 * Lookups of a single case go through the search index only.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using DorraBex.DataModel;
using DorraBex.Offline.Storage;
using DorraBex.Offline.Storage.StorageIndex;
using DorraBex.Offline.Storage.StorageProviders;
using DorraBex.Offline.Registration;
using DorraBex.ViewModels.Commands;
using DorraBex.ViewModels.Services;
using DorraBex.ViewModels.Shared;
using DorraBex.Registration.Core;
using DorraBex.Shared.Utilities.Enums;
using DorraBex.DataModel.Enums;
using DorraBex.Utilities;
using DorraBex.Utilities.ServiceLocation;
using DorraBex.Utilities.StringUtils;
using Route = DorraBex.Registration.Core.Route;

namespace DorraBex.Offline.Application
{
    /// <summary>
    /// Provides access to the applications saved against a user account.  
    /// </summary>
    public class CombinedCaseStorage : ICaseStorage, ICaseReader
    {
        #region Members

        private readonly SearchIndexCaseReader _searchIndexReader;

        /// <summary>
        /// One writer instance is handed to every non-indexed Case, so a metadata change made
        /// through any of them raises MetadataChanged here and, in turn, CaseStorageChanged.
        /// </summary>
        private readonly NonIndexedApplicationMetadataWriter _nonIndexedApplicationMetadataWriter =
            new NonIndexedApplicationMetadataWriter();

        private readonly IRegistrationService _registration;

        #endregion

        #region Events

        public event EventHandler CaseStorageChanged;

        #endregion

        #region Constructors

        public CombinedCaseStorage(ISearchIndex searchIndex)
        {
            searchIndex.SearchIndexChange += SearchIndexChange;
            _nonIndexedApplicationMetadataWriter.MetadataChanged += NonIndexedMetadataChanged;
            _searchIndexReader = new SearchIndexCaseReader(searchIndex);

            // Resolved once at construction, so the registration service must already be
            // registered with the ServiceLocator. It supplies the user information used for route
            // lookup.
            _registration = ServiceLocator.Instance.Resolve<IRegistrationService>();
        }

        #endregion

        #region Methods

        public IList<Case> GetCases()
        {
            // Union drops items that are equal under Case's default equality comparer, and the
            // search index cases come first in the result.
            return _searchIndexReader.GetCases().Union(GetNonSearchIndexCases()).ToList();
        }

        public Case GetCase(string caseId, string formType)
        {
            // Cases that exist only as .vmf files are not reached here.
            return _searchIndexReader.GetCase(caseId, formType);
        }

        protected void OnCaseStorageChanged(EventArgs e)
        {
            var handler = CaseStorageChanged;

            // Copying the event to a local before invoking uses one snapshot of the subscriber
            // list for both the null check and the call.
            handler?.Invoke(this, e);
        }

        private void SearchIndexChange(object sender, EventArgs e)
        {
            OnCaseStorageChanged(EventArgs.Empty);
        }

        private void NonIndexedMetadataChanged(object sender, EventArgs e)
        {
            OnCaseStorageChanged(EventArgs.Empty);
        }

        private IEnumerable<Case> GetNonSearchIndexCases()
        {
            // GetFileSystemInfos reads only the top level of the folder, and OfType<FileInfo>
            // drops subfolders. The == comparison is case-sensitive, so a file ending in .VMF is
            // skipped.
            var searchIndexFiles =
                (from fsi in StorageLocator.GetUserSpecificFolder().GetFileSystemInfos().OfType<FileInfo>()
                 where fsi.Extension == ".vmf"
                 select fsi);

            var cases = new List<Case>();

            foreach (var searchIndexFile in searchIndexFiles)
            {
                // The trimmed file name is the id used to load the saved model, and it is also
                // passed to the delete, submit, print and edit commands.
                var id = searchIndexFile.Name.TrimEnd(searchIndexFile.Extension);

                var storageService = new LocalStorageService();
                var productTransfer = storageService.Load<ProductTransferDataModel>(id);

                // The cast throws InvalidCastException if the registered user is not an
                // AdministratorInfo. admin is used only to resolve the route below.
                var admin = (AdministratorInfo)_registration.GetUserInformation();


                // Saved Kfi forms are treated as KfiT7 from here on. That also sets
                // ViewKfiCommand below and changes the metadata object that is handed to the
                // commands.
                if (productTransfer.Metadata.FormType == DataModel.Enums.FormType.Kfi)
                {
                    productTransfer.Metadata.FormType = DataModel.Enums.FormType.KfiT7;
                }

                var formType = default(FormType);
                switch (productTransfer.Metadata.FormType)
                {
                    // Since the rewrite above, the Kfi label cannot match here; both values
                    // map to the Kfi illustration.
                    case DataModel.Enums.FormType.Kfi:
                    case DataModel.Enums.FormType.KfiT7:
                        formType = FormType.Kfi;
                        break;
                    case DataModel.Enums.FormType.Dip:
                        formType = FormType.Dip;
                        break;
                    case DataModel.Enums.FormType.SwVcsLoan:
                        formType = FormType.SwVcsLoan;
                        break;
                    // Faf, and any value not listed, keeps default(FormType) when the
                    // illustration is looked up.
                    case DataModel.Enums.FormType.Faf:
                        break;
                    case DataModel.Enums.FormType.ProductTransfer:
                        formType = FormType.ProductTransfer;
                        break;
                    default:
                        break;
                }

                // Any illustration type other than Residential or BuyToLet stays Unknown.
                var illustrationType = IllustrationType.Unknown;

                switch (productTransfer.Metadata.IllustrationType)
                {
                    case DataModel.Enums.IllustrationType.Residential:
                        illustrationType = IllustrationType.Residential;
                        break;
                    case DataModel.Enums.IllustrationType.BuyToLet:
                        illustrationType = IllustrationType.BuyToLet;
                        break;
                    default:
                        break;
                }

                // With no applicants both names are null, and the interpolated
                // Applicant1DisplayName becomes a single space. Only the first applicant feeds the
                // display name.
                var firstName = productTransfer.Applicants.Count > 0 ? productTransfer.Applicants[0].Forename : null;
                var lastName = productTransfer.Applicants.Count > 0 ? productTransfer.Applicants[0].Surname : null;

                // A missing Route leaves route null, which shows as "[None]" in Club. A null
                // returned from GetRoute is shown the same way.
                Route route = productTransfer.Metadata.Route.HasValue
                    ? admin.GetRoute(productTransfer.Metadata.Route.Value)
                    : null;

                // Only a ProductTransfer form gets an EditCommand, and only a KfiT7 form,
                // including one rewritten from Kfi above, gets a ViewKfiCommand. The case can
                // never be archived and its CaseTrackCommand can never execute. A missing
                // CreatedAt or ModifiedAt falls back to DateTime.MinValue, and both postcodes are
                // always empty. Complete is true for any SummaryStatus other than zero or null.
                var vmCase = new Case(_nonIndexedApplicationMetadataWriter)
                {
                    CanArchive = false,
                    EditCommand =
                        (productTransfer.Metadata.FormType == DataModel.Enums.FormType.ProductTransfer)
                            ? new OpenProductTransferCommand(id, productTransfer.Metadata.TransactionStatus)
                            : null,
                    DeleteCommand =
                        new DeleteFormDataCommand(id),
                    SubmitCommand =
                        new SubmitSavedFormCommand<ProductTransferDataModel>(id),
                    CaseTrackCommand = new DelegateCommand(o => { }, o => false),
                    ViewKfiCommand = productTransfer.Metadata.FormType == DataModel.Enums.FormType.KfiT7
                        ? new ViewKfiCommand(productTransfer.Metadata)
                        : null,
                    PrintCommand = new PrintFormCommand(id),
                    FormIllustration =
                        DorraBex.Offline.Storage.FormIllustration.FormIllustrationFactory.GetFormIllustration(
                            formType, illustrationType),
                    CaseID = !string.IsNullOrEmpty(productTransfer.Metadata.ApplicationNumber)
                        ? productTransfer.Metadata.ApplicationNumber
                        : null,
                    CreationDate = productTransfer.Metadata.CreatedAt ?? DateTime.MinValue,
                    RALDAROUserID = productTransfer.Metadata.Intermediary.HasValue
                        ? productTransfer.Metadata.Intermediary.Value.ToString()
                        : null,
                    Club = route == null ? "[None]" : route.Name,
                    Applicant1DisplayName = $"{firstName} {lastName}",
                    Applicant1Surname =
                        productTransfer.Applicants.Count > 0
                            ? (productTransfer.Applicants[0].Surname ?? string.Empty)
                            : string.Empty,
                    Applicant2Surname =
                        productTransfer.Applicants.Count > 1
                            ? (productTransfer.Applicants[1].Surname ?? string.Empty)
                            : string.Empty,
                    Applicant1Postcode = "",
                    Applicant2Postcode = "",
                    Status = GetNonSearchIndexStatusText(productTransfer.Metadata),
                    StatusDate = (productTransfer.Metadata.ModifiedAt ?? DateTime.MinValue).ToLocalTime(),
                    TransactionStatus =
                        Utilities.Enum<DorraBex.Shared.Utilities.Enums.TransactionStatus>.Description(
                            productTransfer.Metadata.TransactionStatus.GetValueOrDefault()),
                    SaveId = productTransfer.Metadata.SaveId,
                    Complete =
                        (productTransfer.Metadata.SummaryStatus ?? 0) !=
                        0
                };
                // Offers are appended to the Case's AssociatedOnlineOffers once the Case exists.
                PopulateNonSearchIndexCaseOffers(vmCase, productTransfer.Metadata);

                cases.Add(vmCase);
            }
            return cases;
        }
        #endregion

        /// <summary>
        /// Adds an offer only when the application number parses as an int and the offer is
        /// relevant, has a DocumentReference, has a non-empty KfiReference and has a TimeStamp. For
        /// example, "12345" yields offers keyed by 12345, while "A123" or a null number adds none
        /// at all.
        /// </summary>
        private static void PopulateNonSearchIndexCaseOffers(Case vmCase, FormMetadata metadata)
        {
            int appID;
            if (int.TryParse(metadata.ApplicationNumber, out appID))
            {
                foreach (DorraBex.DataModel.OnlineOffer dtmoffer in metadata.OnlineOffers)
                {
                    if (dtmoffer.HasRelevance)
                    {
                        if (dtmoffer.DocumentReference.HasValue &&
                            !string.IsNullOrEmpty(dtmoffer.KfiReference))
                        {
                            if (dtmoffer.TimeStamp.HasValue)
                            {
                                // "HH" is a 24-hour clock, so 14:05 and 02:05 stay distinct. The date
                                // separators also follow the current culture.
                                var offer = new DorraBex.Offline.Storage.OnlineOffer(appID,
                                    dtmoffer.DocumentReference.Value,
                                    dtmoffer.KfiReference, dtmoffer.TimeStamp.Value.ToString("dd/MM/yyyy HH:mm:ss"))
                                {
                                    OfferPdfFilePath = dtmoffer.OfferPdfFilePath
                                };
                                vmCase.AssociatedOnlineOffers.Add(offer);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Starts from the description of SummaryStatus, using the enum's default value when it is
        /// null. The text is replaced only for OfferAvailable with two or more downloadable offers:
        /// 3 offers gives "3 Offers available", and with 0 or 1 the plain description stays.
        /// </summary>
        private static string GetNonSearchIndexStatusText(FormMetadata metadata)
        {
            var status = Utilities.Enum<DataModel.Enums.SummaryStatus>.Description(metadata.SummaryStatus.GetValueOrDefault());
            if (metadata.SummaryStatus == DataModel.Enums.SummaryStatus.OfferAvailable)
            {
                var offersCount =
                    metadata.OnlineOffers.Count(offer => offer.IsAvailableForDownload());
                if (offersCount > 1)
                    status = offersCount.ToString("D", CultureInfo.InvariantCulture) + " Offers available";
            }
            return status;
        }
    }
}
