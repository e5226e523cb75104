
namespace DorraBex.Forms.Controls.Forms.Kfi
{
    /// <summary>
    /// Hidden tab of the illustration. The illustration keeps its hidden values (product group and
    /// type, proxies, fees, dates) in the form data, where the form reads and writes them by node,
    /// so the tab holds no controls of its own.
    /// </summary>
    public class TabHiddenFieldsUserControl : SubTabNamelessContainer
    {
        public TabHiddenFieldsUserControl()
        {
            Name = "TabHiddenFieldsUserControl";
            Title = "";
            SubTitle = "";
        }

        /// <summary>
        /// Nothing to load.
        /// </summary>
        protected override void OnLoadInitialisation()
        {
        }
    }
}
