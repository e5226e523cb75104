/*
 * Contracts for saving a form and for returning to the main menu.
 */
namespace DorraBex.Offline.Forms.Shared
{
	public interface IFormSavable
	{
		void Save(bool displayMessage);
		bool CheckIfSaveAllowed();
	}

    public interface IGoToMainMenu
    {
        void GoToMainMenu();
    }
}
