/*
 * Builds unique prefixed names from a shared counter, and centers elements inside a Canvas by
 * setting their Left and Top.
 */
using System.Windows;
using System.Windows.Controls;

namespace MiroVex.UI.Layouts.Controls
{
  public static class Helpers
  {
    static int count = 0;

    public static string GetUnique(string prefix)
    {
      // The counter is post-incremented, so GetUnique("item") returns "item0" on the first call
      // and "item1" on the next.
      return prefix + (count++);
    }
    #region Position
    public static void CenterX(FrameworkElement e, Canvas container)
    {
      Center(e, container, true, false);
    }
    public static void CenterY(FrameworkElement e, Canvas container)
    {
      Center(e, container, false, true);
    }
    public static void Center(FrameworkElement e, Canvas container, bool x, bool y)
    {
      double width;
      double height;
      // A TextBlock is sized by its laid-out ActualWidth and ActualHeight, and other elements by
      // their explicit Width and Height.
      if (e is TextBlock)
      {
        TextBlock tbox = e as TextBlock;
        width = tbox.ActualWidth;
        height = tbox.ActualHeight;
      }
      else
      {
        width = e.Width;
        height = e.Height;
      }
      // For a container 200 wide and an element 50 wide, Left is set to (200 - 50) / 2 = 75.
      if (x) e.SetValue(Canvas.LeftProperty, (container.Width - width) / 2);
      if (y) e.SetValue(Canvas.TopProperty, (container.Height - height) / 2);
    }
    #endregion
  }
}
