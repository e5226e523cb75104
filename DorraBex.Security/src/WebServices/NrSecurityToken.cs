using System;
using System.Xml;
using Microsoft.Web.Services3.Security.Cryptography;
using Microsoft.Web.Services3.Security.Tokens;
using Microsoft.Web.Services3.Security;

using DorraBex.Security.Authentication;
using DorraBex.Security.Interop;
using DorraBex.Security.Cryptography;
using System.Security.Cryptography;
using System.IO;
using System.Windows.Forms;
using DorraBex.Security.Principal;
using System.Threading;
using DorraBex.Utilities.Events;
using DorraBex.Shared.Utilities;



namespace DorraBex.Security.WebServices
{
  /// <summary>
  /// Encapsulates a RALDARO security token within an XML document.
  /// </summary>
  public class NrSecurityToken : BinarySecurityToken
  {
    /// <summary>
    /// Represents the RALDARO security token type in XML.
    /// </summary>
    public static readonly string NrSecurityTokenType = "http://www.ixvelor.com/NrSecurityToken/2007/03";
    /// <summary>
    /// Stays null when the ticket has no session key.
    /// </summary>
    private SymmetricKeyAlgorithm key;
    private LifeTime lifeTime;
    /// <summary>
    /// -1 means not yet computed.
    /// </summary>
    private int hashCode = -1;

    /// <summary>
    /// Initialises a new instance of the class from the specified XML element.
    /// </summary>
    /// <param name="element">XML element.</param>
    public NrSecurityToken(XmlElement element)
       : base(element, NrSecurityTokenType)
    {
    }

    /// <summary>
    /// Initialises a new instance of the class with the specified principal and lifetime in seconds.
    /// </summary>
    public NrSecurityToken()
      : this(UserContext.Principal, 300)
    { }

    /// <summary>
    /// Initialises a new instance of the class with the specified principal and time to live.
    /// </summary>
    /// <param name="timeToLive">Token lifetime in seconds.</param>
    public NrSecurityToken(NrPrincipal principal, int timeToLive)
      : this(principal.Identity.Ticket, timeToLive)
    {
    }

    /// <summary>
    /// Initialises a new instance of the class with the specified security ticket and time to live.
    /// </summary>
    /// <param name="ticket">Security ticket.</param>
    /// <param name="timeToLive">Token time to live in seconds.</param>
    public NrSecurityToken(SecurityTicket ticket, int timeToLive)
       : base(NrSecurityTokenType)
    {
      
      if (ticket == null) throw new ArgumentNullException("ticket");

      // The key size in bits comes from the session key length: 16 bytes selects "AES128" and 32
      // bytes selects "AES256".
      if (ticket.ClientData.SessionKey != null && ticket.ClientData.SessionKey.Length > 0)
      {
        int keySize = ticket.ClientData.SessionKey.Length * 8;

        try
        {
          key = (SymmetricKeyAlgorithm)KeyAlgorithm.Create(string.Format(System.Globalization.CultureInfo.InvariantCulture, "AES{0:d}", keySize));

          if (key != null)
          {
            key.KeyBytes = ticket.ClientData.SessionKey;
          }
        }
        catch
        {
          // Any failure creating or keying the algorithm surfaces as an ArgumentException.
          throw new ArgumentException("Session key size not unsupported.");
        }
      }

      // Uses the local clock. If the token would outlive the ticket, the user is warned and the
      // process exits with code 1 instead of throwing.
      DateTime timeout = DateTime.Now.AddSeconds(timeToLive);
      if (timeout > ticket.Expires)
      {

        MessageBox.Show("We are unable to log you into BRITERIO as the time and/or date settings on your Computer are incorrect. \nPlease amend these and retry logging into BRITERIO. \nIf you require further assistance contact your Firms IT representative.", "Warning",
        MessageBoxButtons.OK, 
        MessageBoxIcon.Warning);
        Environment.Exit(1);
        return;
      }

      lifeTime = new LifeTime(timeout);


      // RawData is the server name as a UTF string, then the server ticket, then the encrypted
      // authenticator, all written with InteropWriter.
      InitializeRawData(ticket);
    }


