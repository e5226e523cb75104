/*
 * Reads and writes update manifests as XML in the manifest namespace, using the embedded
 * Manifest.xsd both to validate input and to drive attribute handling. The constructor picks the
 * schema's complex types, and ReadAttributes and WriteAttributes then map each type's attributes
 * to and from a string array in the schema's attribute order. Deserialize walks a validating
 * reader through the Manifest, Variable, UpdateMethod, Downloads and Task elements, and Serialize
 * writes the same tree back. Each public call parks the reader or writer and the target manifest
 * in instance fields and clears them in a finally block, so calls on one instance must not
 * overlap.
 */
using System;
using System.IO;
using System.Text;
using System.Reflection;
using System.Xml;
using System.Collections;
using System.Xml.Serialization;
using System.Xml.Schema;

namespace com.ixveLor.ApplicationUpdate.Configuration 
{
	/// <summary>
	/// Manifest XML-serializer.</p>
	/// Based on manual serialization instead of the <see cref="System.Xml.Serialization.XmlSerializer" />
	/// as not all object graphs can be serialized using this serializer.</p>
	/// It also performs XSD-based validation during reads.
	/// </summary>
	public class ManifestSerializer
	{
		/// <summary>
		/// The namespace of the manifest.xsd schema.
		/// </summary>
		public const string NamespaceUri = "http://www.ixveLor.com/Schema/Manifest.xsd";
		
		/// <summary>
		/// Set only while a deserialization is running; the Read methods all advance this one
		/// reader in turn.
		/// </summary>
		private XmlValidatingReader mReader;
		private XmlTextWriter mWriter;
		/// <summary>
		/// The manifest being filled or written during the current call; null between calls.
		/// </summary>
		private Manifest mManifest;
		private XmlSerializerNamespaces mSerializerNamespaces;

		/// <summary>
		/// Static weak cache of the compiled schema, shared by all instances; the schema may be
		/// collected and is rebuilt on the next Schema access.
		/// </summary>
		private static WeakReference mSchema = new WeakReference(null);
		
		/// <summary>
		/// Found by name in the constructor; a type name the schema lacks leaves its field null.
		/// </summary>
		private readonly XmlSchemaComplexType XsdManifestType;
		private readonly XmlSchemaComplexType XsdUpdateMethodType;
		private readonly XmlSchemaComplexType XsdVariableType;
		private readonly XmlSchemaComplexType XsdDownloadsType;
		private readonly XmlSchemaComplexType XsdDownloadType;
		private readonly XmlSchemaComplexType XsdTaskType;
		private readonly XmlSchemaComplexType XsdCredentialsType;

		/// <summary>
		/// Per-instance cache of XmlSerializer objects keyed by task data type, filled by
		/// GetTaskDataSerializer.
		/// </summary>
		private Hashtable mSerializerCache = new Hashtable();

		/// <summary>
		/// Initializes a new instance of the <see cref="ManifestSerializer" /> class.
		/// </summary>
		public ManifestSerializer()
		{
			mSerializerNamespaces = new XmlSerializerNamespaces();
			// Maps the empty prefix to the manifest namespace.
			mSerializerNamespaces.Add(string.Empty, NamespaceUri);

			XmlSchema schema = Schema;
			
			// Only top-level complex types are matched; other schema items are skipped.
			foreach (XmlSchemaObject schemaObject in schema.Items)
			{
				XmlSchemaComplexType complexType = schemaObject as XmlSchemaComplexType;
				
				if (complexType == null)
				{
					continue;
				}

				switch (complexType.Name)
				{
					case "Manifest":
						XsdManifestType = complexType;
						break;
					case "Download":
						XsdDownloadType = complexType;
						break;
					case "Downloads":
						XsdDownloadsType = complexType;
						break;
					case "UpdateMethod":
						XsdUpdateMethodType = complexType;
						break;
					case "Task":
						XsdTaskType = complexType;
						break;
					case "Variable":
						XsdVariableType = complexType;
						break;
					case "Credentials":
						XsdCredentialsType = complexType;
						break;
				}
			}
		}

		/// <summary>
		/// Deserializes a <see cref="Manifest" /> from an <see cref="XmlTextReader" />.
		/// </summary>
		/// <param name="reader">A <see cref="XmlTextReader" /> to read the XML from.</param>
		/// <returns>
		/// The deserialized
		/// <see cref="Manifest" />
		/// instance.
		/// </returns>
		/// <exception cref="XmlSchemaException">The XML document contains one or more 
		/// violations of the manifest.xsd schema.</exception>
		public Manifest Deserialize(XmlTextReader reader)
		{
			Manifest manifest = new Manifest();
			Deserialize(reader, manifest);
			return manifest;
		}

