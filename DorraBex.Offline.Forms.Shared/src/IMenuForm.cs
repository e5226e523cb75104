/*
 * Lets a form add, update and clear menu items from definitions.
 */
namespace DorraBex.Offline.Forms.Shared
{
    public interface IMenuForm
    {
        void AddMenuItem(MenuItemDefinition definition);
        void UpdateMenuItem(MenuItemDefinition definition);
        void ClearMenuItems();
    }
}