    private void InitializeRawData(SecurityTicket ticket)
    {
      // Encrypt authenticators using session key if specified
      byte[] sessionKey = ticket.ClientData.SessionKey;

      byte[] data;

      if (sessionKey != null && sessionKey.Length > 0)
      {
        // Serialize authenticators
        using (MemoryStream memStream = new MemoryStream())
        {
          // The authenticator carries the server timestamp, not the local clock.
          AuthenticatorSerializer.Serialize(memStream, new TimeStampAuthenticator(ServerTimeStamp.Instance.TimeStamp));
          data = memStream.ToArray();
        }

        SymmetricAlgorithm aes = SymmetricAlgorithm.Create("Rijndael");
        // Padding and mode must match the receiver's decryption. ECB takes no IV, and zero padding
        // fills the last block with zero bytes.
        aes.Padding = PaddingMode.Zeros;
        aes.Mode = CipherMode.ECB;
        aes.Key = sessionKey;

        data = CryptographyUtility.Encrypt(data, aes.CreateEncryptor());
      }
      else
      {
        // Without a session key, an empty array takes the authenticator's place.
        data = new byte[0];
      }
      
      // Write data
      using (MemoryStream ms = new MemoryStream())
      {
        InteropWriter writer = new InteropWriter(ms);
        writer.WriteUtf(ticket.Server.Name);
        writer.Write(ticket.ServerTicket);
        writer.Write(data);
        writer.Flush();

        RawData = ms.ToArray();
      }
    }

    /// <summary>
    /// Gets a value indicating whether the current time stamp is within bounds.
    /// </summary>
    public override bool IsCurrent
    {
      get { return lifeTime.IsCurrent; }
    }

    /// <summary>
    /// Gets a value indicating whether data encryption is supported by this token.
    /// </summary>
    public override bool SupportsDataEncryption
    {
      get { return true; }
    }

    /// <summary>
    /// Gets a value indicating whether digital signtuares are supported by this token.
    /// </summary>
    public override bool SupportsDigitalSignature
    {
      get { return true; }
    }

    /// <summary>
    /// Gets the crypt algorithm associated with this token.
    /// </summary>
    public override KeyAlgorithm Key
    {
      get { return key; }
    }

    /// <summary>
    /// Determines whether the specified object is equal to the current object.
    /// </summary>
    /// <param name="token">Object to compare with the current object.</param>
    /// <returns>Value indicating whether the current object and specified object are equal.</returns>
    public override bool Equals(SecurityToken token)
    {
      if (token == null)
      {
        return false;
      }

      NrSecurityToken t = token as NrSecurityToken;

      if (t == null)
      {
        return false;
      }

      // Equality is byte-for-byte on RawData. Hash codes act only as a quick reject, and only when
      // both are already computed.
      if (t.RawData == null && this.RawData == null)
      {
        return true;
      }

      if (t.RawData == null || this.RawData == null)
      {
        return false;
      }

      if (t.RawData.Length != this.RawData.Length)
      {
        return false;
      }

      if (t.hashCode != -1 && this.hashCode != -1 && t.hashCode != this.hashCode)
      {
        return false;
      }

      for (int i = t.RawData.Length - 1; i > -1; i--)
      {
        if (t.RawData[i] != this.RawData[i])
        {
          return false;
        }
      }

      return true;
    }

    /// <summary>
    /// Returns the hash code for the current instance.
    /// </summary>
    /// <returns>Hash code.</returns>
    public override int GetHashCode()
    {
      if (hashCode == -1 && this.RawData != null)
      {
        // Derived from the MD5 digest of RawData, so equal RawData gives equal hashes.
        hashCode = Convert.ToBase64String(System.Security.Cryptography.MD5.Create().ComputeHash(this.RawData)).GetHashCode();
      }

      // Used when there is no RawData or the computed hash is -1, so -1 is never returned.
      if (hashCode == -1)
      {
        hashCode = 1;
      }

      
      return hashCode;
    }

    /// <summary>
    /// Creates a valid security token for the currently logged in user.
    /// </summary>
    /// <returns>Security token.</returns>
    public static string CreateSecurityToken()
    {
      // Builds a token for the current thread's principal with a 300-second lifetime.
      return Convert.ToBase64String(new NrSecurityToken().RawData);
    }
  }
}