		/// <summary>
		/// Deserializes a <see cref="Manifest" /> from an <see cref="XmlTextReader" />.
		/// </summary>
		/// <param name="reader">A <see cref="XmlTextReader" /> to read the XML from.</param>
		/// <param name="manifest">The deserialized <see cref="Manifest" />.</param>
		/// <exception cref="XmlSchemaException">The XML document contains one or more 
		/// violations of the manifest.xsd schema.</exception>
		internal void Deserialize(XmlTextReader reader, Manifest manifest)
		{
			// The manifest is filled in place, so the public overload passes a fresh instance and
			// callers of this overload can supply their own.
			mManifest = manifest;
			// IMPORTANT: validated against the XSD
			mReader = new XmlValidatingReader(reader);
			// With no resolver, the validating reader fetches no external resources referenced by
			// the document.
			mReader.XmlResolver = null;

			try
			{
				XmlSchema schema = Schema;
				mReader.ValidationType = ValidationType.Schema;
				mReader.Schemas.Add(schema);

				// Read the opening element and check for a valid Manifest root.
				mReader.MoveToContent();
				// A document whose root is not Manifest in the schema's target namespace is
				// rejected before any content is read.
				if (mReader.LocalName != "Manifest" ||
					mReader.NamespaceURI != schema.TargetNamespace)
				{
					throw new XmlSchemaException(string.Format(
					                             	"Expected namespace uri: {0:s}.", schema.TargetNamespace),
					                             null);
				}

				ReadManifest();
			}
			finally
			{
				// Cleared even on failure so a later call starts without a stale reader or
				// manifest.
				mManifest = null;
				mReader = null;
			}
		}

		/// <summary>
		/// Deserializes a <see cref="Manifest" /> from an <see cref="System.IO.Stream" />.
		/// </summary>
		/// <param name="stream">The <see cref="System.IO.Stream" /> to read the manifest from.</param>
		/// <returns>
		/// The created 
		/// <see cref="Manifest" />
		/// instance.
		/// </returns>
		/// <exception cref="XmlSchemaException">Validation of the stream fails.</exception>
		public Manifest Deserialize(Stream stream)
		{
			return Deserialize(new XmlTextReader(stream));
		}

		/// <summary>
		/// Deserializes a <see cref="Manifest" /> from a filename.
		/// </summary>
		/// <param name="fileName">The filename of the manifest to read.</param>
		/// <returns>
		/// The created 
		/// <see cref="Manifest" />
		/// instance.
		/// </returns>
		/// <exception cref="XmlSchemaException">Validation of the file fails.</exception>
		/// <exception cref="System.IO.IOException">An error occurred while accessing the file.</exception>
		public Manifest Deserialize(string fileName)
		{
			using (FileStream stream = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.Read))
			{
				return Deserialize(stream);
			}
		}

		/// <summary>
		/// Serializes a <see cref="Manifest" /> to an <see cref="XmlTextWriter" />.
		/// </summary>
		/// <param name="writer">An <see cref="XmlTextWriter" /> containing the XML.</param>
		/// <param name="manifest">The manifest to serialize.</param>
		public void Serialize(XmlTextWriter writer, Manifest manifest)
		{
			try
			{
				mManifest = manifest;
				mWriter = writer;
				WriteManifest();
			}
			finally
			{
				mManifest = null;
				mWriter = null;
			}
		}

		/// <summary>
		/// Serializes a <see cref="Manifest" /> to a <see cref="System.IO.Stream" />.
		/// </summary>
		/// <param name="stream">The <see cref="System.IO.Stream" /> to serialize to.</param>
		/// <param name="manifest">The manifest to serialize.</param>
		public void Serialize(Stream stream, Manifest manifest)
		{
			// The writer is flushed but not closed, so the caller's stream stays open.
			XmlTextWriter writer = new XmlTextWriter(stream, Encoding.UTF8);
			Serialize(writer, manifest);
			writer.Flush();
		}

