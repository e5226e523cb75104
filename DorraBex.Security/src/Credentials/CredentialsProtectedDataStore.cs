/*
 * Holds a named, versioned set of CredentialsProtectedData entries keyed by string. Save writes
 * the whole object with BinaryFormatter, and Load reads one back and copies its state into the
 * current instance. Unsaved changes are tracked in two places: the store's own flag, which Version
 * changes set, and the nested dictionary's flag, which Add, Remove, Clear and changing indexer
 * writes set. IsDirty combines the two. Changes made inside a stored value are not seen.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization.Formatters;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;

namespace DorraBex.Security.Credentials
{
    /// <summary>
    /// Represents a protected data store that can encapsulate multiple
    /// pieces of encrypted data.
    /// </summary>
    [Serializable]
    public class CredentialsProtectedDataStore
    {
        private ProtectedDataDictionary protectedData;
        private string name;
        private string version = String.Empty;
        /// <summary>
        /// Set only by the Version setter. Unlike the dictionary's flag, it is serialized, and Save
        /// never clears it.
        /// </summary>
        private bool isDirty;

        /// <summary>
        /// Initializes a new protected credential store.
        /// </summary>
        /// <param name="name"></param>
        public CredentialsProtectedDataStore(string name)
        {
            // A null name is stored as an empty string, so Name never returns null.
            this.name = (name != null) ? name : String.Empty;
            this.protectedData = new ProtectedDataDictionary();
        }

        /// <summary>
        /// Returns the protected data encapsulated by this store indexed by a 
        /// key name. If the objects in the dictionary are modified then the
        /// store must be marked as <see cref="IsDirty">dirty</see> manually.
        /// </summary>
        public IDictionary<string, CredentialsProtectedData> ProtectedData
        {
            // Returns the tracking dictionary itself rather than a copy, so edits made through
            // this property set its dirty flag.
            get { return this.protectedData; }
        }

        /// <summary>
        /// Persists the store to a stream in binary form.
        /// </summary>
        /// <param name="stream"></param>
        public virtual void Save(Stream stream, bool resetIsDirty)
        {
            if (stream == null)
                throw new ArgumentNullException("stream");

            BinaryFormatter binaryFormatter = new BinaryFormatter();
            // Serializes the store together with its nested dictionary. The dictionary's dirty
            // flag is marked NonSerialized and is not written.
            binaryFormatter.Serialize(stream, this);

            // This runs only after Serialize returns, so a failed write leaves the flag set. Only
            // the dictionary's flag is cleared here.
            if (resetIsDirty)
                this.protectedData.IsDirty = false;
        }

        /// <summary>
        /// Loads the store from a stream in binary form.
        /// </summary>
        /// <param name="stream"></param>
        public virtual void Load(Stream stream)
        {
            if (stream == null)
                throw new ArgumentNullException("stream");

            BinaryFormatter binaryFormatter = new BinaryFormatter();
            // If the stream holds an object of another type, the cast throws InvalidCastException
            // and this instance is left unchanged.
            CredentialsProtectedDataStore deserializedStore = (CredentialsProtectedDataStore)binaryFormatter.Deserialize(stream);
            // Replaces the dictionary object. References taken earlier from ProtectedData still
            // point to the old one. The new dictionary's flag starts false because that flag is
            // not serialized.
            this.protectedData = deserializedStore.protectedData;
            this.name = deserializedStore.name;
            this.version = deserializedStore.version;
            deserializedStore = null;
        }

        /// <summary>
        /// Gets the unique name of this store.
        /// </summary>
        public string Name
        {
            get { return this.name; }
        }

        /// <summary>
        /// Gets or sets the version that the store was created with.
        /// </summary>
        public string Version
        {
            get { return this.version; }
            set
            {
                // Null is treated as an empty string, so setting null on an empty version does not
                // mark the store dirty.
                value = (value != null) ? value : String.Empty;
                if (this.version != value) {
                    this.version = value;
                    this.isDirty = true;
                }
            }
        }

        /// <summary>
        /// Gets a value indicating whether the store has unsaved changes.
        /// </summary>
        public virtual bool IsDirty
        {
            get { return this.isDirty || this.protectedData.IsDirty; }
        }

        /// <summary>
        /// Represents a protected data dictionary that can track changes.
        /// </summary>
        [Serializable]
        private sealed class ProtectedDataDictionary : IDictionary<string, CredentialsProtectedData>
        {
            /// <summary>
            /// NonSerialized, so every deserialized dictionary starts out clean.
            /// </summary>
            [NonSerialized] private bool isDirty;
            private Dictionary<string, CredentialsProtectedData> innerDictionary = new Dictionary<string, CredentialsProtectedData>();

            public bool IsDirty
            {
                get { return this.isDirty; }
                set { this.isDirty = value; }
            }

            public void Add(string key, CredentialsProtectedData value)
            {
                // Dictionary.Add throws on a duplicate or null key before the flag is set, so a
                // failed Add leaves the store clean.
                this.innerDictionary.Add(key, value);
                this.isDirty = true;
            }

            public bool ContainsKey(string key)
            {
                return this.innerDictionary.ContainsKey(key);
            }

            public ICollection<string> Keys
            {
                // Keys and Values are live views of the inner dictionary.
                get { return this.innerDictionary.Keys; }
            }

            public bool Remove(string key)
            {
                // Only an actual removal marks the dictionary dirty; removing a missing key
                // changes nothing.
                bool removed = this.innerDictionary.Remove(key);
                if (removed)
                    this.isDirty = true;
                return removed;
            }

            public bool TryGetValue(string key, out CredentialsProtectedData value)
            {
                return this.innerDictionary.TryGetValue(key, out value);
            }

            public ICollection<CredentialsProtectedData> Values
            {
                get { return this.innerDictionary.Values; }
            }

            public CredentialsProtectedData this[string key]
            {
                get { return this.innerDictionary[key]; }
                set
                {
                    // A changed entry means a new key, or a different object reference for an
                    // existing key. Writing back the same instance does not count as a change.
                    // Writing a different instance with equal contents does.
                    bool changed = false;
                    CredentialsProtectedData previousValue;
                    if (this.innerDictionary.TryGetValue(key, out previousValue)) {
                        if (!ReferenceEquals(previousValue, value))
                            changed = true;
                    }
                    else {
                        changed = true;
                    }

                    if (changed) {
                        this.innerDictionary[key] = value;
                        this.isDirty = true;
                    }
                }
            }

            public void Add(KeyValuePair<string, CredentialsProtectedData> item)
            {
                this.Add(item.Key, item.Value);
            }

            public void Clear()
            {
                // Clearing an empty dictionary does not set the flag.
                if (this.Count > 0) {
                    this.innerDictionary.Clear();
                    this.isDirty = true;
                }
            }

            public bool Contains(KeyValuePair<string, CredentialsProtectedData> item)
            {
                // Cast to the interface because Dictionary implements the pair-based members
                // explicitly. A match needs both the key and the value to be equal.
                return ((IDictionary<string, CredentialsProtectedData>)this.innerDictionary).Contains(item);
            }

            public void CopyTo(KeyValuePair<string, CredentialsProtectedData>[] array, int arrayIndex)
            {
                ((IDictionary<string, CredentialsProtectedData>)this.innerDictionary).CopyTo(array, arrayIndex);
            }

            public int Count
            {
                get { return this.innerDictionary.Count; }
            }

            public bool IsReadOnly
            {
                get { return ((IDictionary<string, CredentialsProtectedData>)this.innerDictionary).IsReadOnly; }
            }

            public bool Remove(KeyValuePair<string, CredentialsProtectedData> item)
            {
                // Removes the entry only when both key and value match, and only then sets the
                // flag.
                bool removed = ((IDictionary<string, CredentialsProtectedData>)this.innerDictionary).Remove(item);
                if (removed)
                    this.isDirty = true;
                return removed;
            }

            public IEnumerator<KeyValuePair<string, CredentialsProtectedData>> GetEnumerator()
            {
                // Enumerates the inner dictionary directly, so changing the dictionary while
                // enumerating makes the enumerator throw.
                return this.innerDictionary.GetEnumerator();
            }

            System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
            {
                return ((System.Collections.IEnumerable)this.innerDictionary).GetEnumerator();
            }
        }
    }
}
