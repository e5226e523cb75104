// Stand-in for the WSE 3.0 library (Microsoft.Web.Services3): key algorithms of security tokens,
// made by name (AES128, AES192, AES256) on System.Security.Cryptography.
using System.Security.Cryptography;

namespace Microsoft.Web.Services3.Security.Cryptography
{
	public abstract class KeyAlgorithm
	{
		/// <summary>
		/// Makes the algorithm of that name, or returns null for a name it does not know.
		/// </summary>
		public static KeyAlgorithm Create(string algorithm)
		{
			switch (algorithm)
			{
				case "AES128": return new SymmetricKeyAlgorithm(128);
				case "AES192": return new SymmetricKeyAlgorithm(192);
				case "AES256": return new SymmetricKeyAlgorithm(256);
				default: return null;
			}
		}
	}

	public class SymmetricKeyAlgorithm : KeyAlgorithm
	{
		private readonly SymmetricAlgorithm algorithm = Aes.Create();

		internal SymmetricKeyAlgorithm(int keySize)
		{
			algorithm.KeySize = keySize;
		}

		public byte[] KeyBytes
		{
			get { return algorithm.Key; }
			set { algorithm.Key = value; }
		}
	}
}