		/// <summary>
		/// Gets the XML schema for a manifest.
		/// </summary>
		public static XmlSchema Schema
		{
			get
			{
				// A live cached schema is returned without taking the lock.
				XmlSchema schema = (XmlSchema)mSchema.Target;
				if (schema == null)
				{
					lock (typeof (ManifestSerializer))
					{
						// Loads Manifest.xsd from the resources of this assembly, named relative
						// to this class's namespace.
						Stream schemaStream = Assembly.GetExecutingAssembly().GetManifestResourceStream(
							typeof (ManifestSerializer), "Manifest.xsd");
						
						if (schemaStream == null)
						{
							throw new IOException("The Manifest.xsd file has not been compiled as an " +
							                      "embedded resource, please update the build script.");
						}
						schema = XmlSchema.Read(schemaStream, null);
						// Compiling fills in the resolved attribute and type details that the
						// constructor and the attribute helpers read.
						schema.Compile(null);
						mSchema.Target = schema;
					}
				}
				return schema;
			}
		}

		#region De-serialization

		/// <summary>
		/// Returns one slot per schema attribute, in schema order, holding the value found on the
		/// current element or null if absent; attributes the schema type does not declare are
		/// ignored. For a Download element carrying only hash and source, the result is source,
		/// null, hash, null.
		/// </summary>
		private string[] ReadAttributes(XmlSchemaComplexType xmlType)
		{
			string[] values = new string[xmlType.Attributes.Count];

			if (mReader.HasAttributes)
			{
				for (int i = 0; i < mReader.AttributeCount; i++)
				{
					mReader.MoveToAttribute(i);

					for (int j = 0; j < xmlType.Attributes.Count; j++)
					{
						XmlSchemaAttribute attribute = (XmlSchemaAttribute)xmlType.Attributes[j];
						
						// Matches on local name only.
						if (attribute.Name == mReader.LocalName)
						{
							values[j] = mReader.Value;
							break;
						}
					}
				}
				// Returns the reader to the element so callers can test IsEmptyElement and read
				// its children.
				mReader.MoveToElement();
			}
			return values;
		}

		/// <summary>
		/// Builds at most one serializer per task data type for this instance, rooted at an
		/// Initialization element in the manifest namespace, so the same serializer writes and
		/// reads the element WriteTasks and ReadTask exchange.
		/// </summary>
		private XmlSerializer GetTaskDataSerializer(Type taskDataType)
		{
			XmlSerializer serializer = (XmlSerializer)mSerializerCache[taskDataType];
			if (serializer == null)
			{
				XmlRootAttribute root = new XmlRootAttribute("Initialization");
				root.Namespace = NamespaceUri;
				serializer = new XmlSerializer(taskDataType, root);
				mSerializerCache[taskDataType] = serializer;
			}
			return serializer;
		}

		private void ReadManifest()
		{
			// The only Manifest attribute used is the first one, taken as the manifest Id.
			string[] values = ReadAttributes(XsdManifestType);

			mManifest.Id = values[0];

			// Reads to the end of the document; only Variable and UpdateMethod names trigger work
			// and all other nodes are passed over.
			while (mReader.Read())
			{
				mReader.MoveToContent();

				switch (mReader.LocalName)
				{
					case "Variable":
						ReadVariable();
						break;
					case "UpdateMethod":
						ReadUpdateMethod();
						break;
				}
			}
		}


		private void ReadVariable()
		{
			string[] values = ReadAttributes(XsdVariableType);
			
			// A Variable with no name attribute is dropped; otherwise the first value is the name
			// and the second the value, which may be null.
			if (values[0] != null)
			{
				mManifest.Variables[values[0]] = values[1];
			}
		}

		private void ReadUpdateMethod()
		{
			UpdateMethod updateMethod = new UpdateMethod();
			string[] values = ReadAttributes(XsdUpdateMethodType);
			
			updateMethod.Name = values[0];

			// An empty UpdateMethod element is still added, with empty task and download
			// collections.
			if (!mReader.IsEmptyElement)
			{
				while (mReader.Read())
				{
					mReader.MoveToContent();
					
					// Stops at this method's own end tag so the outer loop resumes with the next
					// sibling.
					if (mReader.NodeType == XmlNodeType.EndElement &&
						mReader.LocalName == "UpdateMethod")
					{
						break;
					}

					switch (mReader.LocalName)
					{
						case "Preconditions":
							ReadTasks(updateMethod.Preconditions);
							break;
						case "Downloads":
							ReadDownloads(updateMethod.Downloads);
							break;
						case "ActivationTasks":
							ReadTasks(updateMethod.ActivationTasks);
							break;
					}
				}
			}
			// Methods are added in document order.
			mManifest.UpdateMethods.Add(updateMethod);
		}

