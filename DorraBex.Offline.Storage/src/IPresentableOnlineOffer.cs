using System;

namespace DorraBex.Offline.Storage
{
    /// <summary>
    /// The values of an online offer shown in the offer selection grid.
    /// </summary>
    public interface IPresentableOnlineOffer
    {
        string ApplicationNumerAsString { get; }

        string KfiReference { get; }

        DateTime TimeStamp { get; }
    }
}
