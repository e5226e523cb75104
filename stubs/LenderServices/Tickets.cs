// Stand-in for the lender's sign-in service: the server side of the program's ticket format and cryptography
// (the client side is AuthenticationHandler, ClientTicketData, AuthenticatorSerializer, InteropWriter/-Reader,
// KeyEncoder, PasswordCredentials, PersonalInfoCredentials and NrSecurityToken of DorraBex.Security).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace LenderServices
{
	/// <summary>The typed interop stream: "ISV" and version 1, then each value as a type code and big-endian data.</summary>
	public sealed class InteropWriter
	{
		private readonly Stream stream;
		private bool headerWritten;

		public InteropWriter(Stream stream)
		{
			this.stream = stream;
		}

		private void Code(byte code)
		{
			if (!headerWritten)
			{
				headerWritten = true;
				stream.Write(new byte[] { (byte)'I', (byte)'S', (byte)'V', 1 }, 0, 4);
			}
			stream.WriteByte(code);
		}

		private void Raw(long value, int bytes)
		{
			for (int i = bytes - 1; i >= 0; i--)
				stream.WriteByte((byte)(value >> (8 * i)));
		}

		public void Write(int value)
		{
			Code(0x02);
			Raw(value, 4);
		}

		public void Write(long value)
		{
			Code(0x03);
			Raw(value, 8);
		}

		public void Write(byte[] value)
		{
			Code(0x19);
			Raw(value == null ? -1 : value.Length, 4);
			if (value != null)
				stream.Write(value, 0, value.Length);
		}

		public void WriteUtf(string value)
		{
			Code(0x0b);
			byte[] bytes = value == null ? null : Encoding.UTF8.GetBytes(value);
			Raw(bytes == null ? -1 : bytes.Length, 4);
			if (bytes != null)
				stream.Write(bytes, 0, bytes.Length);
		}
	}

	public sealed class InteropReader
	{
		private readonly Stream stream;
		private bool headerRead;

		public InteropReader(Stream stream)
		{
			this.stream = stream;
		}

		private byte[] Bytes(int count)
		{
			byte[] buffer = new byte[count];
			int read = 0;
			while (read < count)
			{
				int n = stream.Read(buffer, read, count - read);
				if (n <= 0)
					throw new InvalidDataException("Unexpected end of interop stream.");
				read += n;
			}
			return buffer;
		}

		private void Code(byte expected)
		{
			if (!headerRead)
			{
				headerRead = true;
				byte[] header = Bytes(4);
				if (header[0] != 'I' || header[1] != 'S' || header[2] != 'V' || header[3] != 1)
					throw new InvalidDataException("Invalid interop stream header.");
			}
			if (Bytes(1)[0] != expected)
				throw new InvalidDataException("Unexpected interop type code.");
		}

		private long Raw(int count)
		{
			long value = 0;
			foreach (byte b in Bytes(count))
				value = (value << 8) | b;
			return value;
		}

		public int ReadInt32()
		{
			Code(0x02);
			return (int)Raw(4);
		}

		public long ReadInt64()
		{
			Code(0x03);
			return Raw(8);
		}

		public byte[] ReadBytes()
		{
			Code(0x19);
			int length = (int)Raw(4);
			return length < 0 ? null : Bytes(length);
		}

		public string ReadUtf(int maxLength = 4096)
		{
			Code(0x0b);
			int length = (int)Raw(4);
			if (length < 0)
				return null;
			if (length > maxLength)
				throw new InvalidDataException("Interop string too long.");
			return Encoding.UTF8.GetString(Bytes(length));
		}
	}

	/// <summary>An authenticator of the program: TIMESTAMP (UTC, ddMMyyyyHHmmss + milliseconds) or USER (a name).</summary>
	public sealed class Authenticator
	{
		public const string TimeStampFormat = "ddMMyyyyHHmmss";

		public string Moniker;
		public string Value;

		public static Authenticator TimeStamp(DateTime utc)
		{
			return new Authenticator { Moniker = "TIMESTAMP", Value = utc.ToString(TimeStampFormat, CultureInfo.InvariantCulture) + utc.Millisecond.ToString("d3", CultureInfo.InvariantCulture) };
		}

		public DateTime Time
		{
			get
			{
				return DateTime.ParseExact(Value.Substring(0, TimeStampFormat.Length), TimeStampFormat, CultureInfo.InvariantCulture, DateTimeStyles.AssumeUniversal | DateTimeStyles.AdjustToUniversal)
					.AddMilliseconds(int.Parse(Value.Substring(TimeStampFormat.Length, 3), CultureInfo.InvariantCulture));
			}
		}

		/// <summary>Writes the program's "Authenticator[]" stream.</summary>
		public static void Serialize(Stream stream, IEnumerable<Authenticator> authenticators)
		{
			var writer = new InteropWriter(stream);
			var list = authenticators.ToList();
			writer.WriteUtf("Authenticator[]");
			writer.Write(list.Count);
			foreach (Authenticator a in list)
			{
				writer.WriteUtf(a.Moniker);
				writer.WriteUtf(a.Value);
			}
		}

		public static List<Authenticator> Deserialize(Stream stream)
		{
			var reader = new InteropReader(stream);
			if (reader.ReadUtf(15) != "Authenticator[]")
				throw new InvalidDataException("Invalid authenticator stream.");
			int count = reader.ReadInt32();
			if (count < 0 || count > 32)
				throw new InvalidDataException("Invalid authenticator count.");
			var result = new List<Authenticator>();
			for (int i = 0; i < count; i++)
			{
				var a = new Authenticator { Moniker = reader.ReadUtf(64), Value = reader.ReadUtf() };
				if (a.Moniker != "TIMESTAMP" && a.Moniker != "USER")
					throw new InvalidDataException("Unknown authenticator " + a.Moniker + ".");
				result.Add(a);
			}
			return result;
		}
	}

	/// <summary>The cryptography both sides share: Rijndael, ECB, zero padding; keys from credentials as KeyEncoder makes them.</summary>
	public static class TicketCrypto
	{
		private static SymmetricAlgorithm Algorithm(byte[] key)
		{
			SymmetricAlgorithm algorithm = Rijndael.Create();
			algorithm.Mode = CipherMode.ECB;
			algorithm.Padding = PaddingMode.Zeros;
			algorithm.Key = key;
			return algorithm;
		}

		public static byte[] Encrypt(byte[] key, byte[] data)
		{
			using (SymmetricAlgorithm algorithm = Algorithm(key))
			using (ICryptoTransform transform = algorithm.CreateEncryptor())
				return transform.TransformFinalBlock(data, 0, data.Length);
		}

		public static byte[] Decrypt(byte[] key, byte[] data)
		{
			using (SymmetricAlgorithm algorithm = Algorithm(key))
			using (ICryptoTransform transform = algorithm.CreateDecryptor())
				return transform.TransformFinalBlock(data, 0, data.Length);
		}

		/// <summary>The "Sha" credentials format: the Base64 text of the SHA-1 of the plain text's UTF-8 bytes.</summary>
		public static string Sha(string plainText)
		{
			using (SHA1 sha = SHA1.Create())
				return Convert.ToBase64String(sha.ComputeHash(Encoding.UTF8.GetBytes(plainText)));
		}

		/// <summary>KeyEncoder.EncodeKey(key, null, "SHA-256", 32, 1): one SHA-256 of the key material.</summary>
		public static byte[] EncodeKey(byte[] material)
		{
			using (SHA256 sha = SHA256.Create())
				return sha.ComputeHash(material);
		}

		/// <summary>The key of password credentials in the Sha format: their encoding is the UTF-8 of the Sha text.</summary>
		public static byte[] PasswordKey(string password)
		{
			return EncodeKey(Encoding.UTF8.GetBytes(Sha(password)));
		}

		/// <summary>The key of personal information credentials in the Sha format: question and Sha answer of each item, by question.</summary>
		public static byte[] PersonalInfoKey(IEnumerable<KeyValuePair<string, string>> questionsAndAnswers)
		{
			var material = new StringBuilder();
			foreach (var item in questionsAndAnswers.OrderBy(q => q.Key, StringComparer.Ordinal))
				material.Append(item.Key).Append(Sha(item.Value));
			return EncodeKey(Encoding.UTF8.GetBytes(material.ToString()));
		}

		public static byte[] RandomKey()
		{
			byte[] key = new byte[32];
			using (var random = RandomNumberGenerator.Create())
				random.GetBytes(key);
			return key;
		}

		public static List<Authenticator> DecryptAuthenticators(byte[] key, byte[] data)
		{
			using (var stream = new MemoryStream(Decrypt(key, data)))
				return Authenticator.Deserialize(stream);
		}

		/// <summary>The client ticket data: the authenticators, then (in a second interop stream) the session key and the properties.</summary>
		public static byte[] ClientTicketData(byte[] key, byte[] sessionKey, IDictionary<string, string> properties)
		{
			using (var stream = new MemoryStream())
			{
				Authenticator.Serialize(stream, new[] { Authenticator.TimeStamp(DateTime.UtcNow) });
				var writer = new InteropWriter(stream);
				writer.Write(sessionKey);
				writer.Write(properties.Count);
				foreach (var property in properties)
				{
					writer.WriteUtf(property.Key);
					writer.WriteUtf(property.Value);
				}
				return Encrypt(key, stream.ToArray());
			}
		}
	}

	/// <summary>
	/// What the server ticket holds, sealed with the stand-in's own key (AES-CBC and HMAC-SHA256, kept in the work
	/// folder): the user, the kind of ticket (Initial after the password, Session after the answer), its session key
	/// and its expiry. Only the stand-in can open it; the client hands it back unchanged.
	/// </summary>
	public sealed class ServerTicket
	{
		public const int Initial = 0x01;
		public const int Session = 0x02;

		public string User;
		public int Flags;
		public byte[] SessionKey;
		public DateTime ExpiresUtc;

		private static byte[] serverKey;
		private static readonly object KeyLock = new object();

		/// <summary>The stand-in's ticket key: made once and kept in the work folder, so tickets outlive a restart.</summary>
		public static void LoadKey(Store store)
		{
			lock (KeyLock)
			{
				if (serverKey != null)
					return;
				string path = store.WorkPath("ticket.key");
				if (!File.Exists(path))
					File.WriteAllBytes(path, TicketCrypto.RandomKey().Concat(TicketCrypto.RandomKey()).ToArray());
				serverKey = File.ReadAllBytes(path);
			}
		}

		public byte[] Seal()
		{
			byte[] plain;
			using (var stream = new MemoryStream())
			{
				var writer = new InteropWriter(stream);
				writer.WriteUtf(User);
				writer.Write(Flags);
				writer.Write(SessionKey);
				writer.Write(ExpiresUtc.Ticks);
				plain = stream.ToArray();
			}
			using (Aes aes = Aes.Create())
			{
				aes.Key = serverKey.Take(32).ToArray();
				aes.GenerateIV();
				byte[] cipher;
				using (ICryptoTransform transform = aes.CreateEncryptor())
					cipher = aes.IV.Concat(transform.TransformFinalBlock(plain, 0, plain.Length)).ToArray();
				using (var hmac = new HMACSHA256(serverKey.Skip(32).ToArray()))
					return cipher.Concat(hmac.ComputeHash(cipher)).ToArray();
			}
		}

		/// <summary>Opens a sealed ticket; null when it was not made by this stand-in or was altered.</summary>
		public static ServerTicket Open(byte[] sealedTicket)
		{
			if (sealedTicket == null || sealedTicket.Length < 16 + 16 + 32)
				return null;
			byte[] cipher = sealedTicket.Take(sealedTicket.Length - 32).ToArray();
			using (var hmac = new HMACSHA256(serverKey.Skip(32).ToArray()))
				if (!hmac.ComputeHash(cipher).SequenceEqual(sealedTicket.Skip(cipher.Length)))
					return null;
			using (Aes aes = Aes.Create())
			{
				aes.Key = serverKey.Take(32).ToArray();
				aes.IV = cipher.Take(16).ToArray();
				byte[] plain;
				using (ICryptoTransform transform = aes.CreateDecryptor())
					plain = transform.TransformFinalBlock(cipher, 16, cipher.Length - 16);
				var reader = new InteropReader(new MemoryStream(plain));
				return new ServerTicket { User = reader.ReadUtf(), Flags = reader.ReadInt32(), SessionKey = reader.ReadBytes(), ExpiresUtc = new DateTime(reader.ReadInt64(), DateTimeKind.Utc) };
			}
		}
	}
}
