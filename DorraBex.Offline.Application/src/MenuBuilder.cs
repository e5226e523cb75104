/*
 * Builds trees of menu item definitions for either the main menu or the form menu and hands them
 * to an IMenuForm. BuildMenuButtons clears the target and adds the items; RefreshMenuButtons
 * passes freshly built definitions to UpdateMenuItem instead. Both go through GetMenu, which picks
 * the tree and then sets Enabled on every node, children included, by calling ShouldBeEnabled on
 * the item's Name. ShouldBeEnabled reads the current login state, user role, form permissions,
 * administrator flags, network connection and help component on each call. Whether the BTL DIP and
 * Product Transfer items exist at all depends on a system parameter and a system token that are
 * read each time a menu is built.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using DorraBex.Components;
using DorraBex.Components.Core;
using DorraBex.Offline.Application.MenuTasks;
using DorraBex.Offline.UserData;
using DorraBex.Offline.Forms.Shared;
using DorraBex.Offline.Registration;
using DorraBex.Offline.Storage.Configuration;
using DorraBex.Offline.Storage.FormIllustration.Types;
using DorraBex.Offline.Storage;
using DorraBex.Security;
using DorraBex.Shared.Utilities;

namespace DorraBex.Offline.Application
{
    public class MenuBuilder
    {
        #region - Singleton Implementation -

        /// <summary>
        /// The lock object guards the first creation of the shared instance in Instance.
        /// </summary>
        private static readonly object token = new object();
        private static MenuBuilder instance;

        private MenuBuilder()
        {
        }

        public static MenuBuilder Instance
        {
            get
            {
                // The null check is made under the lock, so concurrent first reads create only one
                // MenuBuilder.
                lock (token)
                {
                    if (instance == null)
                    {
                        instance = new MenuBuilder();
                    }
                }

                return instance;
            }
        }

        #endregion

        #region - Enumerations -

        public enum MenuType
        {
            MainMenu,
            FormMenu
        }

        #endregion

        #region - Constants -

        /// <summary>
        /// Help item names are kept as constants because the same names are used when building
        /// items and when matching them in ShouldBeEnabled.
        /// </summary>
        private const string HelpContents = "HelpContents";
        private const string HelpIndex = "HelpIndex";

        #endregion


        #region - Public Methods -

        public void BuildMenuButtons(IMenuForm menuTarget, MenuType type)
        {
            // Existing items are cleared first, so repeated builds do not add items twice.
            menuTarget.ClearMenuItems();

            BindButtons(menuTarget, GetMenu(menuTarget, type), false);
        }

        public void RefreshMenuButtons(IMenuForm menuTarget, MenuType type)
        {
            // Nothing is cleared here. Every definition is rebuilt and re-evaluated, and the
            // target receives each one through UpdateMenuItem.
            BindButtons(menuTarget, GetMenu(menuTarget, type), true);
        }

        #endregion


        #region - Implementation -

        /// <summary>
        /// Pass in a collection of menuItemDefinitions and the target we wish
        /// to bind to. The target accepts the definitions and constructs native 
        /// items.
        /// </summary>
        /// <param name="menuTarget">Target Form</param>
        /// <param name="definitions">Menu Item Definitions</param>
        private void BindButtons(
                        IMenuForm menuTarget,
                        List<MenuItemDefinition> definitions,
                        bool isRefresh)
        {
            foreach (var definition in definitions)
            {
                // The isRefresh flag only decides which IMenuForm method receives each top-level
                // definition. Child definitions travel inside their parent.
                if (isRefresh)
                    menuTarget.UpdateMenuItem(definition);
                else
                    menuTarget.AddMenuItem(definition);
            }
        }

        /// <summary>
        /// provides a list of definitions per the required menu type (which the
        /// caller can then enable/disable per their requirement
        /// </summary>
        private List<MenuItemDefinition> GetMenu(IMenuForm menuTarget, MenuType type)
        {
            // Everything in the try block, including the unsupported-type ArgumentException and
            // any failure while evaluating rules, is rethrown as an InvalidOperationException. It
            // names the target's type and the menu type and keeps the original exception as the
            // inner exception.
            try
            {
                List<MenuItemDefinition> definitions = null;

                switch (type)
                {
                    case MenuType.MainMenu:
                        definitions = GetMainMenu();
                        break;

                    case MenuType.FormMenu:
                        definitions = GetFormMenu();
                        break;

                    default:
                        throw new ArgumentException("Supplied menu type is not supported");
                }
                // Enablement is applied after the tree is complete, so every definition, nested
                // ones included, gets a fresh Enabled value on each build or refresh.
                ApplyEnablementRules(definitions);

                return definitions;
            }
            catch (Exception ex)
            {

                throw new InvalidOperationException(
                    String.Format(
                        "GetMenu failed for menuTarget type '{0}' and MenuType '{1}'. "
                        + "See inner exception for more details.",
                        menuTarget.GetType(),
                        type),
                    ex);
            }
        }

        private List<MenuItemDefinition> GetMainMenu()
        {
            List<MenuItemDefinition> definitions = new List<MenuItemDefinition>();

            MenuItemDefinition actionsHeader = new MenuItemDefinition("Actions", "&Actions");
            actionsHeader.AddChild(new MenuItemDefinition("Login", "Log&in", new LoginTask()));
            actionsHeader.AddChild(new MenuItemDefinition("Logout", "Log&out", new LogoutTask(false)));
            actionsHeader.AddChild(new MenuItemDefinition("Register", "&Register", new ShowRegistrationFormTask()));
            actionsHeader.AddChild(new MenuItemDefinition("ChangeDetails", "Change &Details", new ShowChangeDetailsFormTask()));
            actionsHeader.AddChild(new MenuItemDefinition("UserRights", "&User Rights", new ShowUserRightsFormTask()));

            // The Go To header is itself a child of Actions, so its enablement is evaluated in the
            // recursive pass over the Actions children.
            MenuItemDefinition gotoHeader = new MenuItemDefinition("GoTo", "&Go To");
            actionsHeader.AddChild(gotoHeader);
            gotoHeader.AddChild(new MenuItemDefinition("MainMenu", "&Main Menu", new ShowMainMenuTask()));

            gotoHeader.AddChild(new MenuItemDefinition("CaseManagement", "&Case Management", new ShowCaseManagementTask()));
            gotoHeader.AddChild(new MenuItemDefinition("ProductInformation", "&Product Information", new ShowProductInformationTask()));
            definitions.Add(actionsHeader);

            MenuItemDefinition formsHeader = new MenuItemDefinition("Forms", "F&orms");
            // Each form item wraps its own new form-type object, so every build creates new task
            // instances.
            formsHeader.AddChild(new MenuItemDefinition("KFI", "Illustratio&n", new ShowRALDAROFormTask(new Kfi())));
            formsHeader.AddChild(new MenuItemDefinition("ResiDIP", "Residential D&IP", new ShowRALDAROFormTask(new ResiDip())));

// The BTL DIP item is left out completely, not just disabled, when this system parameter is true.
// ShouldBeEnabled checks the same parameter again for the BtlDIP name.
if (!ReferenceDataManager.ObsoleteGetSystemParameterAsBool(ReferenceDataManager.RALDARO_DISABLE_BTL_FUNCTIONALITY))
            {
                formsHeader.AddChild(new MenuItemDefinition("BtlDIP", "&BTL DIP", new ShowRALDAROFormTask(new BtlDip())));
            }

            definitions.Add(formsHeader);

            MenuItemDefinition windowHeader = new MenuItemDefinition("Window", "&Window");
            // The Window header has no children here. It is marked as a window list instead.
            windowHeader.WindowList = true;

            definitions.Add(windowHeader);

            MenuItemDefinition helpHeader = new MenuItemDefinition("Help", "&Help");
            helpHeader.AddChild(new MenuItemDefinition(HelpContents, "Help &Contents", new ShowHelpTopicsTask(HelpNavigator.TableOfContents)));
            helpHeader.AddChild(new MenuItemDefinition(HelpIndex, "Help &Index", new ShowHelpTopicsTask(HelpNavigator.Index)));
            helpHeader.AddChild(new MenuItemDefinition("About", "&About", new ShowAboutInfoTask()));
            definitions.Add(helpHeader);

            return definitions;
        }

        private List<MenuItemDefinition> GetFormMenu()
        {
            List<MenuItemDefinition> definitions = new List<MenuItemDefinition>();

            // The form menu is a flat list with no headers, so ApplyEnablementRules finds no
            // children to recurse into.
            definitions.Add(new MenuItemDefinition("CaseManagement", "&Case Management", new ShowCaseManagementTask()));
            definitions.Add(new MenuItemDefinition("Register", "&Register", new ShowRegistrationFormTask()));
            definitions.Add(new MenuItemDefinition("DocumentUpload", "&Document Upload", new ShowDocumentUploadTask()));
            definitions.Add(new MenuItemDefinition("KFI", "Illustratio&n", new ShowRALDAROFormTask(new Kfi())));
            definitions.Add(new MenuItemDefinition("ResiDIP", "Residential D&IP", new ShowRALDAROFormTask(new ResiDip())));

if (!ReferenceDataManager.ObsoleteGetSystemParameterAsBool(ReferenceDataManager.RALDARO_DISABLE_BTL_FUNCTIONALITY))
            {
                definitions.Add(new MenuItemDefinition("BtlDIP", "&BTL DIP", new ShowRALDAROFormTask(new BtlDip())));
            }

            // Product Transfer is added only when the IS_PRODTFR_ENABLED token is true. If the
            // token cannot be read as a boolean, false is passed as the default.
            if (RALDAROConfiguration.SystemTokenStore.GetSystemTokenAsBool("IS_PRODTFR_ENABLED", false))
            {
                definitions.Add(new MenuItemDefinition("ProductTransfer", "Product &Transfer", new ShowProductTransferTask()));
            }

            definitions.Add(new MenuItemDefinition("Documents", "Doc&uments", new ShowDocumentationTask()));
            definitions.Add(new MenuItemDefinition("ProductInformation", "&Product Information", new ShowProductInformationTask()));

            // This item reuses the HelpContents name, so it follows the same help-file rule as the
            // main menu's Help Contents item.
            definitions.Add(new MenuItemDefinition(HelpContents, "Help", new ShowHelpTopicsTask(HelpNavigator.TableOfContents)));

            return definitions;
        }

        private void ApplyEnablementRules(List<MenuItemDefinition> definitions)
        {
            foreach (var def in definitions)
            {
                // Enabled depends only on the item's Name. Items with the same name in either
                // menu, such as KFI or CaseManagement, always get the same result.
                def.Enabled = ShouldBeEnabled(def.Name);

                if (def.Children.Count > 0)
                {
                    ApplyEnablementRules(def.Children);
                }
            }
        }

        /// <summary>
        /// Works out whether one named item is enabled. Any name not listed in the switch, such as
        /// Forms' children added later with new names, falls to the default and is disabled.
        /// </summary>
        private bool ShouldBeEnabled(string itemName)
        {
            bool enabled = false;
            // User state is read again on every call, so each item in a single build can see the
            // current login and connection state.
            bool userIsLoggedIn = UserContext.CurrentIdentity.IsAuthenticated;

            Administrator currentUserAsAdministrator =
                UserManager.ObsoleteCurrentUser as Administrator;

            // Permissions are null when there is no current user. The form cases read them only
            // after userIsLoggedIn has short-circuited the && to true.
            FsaFormPermissions currentUserFsaPermissions =
                UserManager.ObsoleteCurrentUser == null ?
                    null :
                    UserManager.ObsoleteCurrentUser.GetFsaFormPermissions();

            switch (itemName)
            {
                case "Actions":
                case "GoTo":
                case "Help":
                case "About":
                {
                    enabled = true;
                    break;
                }

                case "Documents":
                case "Window":
                case "MainMenu":
                {
                    enabled = userIsLoggedIn;
                    break;
                }

                // A logged-in user still sees the Forms header disabled while any application form
                // is open. The items under it are evaluated separately and keep their own values.
                case "Forms":
                {
                    enabled = userIsLoggedIn && !FormUtilities.ApplicationFormsAreOpen();
                    break;
                }

                case "Login":
                {
                    enabled = !userIsLoggedIn;
                    break;
                }

                case "Logout":
                {
                    enabled = userIsLoggedIn;
                    break;
                }

                case "ChangeDetails":
                {
                    enabled = userIsLoggedIn && NetworkApplicationManager.IsConnected;
                    break;
                }

                // Requires login, a connected network, and the role ManagingDirector or
                // BrokerPrincipal. Any other role leaves the item disabled even when online.
                case "UserRights":
                {
                    enabled =
                        userIsLoggedIn &&
                        (UserManager.ObsoleteCurrentUser.usrRole == UserRole.ManagingDirector ||
                        UserManager.ObsoleteCurrentUser.usrRole == UserRole.BrokerPrincipal) &&
                        NetworkApplicationManager.IsConnected;

                    break;
                }

                // For an Administrator the result is any one of these five flags. For example,
                // AllowCaseTracking false and AllowKFIFunctionality true gives enabled.
                case "CaseManagement":
                {
                    enabled = userIsLoggedIn;

                    if (currentUserAsAdministrator != null)
                    {
                        enabled = currentUserAsAdministrator.AllowCaseTracking ||
                                  currentUserAsAdministrator.AllowKFIFunctionality ||
                                  currentUserAsAdministrator.AllowAIPFunctionality ||
                                  currentUserAsAdministrator.AllowFAFFunctionality ||
                                  currentUserAsAdministrator.AllowBuyToLet;
                    }

                    break;
                }

                case "Register":
                {
                    // Register is only for logged-in users who are not Administrators, and it
                    // needs a network connection.
                    enabled = userIsLoggedIn && currentUserAsAdministrator == null && NetworkApplicationManager.IsConnected;
                    break;
                }

                case "ProductTransfer":
                case "ProductInformation":
                case "DocumentUpload":
                {
                    enabled = userIsLoggedIn;
                    break;
                }

                case "KFI":
                {
                    // For an Administrator, the user permission and AllowKFIFunctionality must
                    // both be true. For other users, the permission and login state decide.
                    enabled = userIsLoggedIn && currentUserFsaPermissions.IsKfiFormEnabled;

                    if (currentUserAsAdministrator != null)
                    {
                        enabled = enabled && currentUserAsAdministrator.AllowKFIFunctionality;
                    }

                    break;
                }

                case "ResiDIP":
                {
                    enabled = userIsLoggedIn && currentUserFsaPermissions.IsDipFormEnabled;

                    if (currentUserAsAdministrator != null)
                    {
                        enabled = enabled && currentUserAsAdministrator.AllowAIPFunctionality;
                    }

                    break;
                }

                case "BtlDIP":
                {
                    // Example: an Administrator with IsBtlFormEnabled true, the system parameter
                    // false, and AllowBuyToLet true but AllowAIPFunctionality false ends up
                    // disabled, because all four conditions must hold.
                    enabled = userIsLoggedIn && currentUserFsaPermissions.IsBtlFormEnabled && !ReferenceDataManager.ObsoleteGetSystemParameterAsBool(ReferenceDataManager.RALDARO_DISABLE_BTL_FUNCTIONALITY);

                    if (currentUserAsAdministrator != null)
                    {
                        enabled = enabled && currentUserAsAdministrator.AllowBuyToLet && currentUserAsAdministrator.AllowAIPFunctionality;
                    }
                    
                    break;
                }

                case HelpContents:
                case HelpIndex:
                {
                    // The help items are enabled only when the help component is found in the
                    // cache and reports itself valid. A missing component gives false instead of a
                    // null dereference.
                    Component helpFile = ComponentCache.GetComponent(ComponentName.RALDAROHelp);
                    
                    enabled = (helpFile == null) ? false : helpFile.IsValid();
                    break;
                }
                
                default:
                {
                    enabled = false;
                    break;
                }
            }

            return enabled;
        }

        #endregion
    }
}
