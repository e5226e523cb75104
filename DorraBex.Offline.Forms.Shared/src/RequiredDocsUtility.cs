using System;
using System.Windows.Forms;
using DorraBex.Utilities.Logging;
using DorraBex.Utilities.ServiceLocation;
using DorraBex.Offline.Storage;
using DorraBex.Offline.Storage.StorageIndex;
using DorraBex.Offline.Documents;

namespace DorraBex.Offline.Forms.Shared
{
	/// <summary>
	/// Utility class that is used to generate and show the Required Documents checklist.
	/// </summary>
	/// <remarks>
	/// This document is used in multiple screens and is now refactored into a common utility class.
	/// </remarks>
	public class RequiredDocsUtility
	{
		private RequiredDocsUtility()
		{
			//don't want anyone making instances of this class
		}

		/// <summary>
		/// Gets the required documents from a DIP and shows the Required Documents form.
		/// </summary>
		/// <param name="applicationNumber">Application Number of the DIP form</param>
		/// <returns>True if the form was shown, false if not shown because:
		/// <list type="ordered">
		/// <item>The DIP checklist was not generated: this could be because the DIP checklist was not there.</item> 
		/// <item>The user cancelled the save dialog.</item>
		/// </list>
		/// </returns>
		public static bool ShowDocumentChecklist(string applicationNumber, bool isBuyToLet)
		{
			// Becomes false only after the save dialog returns OK, so the method returns true only
			// when the user chose a file, even if generating it then fails.
			bool shown = true;
			// Buy-to-let applications are looked up under a separate form type.
			string formType = isBuyToLet ? "BTLDIP" : "DIP";
			Case acase = GetCase(applicationNumber, formType);
			if (acase != null)
			{
				SaveFileDialog saveDialog = new SaveFileDialog();
				saveDialog.Filter = DocumentChecklistGenerator.FileTypeFilter;
				saveDialog.FileName = string.Format("{0} Document Checklist", applicationNumber);
				saveDialog.RestoreDirectory = true;

				if(saveDialog.ShowDialog()==DialogResult.OK)
				{
					shown = false;
					string newFilePath = saveDialog.FileName;

					System.Collections.Generic.IList<string> requiredDocuments = acase.GetRequiredDocuments();

					try
					{
						DocumentChecklistGenerator generator = new DocumentChecklistGenerator(newFilePath, applicationNumber, requiredDocuments);
						generator.Save();

						// The notice appears after saving and before the checklist is opened.
						BriterioMessageBox.Show("Please note that if there has been any material change in the information provided in the full application since the Decision in Principle was provided then the lending decision is likely to change and the documentary requirements may be different. When we receive and assess the application we will confirm the documentary requirements and any change to the lending decision.", "Document Checklist");

						generator.Show();
					}
					catch (Exception ex)
					{
						string message = "Error creating Required Document Checklist.";
						BriterioMessageBox.Show(message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
						Logging.Log.Error(message, ex);
					}
				}
			}
			else
			{
				BriterioMessageBox.Show("Cannot locate DIP form for this application.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			return !shown;
		}

		private static Case GetCase(string caseId, string formType)
		{
			// Each call resolves the search index through the service locator and builds a new
			// case reader.
			IServiceLocator serviceLocator =ServiceLocator.Instance;
			ISearchIndex index = serviceLocator.Resolve<ISearchIndex>();
			ICaseReader reader = new SearchIndexCaseReader(index);

			Case acase = reader.GetCase(caseId, formType);

			return acase;
		}
	}
}
