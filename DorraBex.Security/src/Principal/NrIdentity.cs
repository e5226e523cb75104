using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Security.Principal;
using System.Runtime.ConstrainedExecution;
using DorraBex.Security.Authentication;
using DorraBex.Security.Credentials;

namespace DorraBex.Security.Principal
{
  /// <summary>
  /// Represents the identity of a RALDARO user.
  /// </summary>
  [Serializable]
  public sealed class NrIdentity : IIdentity
  {
    /// <summary>
    /// The ONLINE authentication type.
    /// </summary>
    public static readonly string AuthenticationTypeOnline = "ONLINE";

    /// <summary>
    /// The OFFLINE authentication type.
    /// </summary>
    public static readonly string AuthenticationTypeOffline = "OFFLINE";

    /// <summary>
    /// An anonymous identity.
    /// </summary>
    public static NrIdentity AnonymousIdentity = new NrIdentity("USER:\\anonymous");

    /// <summary>
    /// Set after login. AuthenticationType and IsAuthenticated depend on it, but it takes no part
    /// in equality or hashing.
    /// </summary>
    internal SecurityTicket Ticket;

    string realm;
    string resource;
    NrIdentityType identityType;
    private IDictionary<string, object> userData = null;

    /// <summary>
    /// Initialises a new instance of the class with the specified string.
    /// </summary>
    /// <param name="name">User name in the format TYPE:[REALM\]USER</param>
    public NrIdentity(string name)
    {
      if (name == null) throw new ArgumentNullException("name");
      if (name.Length == 0) InvalidNameFormatError();

      // Parses [TYPE:][REALM\]RESOURCE. "USER:RALDARO\Bob" gives type User, realm "RALDARO" and
      // resource "bob".
      int realmSep = name.IndexOf('\\');
      int typeSep = name.IndexOf(':');

      if (typeSep != -1)
      {
        // A colon after the backslash belongs to the resource, so the name has no type prefix.
        if (realmSep != -1 && realmSep < typeSep)
        {
          typeSep = -1;
        }
        else
        {
          string typeName = name.Substring(0, typeSep);
          try
          {
            // Case-insensitive, so "user:" and "USER:" both parse. An unknown name is rethrown as
            // an ArgumentException on "name".
            identityType = (NrIdentityType)Enum.Parse(typeof(NrIdentityType), typeName, true);
          }
          catch
          {
            throw new ArgumentException(string.Format("Unknown identity type \"{0}\".", typeName), "name");
          }
        }
      }
      else
      {
        identityType = NrIdentityType.User;
      }

      // Makes typeSep the start of the realm: 0 when there was no prefix, otherwise the index just
      // past the colon.
      typeSep++;

      if (realmSep != -1)
      {
        realm = name.Substring(typeSep, realmSep - typeSep);
      }
      else
      {
        realm = "";
        realmSep = typeSep;
      }

      realmSep++;

      // A name that ends at its separator, such as "USER:RALDARO\", has no resource and is
      // rejected.
      if (realmSep >= name.Length)
        InvalidNameFormatError();

      // This constructor lowercases the resource with the current culture, so parsed names compare
      // case-insensitively on the resource. The three-argument constructor stores the resource as
      // given.
      resource = name.Substring(realmSep).ToLower();
      if (resource.Length == 0)
        InvalidNameFormatError();
    }

    /// <summary>
    /// Initialises a new instance of the class with the specified resource type, realm and resource name.
    /// </summary>
    /// <param name="identityType">Resource type.</param>
    /// <param name="realm">Realm name.</param>
    /// <param name="resource">Resource name.</param>
    public NrIdentity(NrIdentityType identityType, string realm, string resource)
    {
      // realm may be empty but not null. It must not contain a backslash, because Name joins realm
      // and resource with one.
      if (realm == null)
        throw new ArgumentNullException("realm");

      if (resource == null)
        throw new ArgumentNullException("resourceName");

      if (resource.Length == 0)
        throw new ArgumentException("resourceName cannot be empty.", resource);

      if (!Enum.IsDefined(typeof(NrIdentityType), identityType))
        throw new ArgumentOutOfRangeException("resourceType", identityType, "Invalid resource type.");

      if (realm.IndexOf('\\') != -1)
        throw new ArgumentException("Illegal character in realm.", "realm");
      
      this.realm = realm;
      this.resource = resource;
      this.identityType = identityType;
    }

