/*
 * Exposes a read-only flag saying whether an element is shown.
 */
namespace DorraBex.ViewModels
{
    public interface IVisible
    {
        bool IsVisible { get; }
    }
}
