// Stand-in for the Silverlight runtime (a host program that cannot be had here): mouse and keyboard input.
using System;
using System.Windows.Controls;

namespace System.Windows.Input
{
    public sealed class Cursor
    {
        private readonly string name;

        internal Cursor(string name) { this.name = name; }

        internal static Cursor Parse(string text) => (Cursor)typeof(Cursors).GetProperty(text).GetValue(null);

        public override string ToString() => name;
    }

    public static class Cursors
    {
        public static Cursor Arrow { get; } = new Cursor("Arrow");
        public static Cursor Hand { get; } = new Cursor("Hand");
    }

    public class MouseEventArgs : RoutedEventArgs
    {
        private readonly Point hostPoint;

        internal MouseEventArgs(Point hostPoint) { this.hostPoint = hostPoint; }

        /// <summary>The host point for null; else the point less the element's offset (Canvas.Left/Top and translations up the tree).</summary>
        public Point GetPosition(UIElement relativeTo)
        {
            Point offset = relativeTo == null ? new Point() : relativeTo.HostOffset();
            return new Point(hostPoint.X - offset.X, hostPoint.Y - offset.Y);
        }
    }

    public class MouseButtonEventArgs : MouseEventArgs
    {
        internal MouseButtonEventArgs(Point hostPoint) : base(hostPoint) { }
        public bool Handled { get; set; }
    }

    public delegate void MouseEventHandler(object sender, MouseEventArgs e);
    public delegate void MouseButtonEventHandler(object sender, MouseButtonEventArgs e);

    public enum Key { Enter }

    public class KeyEventArgs : RoutedEventArgs
    {
        internal KeyEventArgs(Key key) { Key = key; }
        public Key Key { get; private set; }
        public bool Handled { get; set; }
    }

    public delegate void KeyEventHandler(object sender, KeyEventArgs e);

    /// <summary>
    /// The plug-in's input: what a person does with the mouse and keyboard, delivered to the elements as the
    /// plug-in delivers it. Points are host points. Button events and moves bubble to the parents; while an
    /// element holds the mouse capture, moves and the release go to it.
    /// </summary>
    public static class PluginInput
    {
        internal static UIElement Captured { get; set; }

        public static void Press(UIElement element, double x, double y)
        {
            var e = new MouseButtonEventArgs(new Point(x, y)) { OriginalSource = element };
            for (UIElement target = element; target != null && !e.Handled; target = target.VisualParent)
                target.RaiseMouseLeftButtonDown(e);
        }

        public static void Move(UIElement element, double x, double y)
        {
            UIElement source = Captured ?? element;
            var e = new MouseEventArgs(new Point(x, y)) { OriginalSource = source };
            for (UIElement target = source; target != null; target = target.VisualParent)
                target.RaiseMouseMove(e);
        }

        public static void Release(UIElement element, double x, double y)
        {
            UIElement source = Captured ?? element;
            var e = new MouseButtonEventArgs(new Point(x, y)) { OriginalSource = source };
            for (UIElement target = source; target != null && !e.Handled; target = target.VisualParent)
                target.RaiseMouseLeftButtonUp(e);
        }

        public static void Enter(UIElement element, double x = 0, double y = 0)
            => element.RaiseMouseEnter(new MouseEventArgs(new Point(x, y)) { OriginalSource = element });

        public static void Leave(UIElement element, double x = 0, double y = 0)
            => element.RaiseMouseLeave(new MouseEventArgs(new Point(x, y)) { OriginalSource = element });

        public static void PressKey(UIElement element, Key key)
        {
            var e = new KeyEventArgs(key) { OriginalSource = element };
            for (UIElement target = element; target != null && !e.Handled; target = target.VisualParent)
                target.RaiseKeyDown(e);
        }

        /// <summary>Types the text into the box, one character at a time.</summary>
        public static void Type(TextBox box, string text)
        {
            foreach (char c in text)
                box.Text += c;
        }
    }
}
