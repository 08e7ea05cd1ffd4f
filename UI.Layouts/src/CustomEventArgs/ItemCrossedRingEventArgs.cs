using System;

namespace MiroVex.UI.Layouts.CustomEventArgs
{
    /// <summary>
    /// Event data of ItemCrossedRingEventHandler.
    /// </summary>
    public class ItemCrossedRingEventArgs : EventArgs
    {
    }
}
