/*
 * Rejects a downloaded update file whose length or MD5 differs from what the update format
 * declares, by throwing ComponentUpdateException. Returning normally means both matched.
 */
using System;
using DorraBex.Components.Core;
using System.IO;
using com.ixveLor.ApplicationUpdate.ActivePatch;

namespace DorraBex.Components.Updaters
{
    static class DownloadValidator
    {
        public static void Validate(FileInfo fileToValidate, ComponentUpdateFormat updateFormat)
        {
            // The length check is cheap and runs before the file is read for hashing.
            if (fileToValidate.Length != updateFormat.Size)
                throw new ComponentUpdateException(
                    string.Format("Downloaded update file of length {0} does not match the expected length of {1}",
                                  fileToValidate.Length, updateFormat.Size));

            using (FileStream fsCheck = new FileStream(fileToValidate.FullName, FileMode.Open, FileAccess.Read, FileShare.Read))
            {
                string newChecksum = PatchUtility.EncodeHex(PatchUtility.GenerateMd5(fsCheck));

                // Both sides are lower-cased, so hex case does not matter; "AB12" equals "ab12".
                if (!updateFormat.Checksum.ToLower().Equals(newChecksum.ToLower()))
                {
                    throw new ComponentUpdateException(string.Format("MD5 Checksum for downloaded update file ({0}) does not match the expected checksum ({1})", newChecksum, updateFormat.Checksum));
                }
            }
        }
    }
}
