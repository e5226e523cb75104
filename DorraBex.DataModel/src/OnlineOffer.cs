using System;
using DorraBex.Framework.Model;

namespace DorraBex.DataModel
{
    /// <summary>
    /// One offer document of an application, kept in the form metadata.
    /// </summary>
    public class OnlineOffer : ModelCollectionItem
    {
        private long? _documentReference;
        private string _kfiReference;
        private string _offerPdfFilePath;
        private DateTime? _timeStamp;

        public OnlineOffer(ModelBase parent)
            : base(parent) { }

        public long? DocumentReference
        {
            get { return _documentReference; }
            set { SetField(ref _documentReference, value, () => DocumentReference); }
        }

        public string KfiReference
        {
            get { return _kfiReference; }
            set { SetField(ref _kfiReference, value, () => KfiReference); }
        }

        public string OfferPdfFilePath
        {
            get { return _offerPdfFilePath; }
            set { SetField(ref _offerPdfFilePath, value, () => OfferPdfFilePath); }
        }

        public DateTime? TimeStamp
        {
            get { return _timeStamp; }
            set { SetField(ref _timeStamp, value, () => TimeStamp); }
        }

        /// <summary>
        /// True once the lender has issued the offer: it has a document reference and an illustration reference.
        /// </summary>
        public bool IsAvailableForDownload()
        {
            return DocumentReference.HasValue && !string.IsNullOrEmpty(KfiReference);
        }
    }
}
