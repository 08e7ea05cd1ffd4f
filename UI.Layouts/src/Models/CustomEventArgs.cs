namespace MiroVex.UI.Layouts.Models
{
    /// <summary>
    /// The filters' event data, under the name that the Models and Controls code uses; inside
    /// MiroVex.UI.Layouts that name is otherwise the namespace of ItemCrossedRingEventArgs.
    /// </summary>
    public class CustomEventArgs : MiroVex.UI.Filters.CustomEventArgs
    {
    }
}
