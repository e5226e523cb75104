using System;
using System.IO;
using System.Runtime.InteropServices;

namespace DorraBex.Components.Core.Transport
{

    /// <summary>
    /// Simple non-seekable Stream for supporting loading of large objects under
    /// heavy memory constraints.
    /// </summary>
    internal class ChunkedStream : Stream
    {

        /// <summary>
        /// Constructs a <c>ChunkedStream</c> using the given <paramref name="source"/> as
        /// the supplier of data chunks.
        /// </summary>
        /// <param name="source">logic to supply the chunked data</param>
        /// <exception cref="ArgumentNullException">if the given <paramref name="source"/> is <c>null</c>.</exception>
        /// <exception cref="ArgumentException">if the <paramref name="source"/>'s chunk size is less than a positive value</exception>
        public ChunkedStream(BaseChunkedDataSource source)
        {

            // A null source fails here rather than on the first Read.
            if (source == null)
            {
                throw new ArgumentNullException("source", "The supplied Data Source cannot be null");
            }

            // The chunk size fixes the length of the internal buffer, and the end-of-data test
            // relies on it. Zero would make every chunk look like the last one.
            if (source.ChunkSize <= 0)
            {
                throw new ArgumentException(
                    string.Format("The data source chunk size must be a positive value, not {0}", source.ChunkSize));
            }

            this.source = source;
            // Only one chunk-sized buffer is ever held. Memory use stays at ChunkSize however long
            // the data is.
            this.internalBuffer = new Byte[source.ChunkSize];

        }

        /// <summary>
        /// Reads a chunk of stream data into the consumer supplied byte array.
        /// The consumer should handle this data in some manner, and keeping call
        /// this method until all the data has been extracted.  This Stream ensures
        /// that not more data is returned than that exists and so there is no need
        /// to call this until it returns 0.
        /// </summary>
        /// <param name="buffer">user buffer to fill in with data from the stream</param>
        /// <param name="offset">offset from the start of the buffer to fill in from</param>
        /// <param name="count">maximum number of bytes to read in from the stream</param>
        /// <returns>The number of bytes added to the buffer, which may be less than that requested</returns>
        /// <exception cref="ArgumentNullException">if the supplied buffer is null</exception>
        /// <exception cref="ArgumentException">if the supplied buffer is too small for the requested number of bytes</exception>
        /// <exception cref="ArgumentException">if the supplied offset is beyond the end of the buffer</exception>
        /// <exception cref="ObjectDisposedException">if the <c>close()</c> method has already been called on this stream</exception>
        public override int Read([In, Out] byte[] buffer, int offset, int count)
        {

            // The checks run in this order, so a closed stream reports ObjectDisposedException
            // even when the arguments are also bad.
            if (this.closed)
            {
                throw new ObjectDisposedException("The Chunked Stream has been closed.");
            }

            if (buffer == null)
            {
                throw new ArgumentNullException("buffer", "The supplied buffer cannot be null");
            }

            if (buffer.Length < count)
            {
                throw new ArgumentException(
                    string.Format("The supplied buffer is too small ({0}) to hold the requested number of bytes ({1}).",
                                  buffer.Length, count));
            }

            if (buffer.Length < offset + count)
            {
                throw new ArgumentException(
                    string.Format("Filling the requested number of bytes ({0}) from the supplied offset ({1}) will result in an overflow.",
                    count, offset));
            }

            if (offset >= buffer.Length)
            {
                throw new ArgumentException(
                    string.Format("The supplied offset ({0}) is at or beyond the end of the buffer ({1}).",
                                  offset, buffer.Length));
            }

            if (offset < 0)
            {
                throw new ArgumentException(
                    string.Format("The supplied offset ({0}) is negative.", offset));
            }

            if (count <= 0)
            {
                throw new ArgumentException(
                    string.Format("The number of bytes requested ({0}) is zero or less.", count));
            }

            // Before the first chunk is loaded, chunkCount, bufferPosition and bufferDataLimit are
            // all 0. The first pass therefore copies nothing and the loop below fetches the first
            // chunk.
            var result = 0;

            if (this.chunkCount > 0)
            {

                // A chunk shorter than the buffer can only be the last one. In that case count is
                // trimmed to what is left, so the final read returns just the remaining bytes. For
                // example, with chunk size 1024, a last chunk of 300 bytes and position 250, a
                // request for 100 bytes becomes 50.
                if (this.bufferDataLimit < this.internalBuffer.Length)
                {
                    count = Math.Min(count, this.bufferDataLimit - this.bufferPosition);
                    if (count <= 0)
                    {
                        // The last short chunk is fully consumed, so this is end of stream.
                        return 0;
                    }
                }

                result = CopyBetweenBuffers(buffer, offset, count);

            }

            // The loop keeps pulling chunks until the request is met or a short chunk has marked
            // the end. A single Read can therefore span several chunks.
            while (result < count && !this.atEnd)
            {

                // A refill happens only when the bytes still wanted run past what the current
                // chunk holds. Refilling while data remains would discard unread bytes.
                if (this.bufferPosition - result + count > this.bufferDataLimit)
                {
                    this.RepopulateBuffer();
                }

                result += CopyBetweenBuffers(buffer, offset + result, count - result);

            }

            return result;

        }

