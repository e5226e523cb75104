/*
 * Describes the files of one component as a list of items, stored as XML by a custom reader and
 * writer. A manifest is loaded from or saved to the component's local manifest file through
 * StorageManager. It can also be fetched for a given version from the update service and parsed
 * with the same cached serializer. Both loading paths set ComponentName afterwards, because the
 * XML holds only item elements. Save refuses a manifest whose name is still Unknown.
 */
using System;
using System.IO;
using System.Xml.Serialization;
using System.Xml;
using System.Xml.Schema;
using System.Collections.Generic;
using DorraBex.Offline.Storage;
using System.Globalization;
using DorraBex.Offline.Storage.Configuration;
using DorraBex.Components.Core;
using System.Text.RegularExpressions;

namespace DorraBex.Components
{
    [Serializable]
    [XmlRootAttribute("manifest")]
    public sealed class Manifest : IXmlSerializable
    {
        /// <summary>
        /// Shared by every LoadFromServer call.
        /// </summary>
        static ComponentUpdateService updateService = new ComponentUpdateService();
        /// <summary>
        /// Built on first use by GetXmlSerializer and reused for every load and save.
        /// </summary>
        static XmlSerializer xs;

        private ComponentName componentName;
        private List<ManifestItem> items = new List<ManifestItem>();

        /// <summary>
        /// Starts as Unknown, so Save throws until a name is set; XmlSerializer also needs this
        /// constructor.
        /// </summary>
        public Manifest()
        {
            componentName = ComponentName.Unknown;
        }

        public Manifest(ComponentName componentName)
        {
            this.componentName = componentName;
        }

        public ComponentName ComponentName
        {
            get { return componentName; }
            set { componentName = value; }
        }

        /// <summary>
        /// Returns the live list, so callers and ReadXml add items to it directly.
        /// </summary>
        public List<ManifestItem> Items
        {
            get { return items; }
        }

        /// <summary>
        /// Serializes into memory first, so StorageManager receives a complete document.
        /// </summary>
        public void Save()
        {
            if (componentName == ComponentName.Unknown)
                throw new InvalidOperationException("Manifest cannot be saved when ComponentName is 'Unknown'");

            FileInfo manifestFile = ComponentConfiguration.Instance.GetManifestLocation(componentName);
            StorageManager storageManager = new StorageManager();

            using (MemoryStream stream = new MemoryStream())
            {
                XmlSerializer serializer = GetXmlSerializer();
                serializer.Serialize(stream, this);
                // Without rewinding, the stream position is at the end and nothing would be saved.
                stream.Seek(0, SeekOrigin.Begin);
                storageManager.SaveToFile(manifestFile, stream);
            }
        }

        /// <summary>
        /// Returns null when the component has no manifest file yet.
        /// </summary>
        public static Manifest Load(ComponentName componentName)
        {
            FileInfo manifestFile = ComponentConfiguration.Instance.GetManifestLocation(componentName);

            Manifest manifest = null;

            if (manifestFile.Exists)
            {
                StorageManager storageManager = new StorageManager();
                using (Stream stream = storageManager.LoadFromFile(manifestFile))
                {
                    manifest = (Manifest)GetXmlSerializer().Deserialize(stream);
                }
                // The name comes from the argument, because the XML does not carry it.
                manifest.ComponentName = componentName;
            }

            return manifest;
        }

        /// <summary>
        /// Fetches the manifest XML for one component version from the update service and parses it
        /// with the same serializer as local files.
        /// </summary>
        public static Manifest LoadFromServer(ComponentName componentName, int version)
        {
            Manifest manifest = null;
            XmlDocument versionManifest = updateService.GetVersionManifest(componentName, version);
            XmlSerializer xs = GetXmlSerializer();

            using (Stream reader = new MemoryStream())
            {
                // The XmlDocument is written into a memory stream and rewound, so the shared
                // serializer can read it like a file.
                versionManifest.Save(reader);
                reader.Seek(0, SeekOrigin.Begin);
                manifest = (Manifest)xs.Deserialize(reader);
            }

            manifest.ComponentName = componentName;
            return manifest;
        }

        #region IXmlSerializable Members

