/*
 * Nullable cashback and free-legals requirement flags, where null leaves each one unset.
 */
namespace DorraBex.Offline.Forms.Shared.Model
{
    public interface IProductParameters
    {
        bool? RequiresCashback { get; set; }
        bool? RequiresFreeLegals { get; set; }
    }
}
