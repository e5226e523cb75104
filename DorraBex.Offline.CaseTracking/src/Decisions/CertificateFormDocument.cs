using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using DorraBex.Shared.Utilities;

namespace DorraBex.Offline.CaseTracking.Decisions
{
	/// <summary>
	/// The decision in principle certificate: a PDF, named after the application number, written
	/// to the given folder with the application number, the applicants, the amount agreed, the
	/// date of issue and the documents required.
	/// </summary>
	public class CertificateFormDocument
	{
		private readonly string folder;
		private readonly CertificateFormParameters parameters;

		public CertificateFormDocument(string folder, CertificateFormParameters parameters)
		{
			this.folder = folder;
			this.parameters = parameters;
		}

		/// <summary>
		/// The certificate's file name, e.g. "12345678.pdf".
		/// </summary>
		public string FileName
		{
			get { return parameters.ApplicationNumber + ".pdf"; }
		}

		/// <summary>
		/// Writes the certificate, replacing an earlier one, and returns its file name.
		/// </summary>
		public string Save()
		{
			Directory.CreateDirectory(folder);
			File.WriteAllBytes(Path.Combine(folder, FileName), TextPdf.Create(GetLines()));
			return FileName;
		}

		/// <summary>
		/// The certificate's text, a line at a time.
		/// </summary>
		public IList<string> GetLines()
		{
			List<string> lines = new List<string>();
			lines.Add("Certificate of Mortgage in Principle");
			lines.Add(string.Empty);
			lines.Add("Application number: " + parameters.ApplicationNumber);
			lines.Add("Date of issue: " + parameters.IssueDate.ToString("dd/MM/yyyy", CultureInfo.InvariantCulture));
			lines.Add(string.Empty);
			lines.Add("Applicants:");
			foreach (string name in parameters.ApplicantNames ?? new string[0])
			{
				lines.Add("    " + name);
			}
			lines.Add(string.Empty);
			lines.Add(string.Format(CultureInfo.InvariantCulture, "Mortgage amount agreed in principle: \u00a3{0:#,##0}", parameters.MortgageValue));
			lines.Add(string.Empty);

			StatusRequirement[] requirements = parameters.StatusRequirements ?? new StatusRequirement[0];
			if (requirements.Length > 0)
			{
				lines.Add("Documents required:");
				foreach (StatusRequirement requirement in requirements)
				{
					lines.Add(string.IsNullOrEmpty(requirement.RuleNumber)
						? "    " + requirement.Name
						: string.Format("    {0} ({1})", requirement.Name, requirement.RuleNumber));
				}
			}
			return lines;
		}
	}
}