        XmlSchema IXmlSerializable.GetSchema()
        {
            return null;
        }

        /// <summary>
        /// Walks every node until EOF. Each "item" element becomes a ManifestItem, and any other
        /// node is skipped. A missing size leaves 0, and a missing dateModified leaves
        /// DateTime.MinValue. A non-numeric size makes int.Parse throw FormatException.
        /// </summary>
        void IXmlSerializable.ReadXml(XmlReader reader)
        {
            while (!reader.EOF)
            {
                reader.MoveToContent();
                if (reader.IsStartElement("item"))
                {
                    ManifestItem manifestItem = new ManifestItem();
                    manifestItem.Name = reader.GetAttribute("name");

                    string size = reader.GetAttribute("size");
                    if (size != null)
                    {
                        manifestItem.Size = int.Parse(size);
                    }

                    string dateModified = reader.GetAttribute("dateModified");
                    if (dateModified != null)
                    {
                        // A date in the "s" pattern WriteXml produces (four-digit year, then
                        // month, day, and time with a T separator) is parsed directly. Any other
                        // form is parsed with en-GB rules, where the day comes before the month.
                        if (Regex.IsMatch(dateModified, "^\\d{4}-\\d{2}-\\d{2}T\\d{2}:\\d{2}:\\d{2}$"))
                        {
                            manifestItem.DateModified = DateTime.Parse(dateModified);
                        }
                        else
                        {
                            manifestItem.DateModified = DateTime.Parse(dateModified, new CultureInfo("en-GB"));
                        }
                    }

                    manifestItem.Checksum = reader.GetAttribute("checksum");
                    manifestItem.TypeString = reader.GetAttribute("type");

                    Items.Add(manifestItem);
                }
                // Advances past the current node; without this the loop would never reach EOF.
                reader.Read();
            }
        }

        /// <summary>
        /// Writes one "item" element per entry. Size and type are always written. dateModified is
        /// written only when it is set, and checksum only when it is non-null. This mirrors what
        /// ReadXml treats as optional.
        /// </summary>
        void IXmlSerializable.WriteXml(XmlWriter writer)
        {
            foreach (ManifestItem item in items)
            {
                writer.WriteStartElement("item");

                writer.WriteAttributeString("name", item.Name);
                writer.WriteAttributeString("size", item.Size.ToString());

                if (item.DateModified != DateTime.MinValue)
                {
                    // The "s" format yields exactly the shape matched by the regular expression in
                    // ReadXml, so saved dates round-trip without depending on culture.
                    writer.WriteAttributeString("dateModified", item.DateModified.ToString("s"));
                }

                if (item.Checksum != null)
                {
                    writer.WriteAttributeString("checksum", item.Checksum);
                }

                writer.WriteAttributeString("type", item.TypeString);

                writer.WriteEndElement();
            }
        }
        #endregion

        /// <summary>
        /// Creates the serializer once and returns the cached one afterwards.
        /// </summary>
        private static XmlSerializer GetXmlSerializer()
        {
            if (xs == null)
            {
                lock (typeof(Manifest))
                {
                    xs = new XmlSerializer(typeof(Manifest));
                }
            }
            return xs;
        }
    }

    /// <summary>
    /// Plain data holder for one manifest entry; the public parameterless constructor and settable
    /// properties let ReadXml fill it.
    /// </summary>
    [Serializable]
    public class ManifestItem
    {
        private string name;
        private int size;
        private DateTime dateModified;
        private string checksum;
        private string typeString;

        public ManifestItem()
        {
        }

        /// <summary>
        /// Stores the values as given; type is kept as TypeString.
        /// </summary>
        public ManifestItem(string name, int size, DateTime dateModified, string checksum, string type)
        {
            this.name = name;
            this.size = size;
            this.DateModified = dateModified;
            this.checksum = checksum;
            typeString = type;
        }

        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        public int Size
        {
            get { return size; }
            set { size = value; }
        }

        public DateTime DateModified
        {
            get { return dateModified; }
            set { dateModified = value; }
        }

        public string Checksum
        {
            get { return checksum; }
            set { checksum = value; }
        }

        public string TypeString
        {
            get { return typeString; }
            set { typeString = value; }
        }
    }
}
