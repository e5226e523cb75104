/*
 * Writes and reads the authenticator block carried in ticket data: a UTF header, a 32-bit count,
 * then, for each authenticator, its moniker string and its data. Serialize takes the moniker from
 * the type's AuthenticatorAttribute and handles only timestamp and user authenticators.
 * Deserialize switches on the literal TIMESTAMP and USER monikers and returns the objects in
 * stream order. ClientTicketData.Deserialize reads this block first and keeps reading the same
 * stream after it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Runtime.Serialization;
using DorraBex.Security.Interop;

namespace DorraBex.Security.Authentication
{
	internal class AuthenticatorSerializer
	{
#pragma warning disable 0618 

		/// <summary>
		/// A timestamp is written as these 14 characters plus a zero-padded 3-digit millisecond
		/// count, 17 characters in all; for example, 7 ms becomes "007".
		/// </summary>
		public const string TimeStampFormat = "ddMMyyyyHHmmss";

		public static readonly string StreamHeader = "Authenticator[]";

		public static void Serialize(Stream stream, params object[] authenticators)
		{
			Serialize(stream, (ICollection) authenticators);
		}

		public static void Serialize(Stream stream, ICollection authenticators)
		{
			if (stream == null) 
			{
				throw new ArgumentNullException("stream");
			}

			if (authenticators == null) 
			{
				throw new ArgumentNullException("authenticators");
			}

			InteropWriter writer = new InteropWriter(stream);

			// Write the header.
			writer.WriteUtf(StreamHeader);

			// Write the number of authenticators.
			writer.Write(authenticators.Count);

			// Write each of the authenticators.
			foreach (object authenticator in authenticators)
			{
				// The count is already written, so a null or unsupported element throws after part
				// of the block is in the stream.
				if (authenticator == null) 
				{
					throw new ArgumentException("Authenticator array cannot contain null elements.", "authenticators");
				}
				
				Type type = authenticator.GetType();

				AuthenticatorAttribute authenticatorAttribute = AuthenticatorAttribute.Find(type);
				if (authenticatorAttribute == null)
				{
					throw new ArgumentException(
						string.Format("Authenticator attribute could not be found for type {0:s}.", authenticator.GetType().Name));
				}

				// Write the authenticator moniker.
				writer.WriteUtf(authenticatorAttribute.Moniker);

				// Write the authenticator data.
				TimeStampAuthenticator timeStampAuthenticator = authenticator as TimeStampAuthenticator;
				if (timeStampAuthenticator != null)
				{
					// Formatting with TimeStampFormat drops the milliseconds, so they are appended
					// separately with {0:d3}.
					writer.WriteUtf(
						timeStampAuthenticator.TimeStamp.ToString(TimeStampFormat, CultureInfo.InvariantCulture) + 
						string.Format(CultureInfo.InvariantCulture, "{0:d3}", timeStampAuthenticator.TimeStamp.Millisecond));
				}
				else 
				{
					UserAuthenticator userAuthenticator = authenticator as UserAuthenticator;
					if (userAuthenticator != null)
					{
						writer.WriteUtf(userAuthenticator.UserName);
					}
					else
					{ 
						throw new SerializationException(
							string.Format("Unsupport authenticator type \"{0:s}\".", type.Name));
					}
				}
			}
		}

		public static object[] Deserialize(Stream stream)
		{
			if (stream == null) 
			{
				throw new ArgumentNullException("stream");
			}

			InteropReader reader = new InteropReader(stream);

			// Make sure the header is valid.
			string header = reader.ReadUtf(StreamHeader.Length);
			// Reads exactly as many characters as the header has, so any other leading text fails
			// here.
			if (!header.Equals(StreamHeader))
			{
				throw new SerializationException("Invalid header.");
			}

			// Get the number of authenticators.  Make sure that the count is valid.
			int authenticatorCount = reader.ReadInt32();
			// Caps the count at 32 to bound how much is read; a negative count passes this check
			// and yields an empty array.
			if (authenticatorCount > 32)
			{
				throw new SerializationException(
					"Stream contains more than the maximum allowed number of evidence elements.");
			}

			// Create an array list to hold the evidence.
			ArrayList authenticators = new ArrayList();

			// Loop, reading each of the authenticators from the stream.
			for (int i = 0; i < authenticatorCount; i++)
			{
				string moniker = reader.ReadUtf();

				// Read the authenticator data.
				switch (moniker)
				{
					case "TIMESTAMP":
						// Reads the fixed 17-character timestamp, and the length check below
						// rejects a shorter result.
						string timeStampAuthenticatorData = reader.ReadUtf(TimeStampFormat.Length + 3);
						if (timeStampAuthenticatorData.Length != TimeStampFormat.Length + 3)
						{
							throw new SerializationException("Corrupt data stream.");
						}

						// The first 14 characters are parsed with the invariant culture and the
						// last 3 are added as milliseconds, which reverses the way Serialize
						// builds the string.
						DateTime timeStamp = DateTime.ParseExact(
							timeStampAuthenticatorData.Substring(0, TimeStampFormat.Length), 
							TimeStampFormat,
							CultureInfo.InvariantCulture).
							AddMilliseconds(
								int.Parse(
									timeStampAuthenticatorData.Substring(TimeStampFormat.Length, 3)));

						authenticators.Add(new TimeStampAuthenticator(timeStamp));
					break;

					case "USER":
						authenticators.Add(new UserAuthenticator(reader.ReadUtf()));
					break;

					// Any other moniker throws; its data has no length prefix, so reading could
					// not continue past it.
					default:
			            throw new SerializationException(
				            string.Format("Unknown authenticator moniker \"{0:s}\".", moniker));
				}

			}

			return authenticators.ToArray();
		}
	}
}
