/*
 * Exposes a settable close-message state: NotSet, Silent, Logout or Normal.
 */
namespace DorraBex.Offline.Forms.Shared
{
    public interface IDisplayCloseMessage
    {        
        CloseMessageState DisplayCloseMessageState { get; set; }        
    }

    public enum CloseMessageState
    {
        NotSet,
        Silent,
        Logout,
        Normal
    }
}
