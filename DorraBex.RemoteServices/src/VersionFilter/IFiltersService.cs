namespace DorraBex.RemoteServices.VersionFilter
{
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1055.0")]
    public delegate void getFiltersCompletedEventHandler(object sender, getFiltersCompletedEventArgs e);

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1055.0")]
    public delegate void updateVersionFilterCompletedEventHandler(object sender, updateVersionFilterCompletedEventArgs e);

    /// <summary>
    /// The Filters web service's operations.
    /// </summary>
    public interface IFiltersService
    {
        VersionFilterWrapper getFilters();

        int updateVersionFilter(VersionFilter source);
    }
}
