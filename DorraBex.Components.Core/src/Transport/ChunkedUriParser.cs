using System;
using System.Collections.Generic;
using System.Text;

namespace DorraBex.Components.Core.Transport
{

    /// <summary>
    /// Utility class to assist in translating the query stream of a Chunked series of calls
    /// that have been encoded as a URI.
    /// </summary>
    internal class ChunkedUriParser
    {

        /// <summary>
        /// Constructs a <c>ChunkedUriParser</c> which will decode the supplied
        /// <paramref name="uri"/> and determine if it is valid as becoming the definition
        /// for Chunked requests / responses.
        /// </summary>
        /// <param name="uri">the definition to parse</param>
        internal ChunkedUriParser(Uri uri)
        {

            // Null and a wrong scheme throw straight away. Every other problem is captured in
            // Error instead of being thrown.
            if (uri == null)
            {
                throw new ArgumentNullException("uri", "The uri argument cannot be null, null cannot be parsed");
            }

            if (!Chunked.Equals(uri.Scheme))
            {
                throw new ArgumentException(string.Format("The given uri {0} is not for the chunked scheme", uri));
            }

            this.uri = uri;

            // Validation failures, including malformed query pairs, are kept here. Callers must
            // check IsValid before reading any value.
            try
            {
                Validate();
                this.isValid = true;
            }
            catch (Exception issue)
            {
                this.validationIssue = issue;
            }

        }

        /// <summary>
        /// The size to chunk data on under the query portion.
        /// </summary>
        /// <exception cref="InvalidOperationException">if a Chunk Size was not encountered or the URI is invalid</exception>
        internal int ChunkSize
        {
            get
            {
                if (!IsValid)
                {
                    throw new InvalidOperationException(
                        "The parsed URI is invalid, cannot retrieve Chunk Size, check IsValid first");
                }
                // Validate has already proved this value is an integer. For example, with c=4096
                // this returns 4096.
                return Convert.ToInt32(this.parms[IDChunkSize]);
            }
        }

        /// <summary>
        /// The Data Type to retrieve the data for under the query portion.
        /// </summary>
        /// <exception cref="InvalidOperationException">if a Data Type was not encountered or the URI is invalid</exception>
        internal string DataType
        {
            get
            {
                if (!IsValid)
                {
                    throw new InvalidOperationException(
                        "The parsed URI is invalid, cannot retrieve Data Type, check IsValid first");
                }
                return this.parms[IDDataType];
            }
        }

        /// <summary>
        /// The special ID to retrieve the data under the query portion.
        /// </summary>
        /// <exception cref="InvalidOperationException">if a Data ID was not encountered or the URI is invalid</exception>
        internal string DataID
        {
            get
            {
                if (!IsValid)
                {
                    throw new InvalidOperationException(
                        "The parsed URI is invalid, cannot retrieve Data ID, check IsValid first");
                }
                return this.parms[IDDataID];
            }
        }

        /// <summary>
        /// The expected size of the data accessed by the URI.
        /// </summary>
        /// <exception cref="InvalidOperationException">if a Data size was not encountered or the URI is invalid</exception>
        internal int DataSize
        {
            get
            {
                if (!IsValid)
                {
                    throw new InvalidOperationException(
                        "The parsed URI is invalid, cannot retrieve Data Size, check IsValid first");
                }
                return Convert.ToInt32(this.parms[IDDataSize]);
            }
        }

        /// <summary>
        /// <c>true</c> if all required data has been found for the resource decoded from a Chunk URI,
        /// <c>false</c> otherwise.
        /// </summary>
        internal bool IsValid
        {
            get
            {
                return this.isValid;
            }
        }

        /// <summary>
        /// Access to the definition issue found in the supplied URI, if it was considered invalid.
        /// </summary>
        internal Exception Error
        {
            get
            {
                return this.validationIssue;
            }
        }

