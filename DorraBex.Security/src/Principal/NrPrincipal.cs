using System;
using System.Security.Principal;

namespace DorraBex.Security.Principal
{
  /// <summary>
  /// Represents a RALDARO principal.
  /// </summary>
  [Serializable]
  public class NrPrincipal : IPrincipal
  {
    NrIdentity _identity;

    /// <summary>
    /// Initialises a new instance of the NrPrincipal class.
    /// </summary>
    public NrPrincipal()
    {
      // Starts with the shared anonymous instance. CurrentUsername compares against it by
      // reference.
      this.Identity = NrIdentity.AnonymousIdentity;
    }

    /// <summary>
    /// Gets or sets the current identity.
    /// </summary>
    public NrIdentity Identity
    {
      get { return this._identity; }
      set { this._identity = value; }
    }

    #region IPrincipal Members

    /// <summary>
    /// Returns the same field as the public property, so both views always agree.
    /// </summary>
    IIdentity IPrincipal.Identity
    {
      get { return _identity; }
    }

    /// <summary>
    /// Role checks are not supported.
    /// </summary>
    public bool IsInRole(string role)
    {
      throw new NotSupportedException();
    }
#endregion
  }
}
