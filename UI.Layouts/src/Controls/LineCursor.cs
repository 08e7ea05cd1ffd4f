/*
 * Cursor styles: none, horizontal or vertical line, text tip, dot.
 */
namespace MiroVex.UI.Layouts.Controls
{
    public enum LineCursor { None, HorizontalLine, VerticalLine, TextTip, Dot };
}
