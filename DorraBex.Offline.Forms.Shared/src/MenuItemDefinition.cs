using System.Collections.Generic;

namespace DorraBex.Offline.Forms.Shared
{
    /// <summary>
    /// Tree node describing a menu or menu item. A node with children acts as a submenu, and its
    /// task is not used.
    /// </summary>
    public class MenuItemDefinition
    {
        // Name of this menu/item.
        private string name;

        // Text of this menu/item.
        private string text;

        // Description of this item - not really used at this stage.
        private string desc;

        // Whether or not this menu is enabled.
        private bool enabled;

        // Whether or not this menu is the window list that should be populated with opened windows.
        private bool isWindowList = false;

        // Task to perform (only used if this has no children)
        private IMenuTask itemTask;

        // Sub-menus or items of this menu.
        private List<MenuItemDefinition> children = new List<MenuItemDefinition>();

        /// <summary>
        /// Enabled defaults to false, so items stay disabled unless set.
        /// </summary>
        public MenuItemDefinition(string name, string text, IMenuTask task)
        {
            this.name = name;
            this.text = text;
            this.itemTask = task;
        }

        /// <summary>
        /// A header: a node that only holds children, with no task of its own.
        /// </summary>
        public MenuItemDefinition(string name, string text) : this(name, text, null)
        {
        }

        public string Name => name;
        
        public string Text => text;
        
        public string Description => desc;
        
        public bool Enabled
        {
            get => enabled;
            set => enabled = value;
        }

        public IMenuTask Task
        {
            get => itemTask;
            set => itemTask = value;
        }
        
        public bool WindowList
        {
            get => isWindowList;
            set => isWindowList = value;
        }

        /// <summary>
        /// The live list is returned, so callers can change children without AddChild.
        /// </summary>
        public List<MenuItemDefinition> Children => children;

        public void AddChild(MenuItemDefinition item)
        {
            children.Add(item);
        }
    }
}
