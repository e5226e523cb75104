namespace DorraBex.RemoteServices.Numbers
{
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1055.0")]
    public delegate void GetNewApplicationNumberCompletedEventHandler(object sender, GetNewApplicationNumberCompletedEventArgs e);

    /// <summary>
    /// The NumbersService web service's operations.
    /// </summary>
    public interface INumbersService
    {
        string GetNewApplicationNumber();
    }
}
