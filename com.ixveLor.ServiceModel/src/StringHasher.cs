/*
 * Computes a 32-bit FNV-1a hash over a string's UTF-16 chars, one whole char per step; a null
 * string yields 0.
 */
namespace com.ixveLor.ServiceModel
{
	sealed internal class StringHasher
	{
		static internal uint ComputeStringHash(string s)
		{
			uint hash = 0;
			if (s != null)
			{
				hash = 2166136261u;
				for (int i = 0; i < s.Length; i++)
				{
					hash = ((uint)s[i] ^ hash) * 16777619u;
				}
			}
			return hash;
		}
	}
}
