/*
 * Adds or updates one online offer in the metadata held by a case's stored product transfer data,
 * and then saves that data back to local storage. SaveOnlineOffer loads the data by the case's
 * SaveId and reaches its metadata through IExposeMetadata. It then matches the offer, recomputes
 * the summary status, saves, and raises MetadataChanged. The two private helpers throw on null
 * arguments.
 */
using System;
using System.Linq;
using DorraBex.DataModel;
using DorraBex.DataModel.Enums;
using DorraBex.Offline.Storage;
using DorraBex.Utilities.Logging;
using VMLS = DorraBex.ViewModels.Services;
using OnlineOffer = DorraBex.Offline.Storage.OnlineOffer;

namespace DorraBex.Offline.Application
{
    /// <summary>
    /// Writer class to write off the metadata without index support so without being
    /// maintained within an index
    /// </summary>
    public class NonIndexedApplicationMetadataWriter : IApplicationMetadataWriter
    {
        /// <summary>
        /// Implements the <see cref="IApplicationMetadataWriter"/>.
        /// </summary>
        public event EventHandler MetadataChanged;

        /// <summary>
        /// <see cref="IApplicationMetadataWriter.SaveOnlineOffer(DorraBex.Offline.Storage.Case, DorraBex.Offline.Storage.OnlineOffer)"/>
        /// </summary>
        public void SaveOnlineOffer(Case @case, OnlineOffer offerToAddOrUpdate)
        {
            // Errors while loading, updating or saving are logged and passed on to the caller.
            var storageService = new VMLS.LocalStorageService();
            try
            {
                // Throws InvalidOperationException if nothing is stored for the SaveId or if the
                // stored object does not expose metadata.
                IExposeMetadata formData = GetMetadataForForm(storageService, @case);
                var formMetadata = formData.Metadata;

                if (formMetadata == null)
                    throw new InvalidOperationException("IExposeMetadata.Metadata returns no metadata for form ID: " + @case.SaveId);

                // An offer counts as already stored only when both its DocumentReference and its
                // KfiReference match. A match on one reference alone adds a new entry.
                var existingOffer = formMetadata.OnlineOffers.FirstOrDefault(offer =>
                    (offer.DocumentReference == offerToAddOrUpdate.DocumentReference &&
                     offer.KfiReference == offerToAddOrUpdate.KfiReference));

                // On a match, only the PDF path and the timestamp are replaced. The two references
                // already agree.
                if (existingOffer != null)
                {
                    existingOffer.OfferPdfFilePath = offerToAddOrUpdate.OfferPdfFilePath;
                    existingOffer.TimeStamp = offerToAddOrUpdate.TimeStamp;
                }
                else
                    AddNewOfferToStorage(formMetadata, offerToAddOrUpdate);

                // The summary status is recomputed from all offers after every save, not just from
                // the one passed in.
                UpdateSummaryStatusForOffers(formMetadata);

                // The same object that was loaded is saved, so the in-place changes to its
                // metadata are what get persisted.
                storageService.Save(formData);
            }
            catch (Exception ex)
            {
                Logging.Log.Error(ex);
                throw;
            }

            // Raised only once the save has succeeded.
            OnMetadataChanged(EventArgs.Empty);
        }

        protected void OnMetadataChanged(EventArgs e)
        {
            EventHandler handler = MetadataChanged;
            if (handler != null)
                handler(this, e);
        }

        private void AddNewOfferToStorage(FormMetadata formMetadata, OnlineOffer offerToAdd)
        {
            if (formMetadata == null)
                throw new ArgumentNullException("formMetadata");

            if (offerToAdd == null)
                throw new ArgumentNullException("offerToAdd");

            // Add takes no arguments. The new entry is then read back as the last element, which
            // assumes Add appends at the end of the list.
            formMetadata.OnlineOffers.Add();
            var newEntry = formMetadata.OnlineOffers[formMetadata.OnlineOffers.Count - 1];
            newEntry.DocumentReference = offerToAdd.DocumentReference;
            newEntry.KfiReference = offerToAdd.KfiReference;
            newEntry.OfferPdfFilePath = offerToAdd.OfferPdfFilePath;
            newEntry.TimeStamp = offerToAdd.TimeStamp;
        }

        private void UpdateSummaryStatusForOffers(FormMetadata formMetadata)
        {
            if (formMetadata == null)
                throw new ArgumentNullException("formMetadata");

            // Any single downloadable offer marks the case OfferAvailable; with none, including an
            // empty list, it goes back to ReadyToCasetrack.
            var summaryStatus = formMetadata.OnlineOffers.Any(offer => offer.IsAvailableForDownload());
            formMetadata.SummaryStatus = summaryStatus ? SummaryStatus.OfferAvailable : SummaryStatus.ReadyToCasetrack;
        }

        private IExposeMetadata GetMetadataForForm(VMLS.LocalStorageService storageService, Case @case)
        {
            // The data is always loaded as a ProductTransferDataModel, whatever form the case
            // holds.
            ProductTransferDataModel data = storageService.Load<ProductTransferDataModel>(@case.SaveId);

            if (data == null)
                throw new InvalidOperationException("Cannot get form data for form ID: " + @case.SaveId);

            // The as cast yields null instead of throwing when the loaded type does not implement
            // IExposeMetadata, and the check below turns that into a descriptive exception.
            var metadataResolver = data as IExposeMetadata;

            if (metadataResolver == null)
                throw new InvalidOperationException("Form data does not support IExposeMetadata for form ID: " + @case.SaveId);

            return metadataResolver;
        }
    }
}