    /// <summary>
    /// Always throws. Callers use it as a statement.
    /// </summary>
    private void InvalidNameFormatError()
    {
      throw new ArgumentException("name is not in the correct format [TYPE:][REALM\\]RESOURCE", "name");
    }

    #region Properties

    /// <summary>
    /// Gets the resource name for the current identity, typically this is the username.
    /// </summary>
    public string Resource
    {
      get { return resource; }
    }

    /// <summary>
    /// Gets the type of the resource.
    /// </summary>
    public NrIdentityType IdentityType
    {
      get { return identityType; }
    }

    /// <summary>
    /// Gets the resource realm.
    /// </summary>
    public string Realm
    {
      get { return realm; }
    }


    
    /// <summary>
    /// Gets the userData dictionary.
    /// </summary>
    public IDictionary<string, object> UserData
    {
      get { return userData; }
      internal set { userData = value; }
    }

    /// <summary>
    /// Gets an encryption key for the current identity, or null if none is available.
    /// </summary>
    public string UserEncryptionKey
    {
      get 
      {
        CredentialsMoniker userKeyMoniker = new CredentialsMoniker("RALDARO.UserSpecificKey", CredentialsFormat.PlainText);
        // Looks up the key under the moniker's string form. A stored value that is not a string
        // gives null.
        return (UserData != null && UserData.ContainsKey(userKeyMoniker.ToString()) ? UserData[userKeyMoniker.ToString()] as string : null);
      }
    }

    #endregion

    /// <summary>
    /// Gets the type of authentication used for the current identity.
    /// </summary>
    public string AuthenticationType
    {
      get
      {
        // No ticket gives an empty string. A ticket without a server ticket counts as offline.
        if (Ticket == null)
          return string.Empty;

        if (Ticket.ServerTicket == null || Ticket.ServerTicket.Length == 0)
          return AuthenticationTypeOffline;

        return AuthenticationTypeOnline;
      }
    }
        
    /// <summary>
    /// Gets a value indicating whether the user is authenticated.
    /// </summary>
    public bool IsAuthenticated
    {
      // True only when a ticket is present and carries the Session flag.
      get { return Ticket != null && (Ticket.Flags & TicketFlags.Session) == TicketFlags.Session; }
    }
    
    private int hashCode = -1;

    /// <summary>
    /// Gets the name of the current user.
    /// </summary>
    public string Name
    {
      // Type User, realm "RALDARO" and resource "bob" give "USER:RALDARO\bob".
      get { return string.Format("{0:s}:{1:s}\\{2:s}", identityType.ToString().ToUpper(), realm, resource); }
    }

    /// <summary>
    /// Gets the hash code of the current identity.
    /// </summary>
    /// <returns>Hash code.</returns>
    public override int GetHashCode()
    {
      // -1 marks "not computed", so a computed -1 becomes int.MaxValue. The fields never change
      // after construction, so the cached value stays valid.
      if (hashCode == -1)
      {
        hashCode = 1;
        hashCode = 31 * hashCode + (realm == null ? 0 : realm.GetHashCode());
        hashCode = 31 * hashCode + (resource == null ? 0 : resource.GetHashCode());
        hashCode = 31 * hashCode + ((int)identityType);

        if (hashCode == -1)
        {
          hashCode = int.MaxValue;
        }
      }

      return hashCode;
    }

    /// <summary>
    /// Determines whether the specified object is equal to the current object.
    /// </summary>
    /// <param name="obj">Object to compare with the current object.</param>
    /// <returns>Value indicating whether the current object and specified object are equal.</returns>
    public override bool Equals(object obj)
    {
      // Compares type, realm and resource with case-sensitive string equality, matching
      // GetHashCode. Ticket and UserData are ignored.
      if (this == obj) return true;
      NrIdentity identity = obj as NrIdentity;
      if (identity == null) return false;
      return (identityType == identity.identityType)
           && (object.Equals(realm, identity.realm))
           && (object.Equals(resource, identity.resource));
    }
}
}