		private void ReadDownloads(DownloadCollection downloads)
		{
			string[] values = ReadAttributes(XsdDownloadsType);
			
			// The first Downloads attribute is the base source path.
			downloads.BaseSourcePath = values[0];

			if (mReader.IsEmptyElement)
			{
				return;
			}
			
			while (mReader.Read())
			{
				mReader.MoveToContent();
				
				if (mReader.NodeType == XmlNodeType.EndElement &&
					mReader.LocalName == "Downloads")
				{
					break;
				}
				
				if (mReader.NodeType == XmlNodeType.Element)
				{
					switch (mReader.LocalName)
					{
						case "Credentials":
							values = ReadAttributes(XsdCredentialsType);
							// Credentials attributes are taken positionally as user name, password
							// and domain.
							downloads.Credentials = new Credentials(values[0], values[1], values[2]);
							break;

						case "Download":
							values = ReadAttributes(XsdDownloadType);

							Download download;

							// The fourth Download attribute is optional; when absent the
							// three-argument constructor is used, otherwise bool.Parse accepts
							// True or False in any case, which matches what bool.ToString writes
							// in WriteDownloads.
							if (values[3] == null)
							{
								download = new Download(values[0], values[1], values[2]);
							}
							else
							{
								download = new Download(values[0], values[1], values[2],
									bool.Parse(values[3]));
							}
							downloads.Add(download);
							break;
					}
				}
			}
		}

		/// <summary>
		/// Scans forward inside the current Task for its Initialization element and returns that
		/// element's markup; an empty Task, or reaching the Task end tag first, yields an empty
		/// string.
		/// </summary>
		private string ReadTaskInitialization()
		{
			if (mReader.IsEmptyElement)
			{
				return string.Empty;
			}

			while (mReader.Read())
			{
				if (mReader.NodeType == XmlNodeType.Element &&
					mReader.LocalName == "Initialization")
				{
					// ReadOuterXml also moves the reader past the Initialization element.
					return mReader.ReadOuterXml();
				}

				if (mReader.NodeType == XmlNodeType.EndElement &&
					mReader.LocalName == "Task")
				{
					break;
				}
			}
			return string.Empty;
		}


		private Task ReadTask()
		{
			string[] values = ReadAttributes(XsdTaskType);
			// The second Task attribute names the processor type; a type that cannot be loaded
			// raises TypeLoadException and one not implementing ITaskProcessor raises
			// InvalidCastException.
			Type taskType = Type.GetType(values[1]);
			if (taskType == null)
			{
				string message = string.Format("Could not load type {0:s} in task {1:s}.",
					values[1], values[0]);
				throw new TypeLoadException(message);
			}

			if (!typeof (ITaskProcessor).IsAssignableFrom(taskType))
			{
				string message = string.Format(
					"Type {0:s} in task {1:s} does not implement the ITaskProcessor interface.",
					values[1], values[0]);
				throw new InvalidCastException(message);
			}
				
			object taskData = null;
			// Only the first TaskDataAttribute on the type is used; without one, or with a null
			// data type, task data stays null and the Initialization element is not read here.
			object[] customAttributes = taskType.GetCustomAttributes(typeof(TaskDataAttribute), false);
			
			if (customAttributes.Length > 0)
			{
				Type initializationType = ((TaskDataAttribute)customAttributes[0]).TaskDataType;
				
				if (initializationType != null)
				{
					// The captured Initialization markup is parsed on its own as an element
					// fragment and deserialized with the cached serializer for the declared data
					// type.
					XmlTextReader initializationXml = new XmlTextReader(
						ReadTaskInitialization(), XmlNodeType.Element, null);

					try
					{
						taskData = GetTaskDataSerializer(initializationType).Deserialize(initializationXml);
					}
					finally
					{
						initializationXml.Close();
					}
				}
			}
			// The first attribute is the task name and the third is parsed as the mandatory flag.
			return new Task(values[0], taskType, taskData, bool.Parse(values[2]));
		}

		private void ReadTasks(TaskCollection tasks)
		{
			if (mReader.IsEmptyElement)
			{
				return;
			}

			// Remembers the section name (Preconditions or ActivationTasks) so the loop ends at
			// that section's own end tag.
			string localName = mReader.LocalName;
			while (mReader.Read())
			{
				if (mReader.NodeType == XmlNodeType.EndElement && mReader.LocalName == localName)
				{
					return;
				}
				
				if (mReader.NodeType == XmlNodeType.Element)
				{
					if (mReader.LocalName == "Task")
					{
						tasks.Add(ReadTask());
					}
				}
			}
		}

		#endregion

