/*
 * Fetches one chunk by adding its number to the source URI as a cnum parameter and downloading it
 * with a new ComponentUpdateService.
 */
using System;
using DorraBex.Components.Core.Service;
namespace DorraBex.Components.Core.Transport
{
    class ChunkedComponentDataSource : BaseChunkedDataSource
    {
        #region BaseChunkedDataSource Implementation

        protected override byte[] GetChunk(int chunkNumber)
        {
            ComponentUpdateService service = new ComponentUpdateService();

            // For example, chunk 3 of a source ending "?id=7" becomes "...?id=7&cnum=3".
            string chunkURL = string.Format("{0}&cnum={1}", SourceURI,
                chunkNumber);

            Uri chunkUrl = new Uri(chunkURL);

            return service.InternalGetComponent(chunkUrl);
        }
        #endregion
    }
}