        private Dictionary<string, string> ProcessQueryParms()
        {
            if (this.parms == null)
            {
                // The expected query has the form ?dt=name&did=7&c=4096&ds=100000. Keys are
                // case-sensitive.
                var parmString = this.uri.Query;

                // remove the leading '?' if there is one
                if (parmString.StartsWith("?"))
                {
                    parmString = parmString.Substring(1);
                }

                // An empty query leaves parms null, and Validate then rejects the URI.
                if (parmString == null || parmString.Equals(string.Empty))
                {
                    return this.parms;
                }
                string[] keyValues = parmString.Split('&');
                if (keyValues.Length == 0)
                {
                    return this.parms;
                }
                // parms is only created when there is query text, so repeat calls return the
                // cached dictionary.
                this.parms = new Dictionary<string, string>();
                foreach (var keyValue in keyValues)
                {
                    // A pair without '=' throws on keyParts[1], and a repeated key throws in Add.
                    // Both end up in Error through the constructor. Text after a second '=' is
                    // dropped.
                    var keyParts = keyValue.Split('=');
                    this.parms.Add(keyParts[0], keyParts[1]);
                }

            }
            return this.parms;
        }


        private void Validate()
        {

            var parms = this.ProcessQueryParms();

            if (parms == null || parms.Count <= 0)
            {
                throw new ArgumentException(string.Format(
                    "The specified uri of '{0}' does not contain any of the required query data.", this.uri));
            }

            var containsDataType = parms.ContainsKey(IDDataType);
            var containsDataID = parms.ContainsKey(IDDataID);
            var containsChunkSize = parms.ContainsKey(IDChunkSize);
            var containsSize = parms.ContainsKey(IDDataSize);

            // All four keys must be present. The code that follows builds a comma-separated list
            // naming the missing ones.
            if (!containsDataType || !containsDataID || !containsChunkSize || !containsSize)
            {

                var message = new StringBuilder(string.Format(
                        "The uri query portion for {0} does not contain ", this.uri));

                if (!containsDataType)
                {
                    message.Append("Data Type");
                }

                if (!containsDataType && !containsDataID)
                {
                    message.Append(", Data ID");
                }
                else if (!containsDataID)
                {
                    message.Append("Data ID");
                }

                if (!containsDataType || !containsDataID)
                {
                    if (!containsChunkSize)
                    {
                        message.Append(", Chunk Size");
                    }
                }
                else if (!containsChunkSize)
                {
                    message.Append("Chunk Size");
                }

                if (!containsDataType || !containsDataID || !containsChunkSize)
                {
                    if (!containsSize)
                    {
                        message.Append(", Data size");
                    }
                }
                else if (!containsSize)
                {
                    message.Append("Data size");
                }

                message.Append(".");

                throw new ArgumentNullException(String.Format(message.ToString(), this.uri));

            }

            // Each key must also have a non-empty value, for example "dt=" is rejected.
            var dataType = parms[IDDataType];
            if (dataType.Equals(string.Empty))
            {
                throw new ArgumentException(string.Format(
                        "The Data Type parameter in the uri {0} does not have a value.", this.uri));
            }

            var dataID = parms[IDDataID];
            if (dataID.Equals(string.Empty))
            {
                throw new ArgumentException(string.Format(
                        "The Data ID parameter in the uri {0} does not have a value.", this.uri));
            }

            var chunkSize = parms[IDChunkSize];
            if (chunkSize.Equals(string.Empty))
            {
                throw new ArgumentException(string.Format(
                        "The Chunk Size parameter in the uri {0} does not have a value.", this.uri));
            }

            var dataSize = parms[IDDataSize];
            if (dataSize.Equals(string.Empty))
            {
                throw new ArgumentException(string.Format(
                        "The Data Size parameter in the uri {0} does not have a value.", this.uri));
            }

            // The results are discarded. These calls only prove that the ID and both sizes are
            // integers, and a FormatException or OverflowException marks the URI invalid.
            Convert.ToInt32(dataID); // will throw FormatException if not integral
            Convert.ToInt32(chunkSize);
            Convert.ToInt32(dataSize);
        }

        internal const string Chunked = "chunked";

        private const string IDDataType = "dt";
        private const string IDDataID = "did";
        private const string IDChunkSize = "c";
        private const string IDDataSize = "ds";

        private readonly Uri uri;

        private Dictionary<string, string> parms;

        private readonly Exception validationIssue;

        private readonly bool isValid;

    }
}
