using System;

namespace DorraBex.Offline.Storage
{
    /// <summary>
    /// Saves changes made to a case's metadata back to where the case is kept.
    /// </summary>
    public interface IApplicationMetadataWriter
    {
        event EventHandler MetadataChanged;

        /// <summary>
        /// Adds the offer to the case's stored metadata, or updates the stored offer with the same
        /// document and illustration references.
        /// </summary>
        void SaveOnlineOffer(Case @case, OnlineOffer offerToAddOrUpdate);
    }
}
