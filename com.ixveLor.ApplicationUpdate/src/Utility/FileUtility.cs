/*
 * Static file helpers for the update code: appending a path separator, copying files and whole
 * directory trees while creating missing folders, and hashing a file with MD5 as hex text.
 * CopyDirectory checks its arguments and refuses to copy a folder onto itself or into one of its
 * own subfolders. Only after those checks does it hand off to the recursive InternalCopyDirectory.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using DorraBex.Utilities.Logging;

namespace com.ixveLor.ApplicationUpdate.Utility
{
	/// <summary>
	/// Utility class for file operations.
	/// </summary>
	public sealed class FileUtility 
	{
		private FileUtility() 
		{
		}
		
		public static string AppendDirectorySeparator( string path ) 
		{
			if ( path == null ) 
			{
				throw new ArgumentNullException( "path" );
			}

			// An empty path becomes just the separator.
			if ( path.Length == 0 ) 
			{
				return path + Path.DirectorySeparatorChar;
			}

			char ending = path[ path.Length - 1 ];
			if ( ending != Path.DirectorySeparatorChar && 
			     ending != Path.AltDirectorySeparatorChar ) 
			{
				return path + Path.DirectorySeparatorChar;
			}
			return path;
		}

		public static void CopyDirectory( string source, string target, bool overwrite ) 
		{
			if ( source == null ) 
			{
				throw new ArgumentNullException( "source" );
			}

			if ( target == null ) 
			{
				throw new ArgumentNullException( "target" );
			}

			// A missing source folder is ignored without an error.
			DirectoryInfo sourceDir = new DirectoryInfo( AppendDirectorySeparator( source ) );
			if ( !sourceDir.Exists ) 
			{
				return;
			}

			DirectoryInfo targetDir = new DirectoryInfo( target );
			if ( targetDir.Exists ) 
			{
				if ( 0 == string.Compare( AppendDirectorySeparator( targetDir.FullName ), sourceDir.FullName, true ) ) 
				{
					// source == target
					return;
				}
               
				// Walks up the target's ancestors and throws if the source is one of them, since
				// the copy would otherwise recurse into its own output. This check runs only when
				// the target already exists.
				targetDir = targetDir.Parent;
				while ( targetDir != null ) 
				{
					if ( 0 == string.Compare( AppendDirectorySeparator( targetDir.FullName ), sourceDir.FullName, true ) ) 
					{
						throw new IOException( "Target folder is a subfolder of the source folder." );
					}
					targetDir = targetDir.Parent;
				}
			}

			InternalCopyDirectory( source, target, overwrite );
		}

		public static void CopyFile( string source, string target, bool overwrite )
		{
			FileInfo sourceFile = new FileInfo( source );
			FileInfo targetFile = new FileInfo( target );
         
			// Comparing full paths without regard to case skips copying a file onto itself; the
			// target's folder is created first when needed.
			if ( 0 != string.Compare( sourceFile.FullName, targetFile.FullName, true ) ) 
			{
				DirectoryInfo directory = targetFile.Directory;
				if ( !directory.Exists ) 
				{
					directory.Create();
				}

				sourceFile.CopyTo( targetFile.FullName, overwrite );
			}
		}

		/// <summary>
		/// Returns the file's MD5 as 32 uppercase hex digits with no dashes; a missing file throws.
		/// </summary>
		public static string ComputeHash( string fileName ) 
		{
			string hexString = string.Empty;
			using ( FileStream stream = new FileStream( fileName, FileMode.Open, FileAccess.Read, FileShare.Read ) ) 
			{
				// compute the md5 check as a string
				hexString = 
					BitConverter.ToString( new MD5CryptoServiceProvider().ComputeHash( stream ) ).Replace( "-", string.Empty );
				stream.Close();
			}
			return hexString;
		}

		/// <summary>
		/// Existing target files are kept unless overwrite is set, and subfolders are copied by
		/// recursion.
		/// </summary>
		private static void InternalCopyDirectory( string source, string target, bool overwrite ) 
		{
			source = AppendDirectorySeparator( source );
			target = AppendDirectorySeparator( target );
			if ( !Directory.Exists( target ) )
			{
				Directory.CreateDirectory( target );
			}

			DirectoryInfo sourceDir = new DirectoryInfo( source );
			string targetFile = null;
			foreach ( FileSystemInfo fi in sourceDir.GetFileSystemInfos() ) 
			{
				if ( fi is FileInfo ) 
				{
					targetFile = Path.Combine( target, fi.Name );
					if ( File.Exists( targetFile ) ) 
					{
						if ( overwrite ) 
						{
							File.Copy( fi.FullName, targetFile, true );
						}
					} 
					else 
					{
						File.Copy( fi.FullName, targetFile );
					}
				} 
				else if ( fi is DirectoryInfo ) 
				{
					InternalCopyDirectory( fi.FullName, target + fi.Name, overwrite );
				}
			}
		}
	}
}
