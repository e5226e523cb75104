/*
 * Client-side wrapper over a remote component update service. Each public method converts its
 * arguments to the service's wire types through Translator, calls the core service client, and
 * converts the results back. Initialise registers a chunked URI prefix and a chunked data source,
 * and it has to run before GetComponent is given such URIs. Updates are sent as separate calls
 * keyed by component name: begin, add data and manifest, then commit or cancel. When the service
 * returns null arrays they become empty lists, and a null or empty manifest becomes null.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Xml;

using com.ixveLor.ServiceModel;
using com.ixveLor.ServiceModel.Configuration;

using DorraBex.Components.Core.Service;
using DorraBex.Components.Core.Transport;


namespace DorraBex.Components.Core
{
  public class ComponentUpdateService : IComponentUpdateService
  {
    /// <summary>
    /// Context name under which the service client factory creates the core client in the
    /// constructor.
    /// </summary>
    public static readonly string CoreServiceContext = "NewComponentUpdateService";

    /// <summary>
    /// Uploads are split into chunks of 524,288 bytes (512 KiB), and each chunk is sent in its own
    /// service call.
    /// </summary>
    private const int DefaultUploadChunkSize = 512 * 1024;

    private Service.IComponentUpdateService coreService;

    public static void Initialise()
    {
      // Makes WebRequest.Create route URIs with the chunked prefix to the custom factory. The
      // registration applies to the whole process, and without it such URIs raise
      // NotSupportedException, which GetComponent wraps.
      WebRequest.RegisterPrefix("chunked", CustomWebRequestFactory.GetInstance());

      // Maps the service identifier to the chunked data source implementation in the shared
      // service configuration.
      var serviceIdentifier = new ServiceIdentifier("component", typeof(BaseChunkedDataSource));
      ServiceConfiguration.AddService(serviceIdentifier, typeof(ChunkedComponentDataSource));
    }

    public ComponentUpdateService()
    {
      // Each instance gets its own core client from the shared factory.
      ServiceClientFactory factory = ServiceClientFactory.Factory;
      coreService =
        (Service.IComponentUpdateService)factory.CreateServiceClient(CoreServiceContext, typeof(Service.IComponentUpdateService));
    }


    public Stream GetComponent(Uri componentLocation)
    {
      if (componentLocation == null)
      {
        throw new ArgumentNullException("componentLocation", "The URI indicating the component location should not be null");
      }

      Stream stream = null;
      // Only NotSupportedException and NotImplementedException are wrapped in
      // ComponentUpdateException; other failures from the request pass through unchanged.
      try
      {
        WebRequest request = WebRequest.Create(componentLocation);
        WebResponse response = request.GetResponse();
        stream = response.GetResponseStream();
      }
      catch (NotSupportedException nsEx)
      {
        throw new ComponentUpdateException("Component Update Service failed to get component, there is a problem with the URI or with service configuration", nsEx);
      }
      catch (NotImplementedException niEx)
      {
        throw new ComponentUpdateException("Component Update Service failed to get component, there is a problem with the URI or with service configuration", niEx);
      }

      return stream;
    }

    public IEnumerable<ComponentVersionDescriptor> GetComponentCatalogue()
    {
      // If the service returns a null catalogue, the caller gets an empty list rather than null.
      ComponentDescriptor[] componentDescriptors = coreService.getComponentCatalogue();
      List<ComponentVersionDescriptor> results = new List<ComponentVersionDescriptor>();
      if (componentDescriptors != null)
      {
        foreach (ComponentDescriptor descriptor in componentDescriptors)
        {
          results.Add(Translator.Translate(descriptor));
        }
      }
      return results;
    }

    public ComponentVersionDescriptor GetLatestComponentVersion(ComponentName componentName)
    {
      ComponentDescriptor descriptor = coreService.getLatestComponentVersion(Translator.Translate(componentName));
      return Translator.Translate(descriptor);
    }

    public IEnumerable<ComponentUpdateDescriptor> GetUpdateRoster(IList<ComponentVersionDescriptor> existingComponents)
    {
      int i = 0;
      ComponentDescriptor[] existing = new ComponentDescriptor[existingComponents.Count];
      foreach (ComponentVersionDescriptor component in existingComponents)
      {
        // Overloads bind on the static type, so each entry goes through the
        // ComponentVersionDescriptor translation and no source version is set, even for
        // ComponentUpdateDescriptor instances.
        existing[i++] = Translator.Translate(component);
      }
      ComponentDescriptor[] roster = coreService.getUpdateRoster(existing);
      List<ComponentUpdateDescriptor> results = new List<ComponentUpdateDescriptor>();
      if (roster != null)
      {
        foreach (var descriptor in roster)
        {
          results.Add(Translator.Translate(descriptor));
        }
      }

      return results;
    }

    public IList<ComponentVersionDescriptor> GetVersionHistory(ComponentName componentName)
    {
      ComponentDescriptor[] descriptors = coreService.getVersionHistory(Translator.Translate(componentName));
      List<ComponentVersionDescriptor> results = new List<ComponentVersionDescriptor>();
      if (descriptors != null)
      {
        foreach (var descriptor in descriptors)
        {
          results.Add(Translator.Translate(descriptor));
        }
      }

      return results;
    }

    public XmlDocument GetVersionManifest(ComponentName componentName, int version)
    {
      // Returns null when the service gives a null or empty manifest; otherwise the string is
      // parsed, and malformed XML throws XmlException.
      string manifest = coreService.getVersionManifest(Translator.Translate(componentName), version);
      XmlDocument manifestDocument = null;
      if (!(String.IsNullOrEmpty(manifest)))
      {
        manifestDocument = new XmlDocument();
        StringReader reader = new StringReader(manifest);
        manifestDocument.Load(reader);
      }
      return manifestDocument;
    }

    public void BeginComponentUpdate(ComponentName componentName)
    {
      coreService.beginComponentUpdate(Translator.Translate(componentName));
    }

    public void AddComponentUpdate(ComponentName componentName, int? oldVersion, ComponentUpdateFormat format, Stream data)
    {
      // A null oldVersion is sent as -1, the same value Translator reads back as no source
      // version.
      int version = (oldVersion == null) ? (-1) : (oldVersion.Value);
      if (data == null)
      {
        // Without data a single call is made with a null chunk, so the service still receives the
        // name, version and format.
        coreService.addComponentUpdate(Translator.Translate(componentName), version, Translator.Translate(format), null);
        return;
      }

      if (data.CanSeek)
      {
        // Rewinds seekable streams so that data already read is still uploaded.
        data.Seek(0L, SeekOrigin.Begin);
      }
      int count = 0;
      BinaryReader reader = new BinaryReader(data);
      // Example: a 1,200,000-byte stream is sent as chunks of 524288, 524288 and 151424 bytes in
      // three calls, each repeating the name, version and format.
      while (count < data.Length)
      {
        byte[] chunk = reader.ReadBytes(DefaultUploadChunkSize);
        count += chunk.Length;
        coreService.addComponentUpdate(Translator.Translate(componentName), version, Translator.Translate(format), chunk);
      }
    }

    public void AddComponentUpdateManifest(ComponentName componentName, XmlDocument manifest)
    {
      // The manifest is sent as the outer XML of its root element only.
      coreService.addComponentUpdateManifest(Translator.Translate(componentName), Translator.Translate(manifest));
    }


    public void CommitComponentUpdate(ComponentName componentName)
    {
      coreService.commitComponentUpdate(Translator.Translate(componentName));
    }

    public void CancelComponentUpdate(ComponentName componentName)
    {
      coreService.cancelComponentUpdate(Translator.Translate(componentName));
    }

    internal byte[] InternalGetComponent(Uri componentLocation)
    {
      // Fetches the whole component from the service as a byte array, without going through
      // WebRequest.
      return coreService.getComponent((componentLocation.ToString()));
    }

  }
}
