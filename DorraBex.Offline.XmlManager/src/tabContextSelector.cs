using DorraBex.Offline.Forms.TabControlLib;

namespace DorraBex.Offline.XmlManager;

/// <summary>
/// Provides tab context number interface over tabbed page
/// </summary>
public class tabContextSelector
{
    #region Public Variables
    /// <summary>
    /// event fired when the tab changes
    /// </summary>
    public event selectedTabChangedHandler? contextChanged;
    #endregion

    #region Private Variables
    private int _maxIndex;
    private TabLabel[] _tabArray;
    #endregion

    #region Constructors

    /// <summary>
    /// Allow creation of tab selector without manipulating each tab for validation.
    /// </summary>
    /// <param name="tabArray">array of tablabels</param>
    public tabContextSelector(TabLabel[] tabArray)
    {
        this._tabArray = tabArray;
        foreach(TabLabel tabLabel in tabArray)
        {
            tabLabel.Clicked += this.tabClicked;
        }
    }

    /// <summary>
    /// Catch tab control clicked
    /// </summary>
    private void tabClicked(System.Object sender, System.EventArgs e)
    {
        TabLabel tabLabel = (TabLabel)sender;
        // Passes the index stored on the clicked TabLabel, not its position in the array.
        this.contextChanged?.Invoke(tabLabel.selectedIndex);
    }
    #endregion

    #region Public Properties
    /// <summary>
    /// Tabs with index below the value are shown and the rest hidden, e.g. 2 of 5 shows tabs 0 and
    /// 1. A value above the array length throws IndexOutOfRangeException.
    /// </summary>
    public int maxIndex{
        get => this._maxIndex;
        set {
            // enable the visibility of all tabs below the given index
            int i = 0;
            this._maxIndex = value;
            for (; i < this._maxIndex; i++)
            {
                this._tabArray[i].Visible = true;
            }

            // and disable the visibility of all tabs after the given index
            for (int max = this._tabArray.Length; i < max; i++)
            {
                this._tabArray[i].Visible = false;
            }

        }
    }

    #endregion

    #region Public Methods
    /// <returns>tab control name as string</returns>
    /// <summary>
    /// return the name of the control as it is displayed on screen
    /// </summary>
    public string getTabName(int index)
    {
        return this._tabArray[index].Name;
    }
    #endregion

    #region Delegates
    /// <param name="index">index of tab that has been selected</param>
    /// <summary>
    /// Event descriptor to fire when the selected tab changes
    /// </summary>
    public delegate void selectedTabChangedHandler(int index);
    #endregion
}
