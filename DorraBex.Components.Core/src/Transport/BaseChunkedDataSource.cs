/*
 * Hands out a source's data one numbered chunk at a time. Callers must call Init with the source
 * URI and sizes before GetNextChunk, which advances a shared counter and asks the subclass's
 * GetChunk for that chunk.
 */
using System;

namespace DorraBex.Components.Core.Transport
{
    abstract class BaseChunkedDataSource
    {
        #region Private Attributes
        private bool initialised = false;
        private Uri sourceUri;
        private int chunkSize;
        private int dataLength;
        /// <summary>
        /// Starts at 0 and is pre-incremented in GetNextChunk, so the first chunk requested is
        /// number 1, then 2, and so on.
        /// </summary>
        private int chunkNumber;
        #endregion

        #region Abstracts
        protected abstract byte[] GetChunk(int chunkNumber);
        #endregion

        #region Public Methods
        public void Init(Uri sourceUri, int chunkSize, int dataLength)
        {
            if (sourceUri == null)
            {
                throw new ArgumentNullException("sourceUri",
                    "The supplied source URI must not be null.");
            }
            this.sourceUri = sourceUri;
            this.chunkSize = chunkSize;
            this.dataLength = dataLength;
            initialised = true;
        }

        public byte[] GetNextChunk()
        {
            // Guards against use before Init, when SourceURI would still be null.
            if (!initialised)
            {
                throw new NotInitialisedException(
                    "GetNextChunk was called without a prior call to Init");
            }
            return GetChunk(++chunkNumber);
        }
        #endregion

        #region Accessors
        protected Uri SourceURI { get { return sourceUri; } }
        public int ChunkSize { get { return chunkSize; } }
        public int DataLength { get { return dataLength; } }
        #endregion
    }
}
