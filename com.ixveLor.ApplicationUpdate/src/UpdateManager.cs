/*
 * Asks the registered CheckForUpdates handlers for a server update manifest and turns it into an
 * UpdateSession. It also offers static helpers that encrypt and decrypt strings with Rijndael in
 * CBC mode. CheckForUpdate returns null when the handlers leave no manifest.
 */
using System;
using System.Reflection;
using System.Text;
using System.Security.Cryptography;
using System.IO;
using com.ixveLor.ApplicationUpdate.Configuration;

namespace com.ixveLor.ApplicationUpdate
{
	public class UpdateManager
	{
		public event CheckForUpdatesEventHandler CheckForUpdates;

		#region Cryptography Methods

		/// <summary>
		/// Builds a new provider on every call, with the IV and key taken from fixed 16-byte GUID
		/// arrays, so Encrypt and Decrypt always use the same settings.
		/// </summary>
		static RijndaelManaged GetCryptographer()
		{
			RijndaelManaged provider = new RijndaelManaged();
			provider.IV = new Guid( "{00000000-0000-0000-0000-000000000001}" ).ToByteArray();
			provider.Key = new Guid( "{00000000-0000-0000-0000-000000000002}" ).ToByteArray();
			provider.Mode = CipherMode.CBC;
			
			return provider;
		}
		/// <summary>
		/// Encodes the string as UTF-16 and encrypts it, with FlushFinalBlock writing the padded
		/// last block. Only memoryStream.Length bytes are Base64-encoded, because GetBuffer can
		/// return unused trailing capacity.
		/// </summary>
		public static string Encrypt( string value )
		{			
			MemoryStream	memoryStream	= new MemoryStream();
			CryptoStream	cryptoStream	= new CryptoStream( memoryStream, GetCryptographer().CreateEncryptor(), CryptoStreamMode.Write );
			byte[]			valueBytes		= Encoding.Unicode.GetBytes( value ); 
				
			cryptoStream.Write( valueBytes, 0, valueBytes.Length );
			cryptoStream.FlushFinalBlock();
				
			return Convert.ToBase64String( memoryStream.GetBuffer(), 0, (int)memoryStream.Length );
		}
		/// <summary>
		/// Reverses Encrypt. It reads decrypted bytes in chunks of up to 4096 and decodes each
		/// chunk as UTF-16.
		/// </summary>
		internal static string Decrypt( string value )
		{		 
			MemoryStream	memoryStream	= new MemoryStream( Convert.FromBase64String( value ) );
			CryptoStream	cryptoStream	= new CryptoStream( memoryStream, GetCryptographer().CreateDecryptor(), CryptoStreamMode.Read );					
			StringBuilder   stringBuilder	= new StringBuilder();
			byte[]			buffer			= new byte[4096];
			int				bytesRead		= cryptoStream.Read( buffer, 0, buffer.Length );
			while( bytesRead != 0 )
			{			
				stringBuilder.Append( Encoding.Unicode.GetString( buffer, 0, bytesRead ) );
				bytesRead = cryptoStream.Read( buffer, 0, buffer.Length );
			}
				
			return stringBuilder.ToString();
		}

		#endregion

		public UpdateSession CheckForUpdate( AssemblyName assemblyName )
		{
			com.ixveLor.ApplicationUpdate.Configuration.Manifest manifest = FetchServerUpdateManifest();
			if( manifest == null )
				return null;

			return UpdateSession.CreateSession( assemblyName, manifest, true );
		}
		/// <summary>Gets the latest update manifest from the registered handler.</summary>
		com.ixveLor.ApplicationUpdate.Configuration.Manifest FetchServerUpdateManifest()
		{	
			// Throws when no handler is registered, instead of returning null.
			if( CheckForUpdates == null )
				throw new NullReferenceException( "ApplicationUpdate.CheckForUpdates event has no registration (the Facade should be registered)." );

			// Every handler gets the same args object, and whatever UpdateManifest holds after all
			// of them have run is returned.
			CheckForUpdatesEventArgs args = new CheckForUpdatesEventArgs( null );
			CheckForUpdates( this, args );
			
			return args.UpdateManifest;
		}
	}

}
