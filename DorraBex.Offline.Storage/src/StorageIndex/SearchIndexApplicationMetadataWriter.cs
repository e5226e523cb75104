using System;

namespace DorraBex.Offline.Storage.StorageIndex
{
    /// <summary>
    /// Saves the metadata of cases kept in the search index into the current user's index.
    /// </summary>
    public class SearchIndexApplicationMetadataWriter : IApplicationMetadataWriter
    {
        public event EventHandler MetadataChanged;

        public void SaveOnlineOffer(Case @case, OnlineOffer offerToAddOrUpdate)
        {
            SearchIndex.Instance.SaveOnlineOffer(offerToAddOrUpdate);

            EventHandler handler = MetadataChanged;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }
    }
}
