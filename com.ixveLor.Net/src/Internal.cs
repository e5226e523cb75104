/*
 * Flag enums for choosing IP versions and content encodings, alone or combined with bitwise OR.
 */
using System;

namespace com.ixveLor.Net
{
    [Flags]
    public enum IPVersions
    {
        None = 0,
        Version4 = 1,
        Version6 = 2,
        All = Version4 | Version6
    }

    [Flags]
    public enum ContentEncodings
    {
        None = 0,
        GZip = 1,
        Deflate = 2,
        GzipOrDeflate = GZip | Deflate,
    }
}
