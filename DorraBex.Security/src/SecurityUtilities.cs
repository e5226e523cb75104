using System;
using System.Xml;
using System.Xml.Serialization;
using System.Security.Principal;
using System.Threading;
using DorraBex.Utilities.Logging;
using DorraBex.Utilities.Events;
using DorraBex.Security.Authentication;
using DorraBex.Security.Principal;
using DorraBex.Shared.Utilities;
using DorraBex.Security.Interop;
using DorraBex.Security.Cryptography;
using System.Collections.Generic;
using System.Security.Cryptography;


namespace DorraBex.Security
{
  /// <summary>
  /// Represents a server fault.
  /// </summary>
  [Serializable]
  public class ServerFault
  {
    /// <summary>
    /// The default namespace of RALDARO DTC faults.
    /// </summary>
    public static readonly string DefaultNamespace = "http://webservice.raldaro.ixvelor.com";

    /// <summary>
    /// The setters turn null into an empty string, but the fields stay null until they are set.
    /// </summary>
    string source;
    string reference;
    string message;

    /// <summary>
    /// One serializer per namespace is reused across calls. A lock guards it because Dictionary is
    /// not safe for concurrent writes.
    /// </summary>
    static readonly Dictionary<string, XmlSerializer> serializers = new Dictionary<string, XmlSerializer>();

    #region Methods

    /// <summary>
    /// Deserializes a SOAP fault from the specified XML reader.
    /// </summary>
    /// <param name="reader">XML reader.</param>
    /// <returns>Server fault or null if the specified reader does not contain a valid fault element.</returns>
    public static ServerFault Deserialize(XmlReader reader)
    {
      return Deserialize(reader, null);
    }

    /// <summary>
    /// Deserializes a SOAP fault from the specified SOAP exception.
    /// </summary>
    /// <param name="e">SOAP exception.</param>
    /// <returns>Server fault or null if the specified SOAP exception does not contain a valid fault element.</returns>
    public static ServerFault Deserialize(System.Web.Services.Protocols.SoapException e)
    {
      return Deserialize(e, null);
    }

    /// <summary>
    /// Deserializes a SOAP fault from the specified XML reader.
    /// </summary>
    /// <param name="reader">XML reader.</param>
    /// <param name="ns">Namespace to use for deserialization as returned from Defaults.FaultSchemaNamespace or null (Nothing) to use the default.</param>
    /// <returns>Server fault or null if the specified reader does not contain a valid fault element.</returns>
    public static ServerFault Deserialize(XmlReader reader, string ns)
    {
      // Any failure, including a reader that is not on a matching fault element, yields null
      // instead of an exception.
      try
      {
        if (ns == null)
        {
          ns = DefaultNamespace;
        }

        XmlSerializer serializer;
        lock (serializers)
        {
          if (!serializers.TryGetValue(ns, out serializer))
          {
            serializer = new XmlSerializer(typeof(ServerFault), new XmlRootAttribute("fault") { Namespace = ns });
            serializers.Add(ns, serializer);
          }
        }
        return (ServerFault)serializer.Deserialize(reader);
      }
      catch
      {
        return null;
      }
    }

    /// <summary>
    /// Deserializes a SOAP fault from the specified SOAP exception.
    /// </summary>
    /// <param name="e">SOAP exception.</param>
    /// <param name="ns">Namespace to use for deserialization as returned from Defaults.FaultSchemaNamespace or null (Nothing) to use the default.</param>
    /// <returns>Server fault or null if the specified SOAP exception does not contain a valid fault element.</returns>
    public static ServerFault Deserialize(System.Web.Services.Protocols.SoapException e, string ns)
    {
      // Only the first child of the detail element is examined.
      return e != null && e.Detail != null && e.Detail.FirstChild != null ? Deserialize(new XmlNodeReader(e.Detail.FirstChild), ns) : null;
    }

    #endregion

    #region Properties

    /// <summary>
    /// Gets or sets the fault message.
    /// </summary>
    [XmlElement("message")]
    public string Message
    {
      get { return message; }
      set { message = value == null ? string.Empty : value; }
    }

