/*
 * Host contract for opening forms by type and ID, optionally read-only or newly generated. It also
 * reopens a form under a new ID, toggles save, export, exit and close, sets status text and checks
 * for open forms.
 */
namespace DorraBex.Offline.Forms.Shared
{
	/// <summary>
	/// Summary description for IShowForm.
	/// </summary>
	public interface IShowForm
	{		
		void ShowForm(string formType, string formID);
        void ShowForm(string formType, string formID, bool readOnly);
        void ShowForm(string formType, string formID, bool readOnly, bool generateNewForm);
		void EnableSave(bool enabled);
		void EnableSaveAndClose(bool enabled);
		void EnableExport(bool enabled);
		void EnableExit( bool enabled );
		void EnableClose( bool enabled );
		void SetStatusBarText( string text );
		void ReopenForm(string formType, string newFormID, string oldFormID);
		bool FormsOpen(bool showMessage);
	}
}
