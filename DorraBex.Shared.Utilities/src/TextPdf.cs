/*
 * Renders text lines as a PDF 1.4 document held in memory, one Helvetica line per text line,
 * spread over as many A4 pages as needed. Create first builds each object body as a string in a
 * list, where list index plus one is the object number. It then writes the objects while recording
 * each one's byte offset, and ends with the cross-reference table and trailer that point at those
 * offsets. Write and the stream Length both use the same Windows-1252 encoding, so the recorded
 * lengths and offsets match the bytes actually written.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace DorraBex.Shared.Utilities
{
    /// <summary>
    /// Writes lines of text as a PDF document (Helvetica, WinAnsi encoding, A4 pages).
    /// </summary>
    public static class TextPdf
    {
        private const int PageWidth = 595;
        private const int PageHeight = 842;
        private const int Margin = 50;
        private const int LineHeight = 16;

        private static readonly Encoding PdfEncoding = Encoding.GetEncoding(1252);

        /// <summary>
        /// A PDF of the lines in Helvetica, as many A4 pages as they need.
        /// </summary>
        public static byte[] Create(IList<string> lines)
        {
            // Integer division gives (842 - 100) / 16 = 46 lines per page.
            int linesPerPage = (PageHeight - 2 * Margin) / LineHeight;
            // This is ceiling division, floored at one so an empty list still yields a single
            // page; for example, 47 lines give (47 + 45) / 46 = 2 pages.
            int pageCount = Math.Max(1, (lines.Count + linesPerPage - 1) / linesPerPage);

            // Objects: 1 catalog, 2 page tree, 3 font, then a page and its content for each page.
            List<string> objects = new List<string>();
            StringBuilder kids = new StringBuilder();
            for (int page = 0; page < pageCount; page++)
            {
                // Page objects take the even numbers from 4, and each page's content stream takes
                // the next odd number, so page index 1 is object 6 with its content in object 7.
                kids.AppendFormat("{0} 0 R ", 4 + 2 * page);
            }
            objects.Add("<< /Type /Catalog /Pages 2 0 R >>");
            objects.Add(string.Format("<< /Type /Pages /Kids [{0}] /Count {1} >>", kids.ToString().Trim(), pageCount));
            objects.Add("<< /Type /Font /Subtype /Type1 /BaseFont /Helvetica /Encoding /WinAnsiEncoding >>");

            for (int page = 0; page < pageCount; page++)
            {
                StringBuilder content = new StringBuilder();
                // The origin is set at (50, 792) with a leading of 16, so the ' operator moves
                // down before showing and the first baseline falls at 776.
                content.AppendFormat("BT /F1 12 Tf {0} {1} Td {2} TL", Margin, PageHeight - Margin, LineHeight);
                for (int i = page * linesPerPage; i < lines.Count && i < (page + 1) * linesPerPage; i++)
                {
                    content.AppendFormat(" ({0}) '", Escape(lines[i]));
                }
                content.Append(" ET");
                string stream = content.ToString();

                objects.Add(string.Format("<< /Type /Page /Parent 2 0 R /MediaBox [0 0 {0} {1}] /Resources << /Font << /F1 3 0 R >> >> /Contents {2} 0 R >>",
                    PageWidth, PageHeight, 5 + 2 * page));
                // Length counts encoded bytes, not characters, because that is what the stream
                // holds.
                objects.Add(string.Format("<< /Length {0} >>\nstream\n{1}\nendstream", PdfEncoding.GetByteCount(stream), stream));
            }

            using (MemoryStream pdf = new MemoryStream())
            {
                List<long> offsets = new List<long>();
                Write(pdf, "%PDF-1.4\n");
                for (int i = 0; i < objects.Count; i++)
                {
                    // The offset is taken before the "n 0 obj" header, since that is where each
                    // xref entry must point.
                    offsets.Add(pdf.Position);
                    Write(pdf, string.Format("{0} 0 obj\n{1}\nendobj\n", i + 1, objects[i]));
                }

                long xref = pdf.Position;
                StringBuilder table = new StringBuilder();
                // Entry 0 is the free-list head, which is why the size is the object count plus
                // one.
                table.AppendFormat("xref\n0 {0}\n0000000000 65535 f \n", objects.Count + 1);
                foreach (long offset in offsets)
                {
                    table.AppendFormat("{0:D10} 00000 n \n", offset);
                }
                table.AppendFormat("trailer\n<< /Size {0} /Root 1 0 R >>\nstartxref\n{1}\n%%EOF\n", objects.Count + 1, xref);
                Write(pdf, table.ToString());
                return pdf.ToArray();
            }
        }

        private static string Escape(string text)
        {
            // Backslashes are doubled first so the backslashes added before parentheses are not
            // doubled again.
            return (text ?? string.Empty).Replace("\\", "\\\\").Replace("(", "\\(").Replace(")", "\\)");
        }

        private static void Write(Stream stream, string text)
        {
            byte[] bytes = PdfEncoding.GetBytes(text);
            stream.Write(bytes, 0, bytes.Length);
        }
    }
}
