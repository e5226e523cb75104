/*
 * A menu action invoked in event-handler style through Execute.
 */
using System;
using DorraBex.Offline.Forms.Shared;

namespace DorraBex.Offline.Forms.Shared
{
    public interface IMenuTask
    {
        void Execute(object caller, EventArgs args);
    }
}
