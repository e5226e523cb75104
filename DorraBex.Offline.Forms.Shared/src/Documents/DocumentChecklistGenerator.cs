using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Text;

namespace DorraBex.Offline.Documents
{
	/// <summary>
	/// Writes the checklist of documents an application needs as a rich text file and opens it.
	/// </summary>
	public class DocumentChecklistGenerator
	{
		/// <summary>
		/// The save dialog filter for the file written.
		/// </summary>
		public const string FileTypeFilter = "Rich Text Format (*.rtf)|*.rtf";

		private readonly string _filePath;
		private readonly string _applicationNumber;
		private readonly IList<string> _requiredDocuments;

		public DocumentChecklistGenerator(string filePath, string applicationNumber, IList<string> requiredDocuments)
		{
			_filePath = filePath;
			_applicationNumber = applicationNumber;
			_requiredDocuments = requiredDocuments;
		}

		/// <summary>
		/// A heading with the application number, then one line with a tick box per document.
		/// </summary>
		public string GetRtf()
		{
			var rtf = new StringBuilder();
			rtf.Append(@"{\rtf1\ansi\deff0{\fonttbl{\f0\fswiss Arial;}}\f0\fs20");
			rtf.Append(@"{\b\fs28 Document Checklist\par}");
			rtf.Append(@"Application number: ").Append(Escape(_applicationNumber)).Append(@"\par\par");
			foreach (string document in _requiredDocuments)
			{
				rtf.Append(@"[  ]  ").Append(Escape(document)).Append(@"\par");
			}
			rtf.Append("}");
			return rtf.ToString();
		}

		public void Save()
		{
			File.WriteAllText(_filePath, GetRtf(), Encoding.ASCII);
		}

		/// <summary>
		/// Opens the saved file in the program the user has for it.
		/// </summary>
		public void Show()
		{
			Process.Start(_filePath);
		}

		/// <summary>
		/// Escapes RTF's special characters and writes characters beyond ASCII as \u escapes.
		/// </summary>
		private static string Escape(string text)
		{
			var escaped = new StringBuilder();
			foreach (char c in text ?? string.Empty)
			{
				if (c == '\\' || c == '{' || c == '}')
					escaped.Append('\\').Append(c);
				else if (c > 127)
					escaped.Append(@"\u").Append((short)c).Append('?');
				else
					escaped.Append(c);
			}
			return escaped.ToString();
		}
	}
}
