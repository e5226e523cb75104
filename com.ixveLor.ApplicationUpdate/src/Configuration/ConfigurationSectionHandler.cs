using System;
using System.Collections;
using System.Configuration;
using System.IO;
using System.Xml;
using System.Xml.Serialization;

namespace com.ixveLor.ApplicationUpdate.Configuration
{
    /// <summary>
    /// Implements a <see cref="IConfigurationSectionHandler" /> handler
    /// for the application update configuration section.
    /// </summary>
    public class ConfigurationSectionHandler  : System.Configuration.IConfigurationSectionHandler
    {
        /// <summary>
        /// Handles the configuration section.
        /// </summary>
        /// <param name="parent">Parent object.</param>
        /// <param name="configContext">Configuration context object.</param>
        /// <param name="section">Section XML node.</param>
        /// <returns>Always <c>null</c>.</returns>
        public object Create(
            object parent,
            object configContext,
            XmlNode section)
        {
            // The section's XML is accepted but yields no object, so GetSection returns null for
            // this section.
            return null;
        }
    }

    /// <summary>
    /// The configuration options for controlling download file from a web server.
    /// </summary>
    public class Credentials
    {
        /// <summary>
        /// These fields are set only by the constructor; there are no setters.
        /// </summary>
        private string mUserName;
        private string mPassword;
        private string mDomain;

        /// <summary>
        /// Initializes a new instance of the <see cref="Credentials" /> class with the specified values.
        /// </summary>
        /// <param name="userName">User name.</param>
        /// <param name="password">Password.</param>
        /// <param name="domain">Domain.</param>
        public Credentials(
            string userName,
            string password,
            string domain)
        {
            // Nulls become empty strings, so UserName, Password and Domain never return null.
            if(userName == null) userName = string.Empty;
            if(password == null) password = string.Empty;
            if(domain == null) domain = string.Empty;
            mUserName = userName;
            mPassword = password;
            mDomain = domain;
        }

        /// <summary>
        /// Gets the user name.  This property is read-only.
        /// </summary>
        /// <value>The user name.</value>
        public string UserName { get { return mUserName; } }

        /// <summary>
        /// Gets the password.  This property is read-only.
        /// </summary>
        /// <value>The password.</value>
        public string Password { get { return mPassword; } }

        /// <summary>
        /// Gets the domain.  This property is read-only.
        /// </summary>
        /// <value>The domain.</value>
        public string Domain { get { return mDomain; } }
    }

    /// <summary>
    /// Provides configuration options for downloading a file.
    /// </summary>
    public class Download
    {
        /// <summary>
        /// All shorter constructors chain to the full one. Target and Hash default to empty, and
        /// OverrideBaseSource defaults to false.
        /// </summary>
        private bool mOverrideBaseSource;
        private string mSource;
        private string mTarget;
        private string mHash;

        /// <summary>
        /// Initializes a new instance of the <see cref="Download" /> class with the specified values.
        /// </summary>
        /// <param name="source">Source.</param>
        /// <param name="target">Target.</param>
        /// <param name="hash">Hash.</param>
        /// <param name="overrideBaseSource">Override base source.</param>
        public Download(
            string source,
            string target,
            string hash,
            bool overrideBaseSource)
        {
            // Assigning through the properties applies their null-to-empty rule, so null arguments
            // still end up as empty strings.
            Source = source;
            Target = target;
            Hash = hash;
            OverrideBaseSource = overrideBaseSource;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Download" /> class with the specified values.
        /// </summary>
        /// <param name="source">Source.</param>
        /// <param name="target">Target.</param>
        /// <param name="hash">Hash.</param>
        public Download(
            string source,
            string target,
            string hash)
            : this(source, target, hash, false)
        { }

        /// <summary>
        /// Initializes a new instance of the <see cref="Download" /> class with the specified values.
        /// </summary>
        /// <param name="source">Source.</param>
        /// <param name="target">Target.</param>
        public Download(
            string source,
            string target)
            : this(source, target, string.Empty)
        { }

        /// <summary>
        /// Initializes a new instance of the <see cref="Download" /> class with the specified source path.
        /// </summary>
        /// <param name="source">Source.</param>
        public Download(string source)
            : this(source, string.Empty, string.Empty)
        { }

        /// <summary>
        /// Initializes a new instance of the <see cref="Download" /> class with default values.
        /// </summary>
        public Download()
            : this(string.Empty, string.Empty, string.Empty)
        { }

        /// <summary>
        /// A URL or a string value that indictes the source directory on an intranet server from which relative target file path is resolved
        /// and file is downloaded from.
        /// </summary>
        /// <value>The source.</value>
        public string Source
        {
            get { return mSource; }
            set
            {
                // Null is stored as empty, so Source never returns null.
                if (value == null) value = string.Empty;
                mSource = value;
            }
        }

        /// <summary>
        /// Target path to a file relative to the <see cref="Source" />.  The downloaded file is saved to this path.
        /// </summary>
        /// <value>The target.</value>
        public string Target
        {
            get { return mTarget; }
            set
            {
                // Null is stored as empty, so Target never returns null.
                if (value == null) value = string.Empty;
                mTarget = value;
            }
        }

        /// <summary>
        /// Expected hash of the source file.  This property is used by the <see cref="Downloader" /> to determine
        /// if file is already downloaded before attempting to download it again.
        /// If supplied hash value does not match the source of the <see cref="Target" />,
        /// downloader will download the target file.
        /// If supplied hash value matches with the hash value of <see cref="Target" />, downloader will not
        /// download the file.  If supplied hash value is empty, downloader will always attempt to download the <see cref="Target" />.
        /// </summary>
        /// <value>The hash.</value>
        public string Hash
        {
            get { return mHash; }
            set
            {
                // Null maps to empty, the value the summary describes as always downloading.
                if (value == null) value = string.Empty;
                mHash = value;
            }
        }

        /// <summary>
        /// Indicates if <see cref="DownloadCollection.BaseSourcePath" /> is to be overridden by
        /// <see cref="Source" />.
        /// </summary>
        /// <value>
        /// <c>true</c> if [override base source]; otherwise, <c>false</c>.
        /// </value>
        public bool OverrideBaseSource
        {
            get { return mOverrideBaseSource; }
            set { mOverrideBaseSource = value; }
        }
    }