		#region Serialization
		
		/// <summary>
		/// Writes attributes positionally in schema order, so values must have at least one entry
		/// per schema attribute. A null value becomes empty. Required attributes are always
		/// written; optional ones are written only when they differ from the schema default, with a
		/// missing default counted as empty, so an optional attribute with no default and a null
		/// value is omitted.
		/// </summary>
		private void WriteAttributes(XmlSchemaComplexType xmlType, params string[] values)
		{
			for (int i = 0; i < xmlType.Attributes.Count; i++)
			{
				XmlSchemaAttribute attribute = (XmlSchemaAttribute)xmlType.Attributes[i];
				string value = values[i];
				if (value == null)
				{
					value = string.Empty;
				}
				
				if (attribute.Use == XmlSchemaUse.Required)
				{
					mWriter.WriteAttributeString(attribute.Name, value);
				}
				else
				{
					string defaultValue = attribute.DefaultValue;
					if (defaultValue == null)
					{
						defaultValue = string.Empty;
					}

					if (defaultValue != value)
					{
						mWriter.WriteAttributeString(attribute.Name, value);
					}
				}
			}
		}

		private void WriteManifest()
		{
			mWriter.WriteStartElement("Manifest", NamespaceUri);
			// Declares the xsi and xsd prefixes on the root; child elements are written without a
			// namespace argument, so they carry no declaration of their own and inherit the root's
			// default namespace.
			mWriter.WriteAttributeString("xmlns", "xsi", null, "http://www.w3.org/2001/XMLSchema-instance");
			mWriter.WriteAttributeString("xmlns", "xsd", null, "http://www.w3.org/2001/XMLSchema");

			WriteAttributes(XsdManifestType, mManifest.Id);

			foreach (DictionaryEntry variable in mManifest.Variables)
			{
				WriteVariable((string)variable.Key, variable.Value);
			}

			foreach (UpdateMethod method in mManifest.UpdateMethods)
			{
				WriteUpdateMethod(method);
			}
			mWriter.WriteEndElement();
		}

		private void WriteVariable(string name, object value)
		{
			mWriter.WriteStartElement("Variable");
			WriteAttributes(XsdVariableType, name, (value != null) ? value.ToString() : string.Empty);
			mWriter.WriteEndElement();
		}

		private void WriteUpdateMethod(UpdateMethod updateMethod)
		{
			mWriter.WriteStartElement("UpdateMethod");
			WriteAttributes(XsdUpdateMethodType, updateMethod.Name);
			// Each section is written in this fixed order and always written, even when empty.
			WriteTasks("Preconditions", updateMethod.Preconditions);
			WriteDownloads(updateMethod.Downloads);
			WriteTasks("ActivationTasks", updateMethod.ActivationTasks);
			mWriter.WriteEndElement();
		}

		private void WriteDownloads(DownloadCollection downloads)
		{
			mWriter.WriteStartElement("Downloads");
			WriteAttributes(XsdDownloadsType, downloads.BaseSourcePath);
			
			Credentials credentials = downloads.Credentials;
			// A Credentials element is written only when credentials are set.
			if (credentials != null)
			{
				mWriter.WriteStartElement("Credentials");
				WriteAttributes(XsdCredentialsType, credentials.UserName, 
					credentials.Password, credentials.Domain);
				mWriter.WriteEndElement();
			}

			foreach (Download download in downloads)
			{
				mWriter.WriteStartElement("Download");
				WriteAttributes(XsdDownloadType, download.Source, download.Target,
					download.Hash, download.OverrideBaseSource.ToString());
				mWriter.WriteEndElement();
			}
			mWriter.WriteEndElement();
		}

		private void WriteTasks(string elementName, TaskCollection tasks)
		{
			mWriter.WriteStartElement(elementName);
			
			foreach (Task task in tasks)
			{
				mWriter.WriteStartElement("Task");
				// The task type is written by its full name, and the mandatory flag in lowercase
				// true or false.
				WriteAttributes(XsdTaskType, task.Name, task.TaskType.FullName,
					task.IsMandatory ? "true" : "false");

				if (task.TaskData != null)
				{
					// Task data is written through the serializer rooted at Initialization, which
					// ReadTask reads back with the serializer for the declared data type.
					XmlSerializer serializer = GetTaskDataSerializer(task.TaskData.GetType());
					serializer.Serialize(mWriter, task.TaskData);
				}
				mWriter.WriteEndElement();
			}
			mWriter.WriteEndElement();
		}
		
		#endregion
	}
}
