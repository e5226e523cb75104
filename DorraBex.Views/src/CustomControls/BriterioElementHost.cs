using System.Windows.Forms.Integration;

namespace DorraBex.Views.CustomControls
{
    /// <summary>
    ///     The host the WinForms screens place their WPF views in.
    /// </summary>
    public class BriterioElementHost : ElementHost
    {
    }
}
