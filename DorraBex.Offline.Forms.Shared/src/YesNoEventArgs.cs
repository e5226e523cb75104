/*
 * Event data with two writable flags, Cancel and Handled, both starting false.
 */
using System;

namespace DorraBex.Offline.Forms.Shared;

public class YesNoEventArgs : EventArgs
{
    public bool Cancel;

    public bool Handled;
}
