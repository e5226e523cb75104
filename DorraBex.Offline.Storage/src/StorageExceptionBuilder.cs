/*
 * Factory methods that create FsaPermissionPrePopException, with or without an inner exception,
 * and return it typed as Exception for the caller to throw.
 */
using System;

namespace DorraBex.Offline.Storage
{
    /// <summary>
    /// Class to build exceptions relating to storage
    /// </summary>
    public class StorageExceptionBuilder
    {
        public static Exception FsaPermissionPrePopException(string message)
        {    	
            return new FsaPermissionPrePopException(message);
        }

        public static Exception FsaPermissionPrePopException(string message, Exception innerException)
        {
            return new FsaPermissionPrePopException(message, innerException);
        }
    }
}
