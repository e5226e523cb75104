/*
 * Collects files under a directory using include and exclude wildcard patterns, hashes text,
 * streams and file sets with MD5, and renders digests as hex. A set of files is hashed by hashing
 * each file and then hashing the joined per-file digests, so the result depends on file order.
 * SortFiles gives a stable order by full path for callers that ask for it.
 */
namespace com.ixveLor.ApplicationUpdate.ActivePatch
{
	using System;
	using System.IO;
	using System.Security.Cryptography;
	using System.Collections;
	using System.Globalization;
	using System.Text;

	public sealed class PatchUtility
	{
		/// <summary>
		/// Orders FileInfo objects by full path, ignoring case under the invariant culture, so the
		/// order does not depend on the current culture.
		/// </summary>
		private class FileNameComparer : IComparer
		{
			public int Compare(object x, object y)
			{
				return internalComparer.Compare(((FileInfo)x).FullName, ((FileInfo)y).FullName);
			}

			private CaseInsensitiveComparer internalComparer = new CaseInsensitiveComparer(CultureInfo.InvariantCulture);
		}

		private PatchUtility()
		{
		}

		/// <summary>
		/// A directory that does not exist adds nothing. A directory's own files are added before
		/// those of its subdirectories, which are visited depth-first.
		/// </summary>
		private static void AddFiles(ArrayList list, DirectoryInfo directory, string pattern, bool recurse)
		{
			if (!directory.Exists)
			{
				return;
			}
			list.AddRange(directory.GetFiles(pattern));
			if (recurse)
			{
				DirectoryInfo[] directories = directory.GetDirectories();
				foreach (DirectoryInfo child in directories)
				{
					AddFiles(list, child, pattern, recurse);
				}
			}
		}

		private static FileInfo[] SortFiles(FileInfo[] files)
		{
			// Sorts a copy, so the caller's array keeps its original order.
			FileInfo[] result = (FileInfo[])files.Clone();
			Array.Sort(result, new FileNameComparer());
			return result;
		}

		public static FileInfo[] GetFiles(DirectoryInfo baseDirectory, bool recurse)
		{
			return GetFiles(baseDirectory, "*", string.Empty, recurse);
		}

		public static string EncodeHex(byte[] buffer)
		{
			StringBuilder result = new StringBuilder();
			foreach (byte b in buffer)
			{
				// Each byte becomes two uppercase hex digits; for example, {0x0A, 0xFF} gives
				// "0AFF".
				result.Append(b.ToString("x2").ToUpper());
			}
			return result.ToString();
		}

		public static FileInfo[] GetFiles(DirectoryInfo baseDirectory, string includeFilter, string excludeFilter, bool recurse)
		{
			if (!baseDirectory.Exists)
			{
				return new FileInfo[0];
			}

			ArrayList list = new ArrayList();
			AddFiles(list, baseDirectory, includeFilter, recurse);
			if (excludeFilter == null || excludeFilter.Length == 0)
			{
				return (FileInfo[])list.ToArray(typeof(FileInfo));
			}

			Hashtable excludes = new Hashtable();
			ArrayList immediateExcludes = new ArrayList();

			// Each ';'-separated pattern, such as "*.pdb;*.tmp", is matched from the same base
			// directory with the same recursion. Included files whose lowercased full path matches
			// an excluded one are dropped.
			string[] filters = excludeFilter.Split(';');
			foreach (string filter in filters)
			{
				AddFiles(immediateExcludes, baseDirectory, filter, recurse);
			}
			foreach (FileInfo exclude in immediateExcludes)
			{
				// The indexer replaces a duplicate key, so a file matched by two exclude
				// patterns is stored once.
				excludes[exclude.FullName.ToLower()] = null;
			}
			if (excludes.Count == 0)
			{
				return (FileInfo[])list.ToArray(typeof(FileInfo));
			}
			ArrayList final = new ArrayList();
			foreach (FileInfo file in list)
			{
				if (!excludes.ContainsKey(file.FullName.ToLower()))
				{
					final.Add(file);
				}
			}
			return (FileInfo[])final.ToArray(typeof(FileInfo));
		}

		/// <summary>
		/// The digest depends on the encoding, because the same text yields different bytes in
		/// UTF-8 and in UTF-16.
		/// </summary>
		public static byte[] GenerateMd5(string text, Encoding encoding)
		{	
			return GenerateMd5(encoding.GetBytes(text));
		}

		public static byte[] GenerateMd5(FileInfo[] files, bool sort)
		{	
			if (files == null)
			{
				throw new ArgumentNullException("fileNames");
			}
			if (sort)
			{
				files = SortFiles(files);
			}
			// An empty set gives 16 zero bytes (HashSize 128 / 8) rather than the digest of no
			// input.
			if (files.Length == 0)
			{
				MD5CryptoServiceProvider provider = new MD5CryptoServiceProvider();
				return new byte[provider.HashSize / 8];
			}
			else if (files.Length == 1)
			{
				// A single file returns its own digest, not a digest of that digest.
				return GenerateMd5(files[0]);
			}
			using (MemoryStream stream = new MemoryStream())
			{
				foreach (FileInfo file in files)
				{
					byte[] buffer = GenerateMd5(file);
					stream.Write(buffer, 0, buffer.Length);
				}
				// Writing leaves the position at the end of the stream; without this rewind the
				// hash would cover no bytes.
				stream.Position = 0;
				return GenerateMd5(stream);
			}
		}

		/// <summary>
		/// Hashes from the stream's current position to its end.
		/// </summary>
		public static byte[] GenerateMd5(Stream stream)
		{
			if (stream == null)
			{
				throw new ArgumentNullException("stream");
			}
			MD5CryptoServiceProvider provider = new MD5CryptoServiceProvider();
			return provider.ComputeHash(stream);
		}

		public static byte[] GenerateMd5(byte[] buffer)
		{
			if (buffer == null)
			{
				throw new ArgumentNullException("buffer");
			}
			using (MemoryStream stream = new MemoryStream(buffer))
			{
				return GenerateMd5(stream);
			}
		}

		private static byte[] GenerateMd5(FileInfo file)
		{	
			// FileShare.Read lets other readers open the file while it is being hashed, but
			// refuses writers.
			using (FileStream stream = new FileStream(file.FullName, FileMode.Open, FileAccess.Read, FileShare.Read))
			{
				return GenerateMd5(stream);
			}
		}
	}
}