        /// <summary>
        /// Read a single byte from the stream.
        /// </summary>
        /// <returns>the next byte in the stream</returns>
        /// <exception cref="ObjectDisposedException">if the <c>close()</c> method has already been called on this stream</exception>
        public override int ReadByte()
        {

            if (this.closed)
            {
                throw new ObjectDisposedException("The Chunked Stream has been closed.");
            }

            // A refill happens only once the current chunk is exhausted. Once atEnd is set, no
            // more chunks are requested from the source.
            if (this.bufferPosition >= this.bufferDataLimit)
            {
                if (this.atEnd)
                {
                    return -1;
                }

                RepopulateBuffer();

                // If the data length is an exact multiple of the chunk size, the final chunk
                // fetched is empty. That empty chunk still counts as the end.
                if (this.bufferPosition >= this.bufferDataLimit)
                {
                    return -1;
                }
            }

            var result = Convert.ToInt32(this.internalBuffer[this.bufferPosition]);
            this.bufferPosition++;

            return result;

        }

        /// <summary>
        /// Clears the internal buffer and fills with the next chunk of data from the
        /// source.  Assumes that the next chunk is available, so this should not be
        /// called until the internal buffer is exhausted.
        /// </summary>
        private void RepopulateBuffer()
        {

            // Zeroing the buffer means that bytes past a short chunk's length never hold stale
            // data from the previous chunk.
            for (var i = 0; i < this.internalBuffer.Length; i++)
            {
                this.internalBuffer[i] = 0;
            }

            var chunk = this.source.GetNextChunk();

            // The chunk must not be longer than the internal buffer, or CopyTo throws.
            chunk.CopyTo(this.internalBuffer, 0);
            this.bufferDataLimit = chunk.Length;
            this.bufferPosition = 0;
            this.chunkCount++;
            // A chunk shorter than ChunkSize, including an empty one, is the only signal of end of
            // data. The source must return full chunks until then.
            if (this.bufferDataLimit < this.internalBuffer.Length)
            {
                this.atEnd = true;
            }

        }

        /// <summary>
        /// Move data between the buffers copying count bytes or as many as the internal buffer contains
        /// </summary>
        /// <param name="buffer">the target of the copy operation</param>
        /// <param name="offset">where to start placing data extracted</param>
        /// <param name="count">the maximum number of bytes to copy</param>
        /// <returns>the number of bytes copied</returns>
        private int CopyBetweenBuffers(byte[] buffer, int offset, int count)
        {
            var result = 0;
            // The copy is bounded by both the caller's count and the valid data in the current
            // chunk. It returns 0 when the chunk is exhausted.
            while (result < count && this.bufferPosition < this.bufferDataLimit)
            {
                buffer[offset + result] = this.internalBuffer[this.bufferPosition];
                this.bufferPosition++;
                result++;
            }
            return result;
        }

        /// <summary>
        /// Determines whether the stream supports reading.
        /// </summary>
        public override bool CanRead
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Determines whether the stream supports seeking.
        /// This will always return <c>false</c>.
        /// </summary>
        public override bool CanSeek
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Determines whether the stream supports writing.
        /// This will always return <c>false</c>.
        /// </summary>
        public override bool CanWrite
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Determines whether the stream supports timeouts.
        /// This will always return <c>false</c>.
        /// </summary>
        public override bool CanTimeout
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// size of the chunks to extract from the source at a time
        /// </summary>
        public int ChunkSize
        {
            get
            {
                return this.internalBuffer.Length;
            }
        }

