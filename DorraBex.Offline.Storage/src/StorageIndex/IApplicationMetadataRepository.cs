/*
 * Declares a read contract for Case metadata: lists fetched whole, by FilterOptions or by
 * application number, a single Case by form id, and two events for subscribers to hook.
 */
using System;
using System.Collections.Generic;

namespace DorraBex.Offline.Storage.StorageIndex
{
    public interface IApplicationMetadataRepository
    {
        event EventHandler KfiOffersChanged;
        event EventHandler MetadataRefreshed;
        IList<Case> GetApplicationMetadata();
        IList<Case> GetApplicationMetadataWithoutRefresh();
        IList<Case> GetApplicationMetadata(FilterOptions filterOptions);
        IList<Case> GetApplicationMetadataByAppNum(int applicationNumber);
        Case GetApplicationMetadata(int formId);
    }
}
