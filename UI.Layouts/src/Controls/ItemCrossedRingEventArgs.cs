/*
 * Handler delegate for events raised when an item crosses a ring.
 */
using MiroVex.UI.Layouts.CustomEventArgs;

namespace MiroVex.UI.Layouts.Controls
{
    public delegate void ItemCrossedRingEventHandler(object sender, ItemCrossedRingEventArgs e);
}