        /// <summary>
        /// Clears all buffers for this stream and causes any buffered data to be written to the underlying device.
        /// </summary>
        /// <exception cref="NotImplementedException">until implemented</exception>
        public override void Flush()
        {
            throw new NotImplementedException("The method or operation is not supported.");
        }

        /// <summary>
        /// Gets the length of the stream in bytes.
        /// </summary>
        public override long Length
        {
            get { return this.source.DataLength; }
        }

        /// <summary>
        /// Gets or sets the current position within the stream.
        /// </summary>
        /// <exception cref="NotSupportedException">when set, as this Stream cannot be seeked.</exception>
        public override long Position
        {
            get
            {
                // Every loaded chunk before the current one is assumed to be full. For example,
                // with chunk size 4096, chunkCount 3 and bufferPosition 100, the position is
                // 2*4096+100 = 8292. The cast to long keeps large positions from overflowing int.
                return (long)Math.Max(this.chunkCount - 1, 0) * this.internalBuffer.Length + bufferPosition;
            }
            set
            {
                throw new NotSupportedException("The method or operation is not supported.");
            }
        }

        /// <summary>
        /// When overridden in a derived class, sets the position within the current stream.
        /// </summary>
        /// <returns>
        /// The new position within the current stream.
        /// </returns>
        /// <exception cref="NotSupportedException">always, as this Stream cannot be seeked.</exception>
        public override long Seek(long offset, SeekOrigin origin)
        {
            throw new NotSupportedException("The method or operation is not supported.");
        }

        /// <summary>
        /// When overridden in a derived class, sets the length of the current stream.
        /// </summary>
        /// <exception cref="NotSupportedException">always, as this Stream cannot be written to.</exception>
        public override void SetLength(long value)
        {
            throw new NotSupportedException("The method or operation is not supported.");
        }

        /// <summary>
        /// When overridden in a derived class, writes a sequence of bytes to the current stream and advances the current position within this stream by the number of bytes written.
        /// </summary>
        /// <exception cref="NotSupportedException">always, as this Stream cannot be written to.</exception>
        public override void Write(byte[] buffer, int offset, int count)
        {
            throw new NotSupportedException("The method or operation is not supported.");
        }

        /// <summary>
        /// When overridden in a derived class, begins an asynchronous write operation.
        /// </summary>
        /// <exception cref="NotSupportedException">always, as this Stream cannot be written to.</exception>
        public override IAsyncResult BeginWrite(byte[] buffer, int offset, int count, AsyncCallback callback, object state)
        {
            throw new NotSupportedException("The method or operation is not supported.");
        }

        /// <summary>
        /// When overridden in a derived class, handles the end of an asynchronous write operation.
        /// </summary>
        /// <exception cref="NotSupportedException">always, as this Stream cannot be written to.</exception>
        public override void EndWrite(IAsyncResult asyncResult)
        {
            throw new NotSupportedException("The method or operation is not supported.");
        }

        /// <summary>
        /// Notifies this stream that the current stream usage is complete and should not
        /// accept any more requests to be loaded with more data, and marks this instance as no longer usable.
        /// </summary>
        public override void Close()
        {
            base.Close();
            // Only Read and ReadByte check this flag. Properties such as Length still go to the
            // source.
            this.closed = true;
        }

        /// <summary>
        /// Notifies this stream that the current stream usage is complete and should not
        /// accept any more requests to be loaded with more data.  Also releases the source of the
        /// input data for this stream and marks this instance as no longer usable.
        /// </summary>
        protected override void Dispose(bool disposing)
        {

            base.Dispose(disposing);

            // When disposing is false, the managed references are left for the finalizer.
            if (!disposing)
            {
                return;
            }

            // After disposal the source is released, and anything that reads source or
            // internalBuffer will fail with a null reference.
            this.source = null;
            this.internalBuffer = null;
            this.closed = true;

        }

        private byte[] internalBuffer;
        private int bufferPosition;
        private int bufferDataLimit;
        private int chunkCount;
        private bool atEnd;
        private bool closed;
        private BaseChunkedDataSource source;

    }

}
