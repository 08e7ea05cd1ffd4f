using System.Windows;
using System.Windows.Controls;
using MiroVex.UI.Layouts.Controls;

namespace MiroVex.UI.Layouts.ContentScreens
{
    /// <summary>
    /// Screens implement this so show and hide work, such as start and stop animations, runs when
    /// the screen is swapped.
    /// </summary>
    public interface IContentScreen
    {
        // Performs migth be expected when a screen shows, ie. Startup animation.
        void ScreenShowActions();
        // Performs migth be expected when a screen hides, ie. Shutdown animation.
        void ScreenHideActions();
    }
}