    /// <summary>
    /// Gets or sets the name of the component that generated the fault.
    /// </summary>
    [XmlElement("source")]
    public string Source
    {
      get { return source; }
      set { source = value == null ? string.Empty : value; }
    }

    /// <summary>
    /// Gets or sets the fault reference number.
    /// </summary>
    [XmlElement("reference")]
    public string Reference
    {
      get { return reference; }
      set { reference = value == null ? string.Empty : value; }
    }

    #endregion
  }

  /// <summary>
  /// Encapsulates the current user context and provides users with a way to log in or out of RALDARO.
  /// </summary>
  public static class UserContext
  {
    /// <summary>
    /// Serialises changes to the current identity.
    /// </summary>
    private static readonly object LockObject = new object();

    /// <summary>
    /// The program's one principal. Mono does not hand the domain's thread principal to thread-pool and timer
    /// threads, so each thread is given this one when it first asks.
    /// </summary>
    private static NrPrincipal principal;

    #region Methods
    
    /// <summary>
    /// Initialises the user context.
    /// </summary>
    public static void Initialise()
    {
      // New threads start with this principal. The Principal getter covers threads that do not
      // receive it.
      principal = new NrPrincipal();
      AppDomain.CurrentDomain.SetThreadPrincipal(principal);
    }

    /// <summary>
    /// Gets the current thread's principal, the program's one principal once initialised, or null if the thread has no NrPrincipal.
    /// </summary>
    public static NrPrincipal Principal
    {
      get
      {
        // Replaces any principal that is not an NrPrincipal with the shared one. Before
        // Initialise, this can return null.
        if (!(Thread.CurrentPrincipal is NrPrincipal) && principal != null)
          Thread.CurrentPrincipal = principal;
        return Thread.CurrentPrincipal as NrPrincipal;
      }
    }

    #endregion

    #region Properties

    /// <summary>
    /// Gets the user's identity.
    /// </summary>
    public static NrIdentity CurrentIdentity
    {
      // Needs Initialise or an NrPrincipal on the thread. Without either, the fallback cast or the
      // Identity access throws.
      get { return (Principal ?? (NrPrincipal)Thread.CurrentPrincipal).Identity; }
      // Sets the identity on the principal, which every thread using the shared principal sees.
      private set { (Principal ?? (NrPrincipal)Thread.CurrentPrincipal).Identity = value; }
    }

    /// <summary>
    /// Gets the current username or null if access is not online.
    /// </summary>
    public static string CurrentUsername
    {
      // A reference comparison with the shared anonymous instance. A separately built anonymous
      // identity does not match.
      get { return CurrentIdentity != NrIdentity.AnonymousIdentity ? CurrentIdentity.Resource : null; }
    }

    /// <summary>
    /// Gets a value indicating whether the username was authenticated online.
    /// </summary>
    public static bool IsAuthenticatedOnline
    {
      get { return CurrentIdentity.AuthenticationType.Equals(NrIdentity.AuthenticationTypeOnline); }
    }

    #endregion

    #region Internal Methods

    public static void Clear()
    {
      lock (LockObject)
      {
        // The event is published inside the lock, so handlers run before another identity change
        // can start.
        CurrentIdentity = NrIdentity.AnonymousIdentity;
        SystemOptions.ApplicationEvents.Publish(new UserLoggedOut());
      }
    }

    internal static void UpdateUser(string user, SecurityTicket ticket)
    {
      if (user == null) throw new ArgumentNullException("user");
      if (ticket == null) throw new ArgumentNullException("ticket");

      lock (LockObject)
      {
        // Case-insensitive. The same user keeps the existing identity and its UserData, and only
        // the ticket changes. A different user gets a new RALDARO identity without the previous
        // UserData.
        if (String.Compare(CurrentIdentity.Resource, user, StringComparison.InvariantCultureIgnoreCase) != 0)
          CurrentIdentity = new NrIdentity(NrIdentityType.User, "RALDARO", user);
        CurrentIdentity.Ticket = ticket;
      }
    }

    internal static void UpdateUserData(IDictionary<string, object> userData)
    {
      if (userData == null) throw new ArgumentNullException("userData");

      // Belongs to the current identity and is lost when the identity is replaced.
      lock (LockObject)
        CurrentIdentity.UserData = userData;
    }
    #endregion
  }
}