    /// <summary>
    /// Represents a collection of <see cref="Download" /> configurations.
    /// </summary>
    public class DownloadCollection : System.Collections.CollectionBase
    {
        /// <summary>
        /// No default is created; Credentials stays null until assigned.
        /// </summary>
        private Credentials mCredentials;

        /// <summary>
        /// Gets or sets the base source path.
        /// </summary>
        /// <remarks>
        /// This is the default source path used to construct complete target path from the relative path
        /// specified in the configuration.  For example, an entry with source <c>patch.exe</c> is
        /// downloaded from the base source path and saved at relative target location <c>patch.exe</c>.
        /// </remarks>
        /// <value>The base source path.</value>
        public string BaseSourcePath
        {
            get
            {
                return mBaseSourcePath;
            }
            set
            {
                // Null is stored as empty, so BaseSourcePath never returns null.
                if (value == null) value = string.Empty;
                mBaseSourcePath = value;
            }
        }
        private string mBaseSourcePath = string.Empty;

        /// <summary>
        /// Gets or sets the credentials.
        /// </summary>
        /// <value>The credentials.</value>
        public Credentials Credentials
        {
            get { return mCredentials; }
            set { mCredentials = value; }
        }

        /// <summary>
        /// Gets or sets the <see cref="Download"/> at the specified index.
        /// </summary>
        /// <param name="index">An index.</param>
        /// <returns>An instance of the <see cref="Download" /> object associated with index.</returns>
        public Download this[int index]
        {
            get
            {
                // The cast holds because OnValidate only lets Download instances into the list.
                return (Download)List[index];
            }
            set
            {
                List[index] = value;
            }
        }

        /// <summary>
        /// Adds the specified value.
        /// </summary>
        /// <param name="value">The instance of the <see cref="Download" /> class to add.</param>
        /// <returns>Index value of the newly added element.</returns>
        public int Add(Download value)
        {
            return List.Add(value);
        }
        /// <summary>
        /// Indexes the of the given value
        /// </summary>
        /// <param name="value">Download object to locate</param>        
        /// <returns>An index of the specified instance of a <see cref="Download" /> object.</returns>
        public int IndexOf(Download value)
        {
            // Download does not override Equals, so IndexOf, Contains and Remove match by
            // reference, not by equal field values.
            return List.IndexOf(value);
        }
        /// <summary>
        /// Inserts the specified value at given index
        /// </summary>
        /// <param name="index">Index of the value</param>
        /// <param name="value">Download object to insert</param>
        public void Insert(int index, Download value)
        {
            List.Insert(index, value);
        }

        /// <summary>
        /// Removes the specified value from the collection.
        /// </summary>
        /// <param name="value">An instance of the <see cref="Download" />.</param>
        public void Remove(Download value)
        {
            // CollectionBase throws ArgumentException when the value is not in the list.
            List.Remove(value);
        }

        /// <summary>
        /// Determines whether specified instance of <see cref="Download" /> exists in the collection.
        /// </summary>
        /// <param name="value">Download instance.</param>
        /// <returns>
        /// 	<c>true</c> if [contains]; otherwise, <c>false</c>.
        /// </returns>
        public bool Contains(Download value)
        {
            return List.Contains(value);
        }

        /// <summary>
        /// Copies collection into specified <see cref="Download" /> array.
        /// </summary>
        /// <param name="array">An instance of the <see cref="Download" /> array.</param>
        /// <param name="index">An array index.</param>
        public void CopyTo(Download[] array, int index)
        {
            List.CopyTo(array, index);
        }

        /// <summary>
        /// Validates the type of the collection.
        /// </summary>
        /// <param name="value">An instance of value to check type.</param>
        protected override void OnValidate(Object value)
        {
            // Requires the exact type, so subclasses of Download are rejected too.
            if (value.GetType() != typeof(Download))
                throw new ArgumentException("value must be of type Download.");
        }

    }

    /// <summary>
    /// Provides configuration settings for controlling application update process.
    /// </summary>
    public class Manifest
    {
        #region Variables class

