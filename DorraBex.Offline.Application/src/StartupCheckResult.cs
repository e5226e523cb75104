/*
 * Defines three named outcomes that a startup check can return.
 */
using DorraBex.Offline.Forms.Shared;

namespace DorraBex.Offline.Application
{
    public enum StartupCheckResult
    {
        Continue,
        Restart,
        Exit
    }
}
