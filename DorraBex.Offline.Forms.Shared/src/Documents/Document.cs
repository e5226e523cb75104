using System.Collections.Generic;
using System.IO;
using DorraBex.Offline.Storage.StorageProviders;
using DorraBex.Shared.Utilities;

namespace DorraBex.Offline.Documents
{
    /// <summary>
    /// A PDF document made of lines of text, written to the PDFs folder when it is previewed.
    /// </summary>
    public class Document
    {
        public Document(string fileName, IList<string> lines)
        {
            FileName = fileName;
            Lines = lines;
        }

        public string FileName { get; private set; }

        public IList<string> Lines { get; private set; }

        /// <summary>
        /// Writes the document to the PDFs folder and opens it.
        /// </summary>
        public void Preview()
        {
            string path = Path.Combine(StorageLocator.PDFsFolder, FileName);
            Directory.CreateDirectory(StorageLocator.PDFsFolder);
            File.WriteAllBytes(path, TextPdf.Create(Lines));
            FileUtils.ProcessStartFile(path);
        }
    }
}