        /// <summary>
        /// Manages global and disk based variables.
        /// </summary>
        private class VariableDictionary : System.Collections.Hashtable
        {
            /// <summary>
            /// Constructor that passes case insensitive hash code provider and comparer.
            /// </summary>
            public VariableDictionary()
                : base(System.Collections.CaseInsensitiveHashCodeProvider.DefaultInvariant, System.Collections.CaseInsensitiveComparer.DefaultInvariant) { }

            /// <summary>
            /// new Add overload to perform validation.
            /// </summary>
            /// <param name="key">variable key</param>
            /// <param name="value">variable value</param>
            public override void Add(object key, object value)
            {
                // Validation runs before the insert, so a rejected key never enters the table.
                // Hashtable.Add still throws on a duplicate key, and keys compare
                // case-insensitively, so "Path" and "PATH" collide.
                OnValidate(key, value);
                base.Add(key, value);
            }

            /// <summary>
            /// Provides access to the elements of this dictionary
            /// </summary>
            /// <param name="key">variable key</param>
            /// <returns>variable value</returns>
            public override object this[object key]
            {
                get { return base[key]; }
                set
                {
                    // Assigning null removes the variable instead of storing null. A lookup then
                    // returns null, the same as for a name that was never set.
                    if (value == null)
                        Remove(key);
                    else
                    {
                        OnValidate(key, value);
                        base[key] = value;
                    }
                }
            }

            /// <summary>
            /// Validate key and value contents
            /// </summary>
            /// <param name="key">variable key</param>
            /// <param name="value">variable value</param>
            protected virtual void OnValidate(object key, object value)
            {
                if (key == null) throw new ArgumentNullException("key");
                if (value == null) throw new ArgumentNullException("value");
                string sKey = key as System.String;
                if (sKey == null) throw new ArgumentException("variable name must be of type System.String", "key");
                // Both Add and the indexer setter reject names starting with '$'.
                if (sKey.StartsWith("$")) throw new ArgumentException("variable names starting with the '$' character are reserved for system use.");
            }
        }

        #endregion

        #region Members

        /// <summary>
        /// Keys compare case-insensitively under the invariant culture. Callers reach the table
        /// only as an IDictionary, whose writes run through the overrides above.
        /// </summary>
        private VariableDictionary mVariables = new VariableDictionary();
        private UpdateMethodCollection mUpdateMethods = new UpdateMethodCollection();
        /// <summary>
        /// Id starts empty and is never null.
        /// </summary>
        private string mId = string.Empty;

        #endregion

        /// <summary>
        /// Initialize the <see cref="Manifest"/> object from the specified file path.
        /// </summary>
        /// <param name="fileName">Manifest file.</param>
        public void Load(string fileName)
        {
            if (fileName == null) throw new ArgumentNullException("fileName");
            // FileShare.Read allows other readers but blocks writers while loading. The using
            // block closes the file even when deserialization throws.
            using (Stream stream = new FileStream(fileName, FileMode.Open,
                FileAccess.Read, FileShare.Read))
            {
                Load(stream);
            }
        }

        /// <summary>
        /// Initialize the <see cref="Manifest"/> from the specified stream.
        /// </summary>
        /// <param name="manifest">Manifest stream.</param>
        public void Load(Stream manifest)
        {
            if (manifest == null) throw new ArgumentNullException("manifest");
            // Neither the reader nor the stream is closed here; the caller keeps ownership of the
            // stream.
            XmlTextReader reader =
                new XmlTextReader(manifest, XmlNodeType.Document, null);
            // With no resolver, external entities and DTD references in the manifest are not
            // fetched while loading.
            reader.XmlResolver = null;
            Load(reader);
        }

        /// <summary>
        /// Initialize the <see cref="Manifest"/> from the specified <see cref="XmlTextReader" />.
        /// </summary>
        /// <param name="reader">An instance of the <see cref="XmlTextReader" />.</param>
        public void Load(XmlTextReader reader)
        {
            if (reader == null) throw new ArgumentNullException("reader");
            ManifestSerializer serializer = new ManifestSerializer();
            serializer.Deserialize(reader, this);
        }

        /// <summary>
        /// Gets or sets the identifier used to identify this manifest.
        /// </summary>
        /// <remarks>This is property is programmatic use only and it is not specified
        /// in the configuration XML of the <see cref="Manifest" />.</remarks>
        /// <value>The id.</value>
        public string Id
        {
            get { return mId; }
            set
            {
                // Null is stored as empty, so Id never returns null.
                if (value == null) value = string.Empty;
                mId = value;
            }
        }

        /// <summary>
        /// Gets the <see cref="IDictionary" /> of the variables.
        /// </summary>
        /// <value>The dictionary of variables.</value>
        public IDictionary Variables { get { return mVariables; } }

        /// <summary>
        /// Gets the <see cref="UpdateMethodCollection" /> that represents
        /// collection of <see cref="UpdateMethod" />.
        /// </summary>
        /// <value>The update methods.</value>
        public UpdateMethodCollection UpdateMethods { get { return mUpdateMethods; } }
    }
}
