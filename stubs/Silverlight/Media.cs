// Stand-in for the Silverlight runtime (a host program that cannot be had here): colours, brushes, transforms and geometry.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows.Markup;

namespace System.Windows.Media
{
    public struct Color : IEquatable<Color>
    {
        public byte A { get; set; }
        public byte R { get; set; }
        public byte G { get; set; }
        public byte B { get; set; }

        public static Color FromArgb(byte a, byte r, byte g, byte b) => new Color { A = a, R = r, G = g, B = b };

        /// <summary>"#AARRGGBB", "#RRGGBB" or a name of Colors.</summary>
        internal static Color Parse(string text)
        {
            text = text.Trim();
            if (text.StartsWith("#"))
            {
                uint value = uint.Parse(text.Substring(1), NumberStyles.HexNumber, CultureInfo.InvariantCulture);
                if (text.Length == 7)
                    value |= 0xFF000000;
                return FromArgb((byte)(value >> 24), (byte)(value >> 16), (byte)(value >> 8), (byte)value);
            }
            PropertyInfo named = typeof(Colors).GetProperty(text, BindingFlags.Static | BindingFlags.Public | BindingFlags.IgnoreCase);
            return named != null ? (Color)named.GetValue(null) : throw new FormatException("Unknown colour " + text + ".");
        }

        public bool Equals(Color other) => A == other.A && R == other.R && G == other.G && B == other.B;
        public override bool Equals(object obj) => obj is Color other && Equals(other);
        public override int GetHashCode() => (A << 24) | (R << 16) | (G << 8) | B;
        public static bool operator ==(Color left, Color right) => left.Equals(right);
        public static bool operator !=(Color left, Color right) => !left.Equals(right);
        public override string ToString() => string.Format("#{0:X2}{1:X2}{2:X2}{3:X2}", A, R, G, B);
    }

    /// <summary>
    /// Silverlight's Colors also has Brown, Cyan, DarkGray, Magenta, Orange, Purple and Yellow, and
    /// its XAML accepts many more colour names. Color.Parse here knows only these eight, so any
    /// other name throws FormatException.
    /// </summary>
    public static class Colors
    {
        public static Color Black => Color.FromArgb(255, 0, 0, 0);
        public static Color Blue => Color.FromArgb(255, 0, 0, 255);
        public static Color Gray => Color.FromArgb(255, 128, 128, 128);
        public static Color Green => Color.FromArgb(255, 0, 128, 0);
        public static Color LightGray => Color.FromArgb(255, 211, 211, 211);
        public static Color Red => Color.FromArgb(255, 255, 0, 0);
        public static Color Transparent => Color.FromArgb(0, 255, 255, 255);
        public static Color White => Color.FromArgb(255, 255, 255, 255);
    }

    public abstract class Brush : DependencyObject
    {
        internal static Brush Parse(string text) => new SolidColorBrush(Color.Parse(text));
    }

    public class SolidColorBrush : Brush
    {
        public static readonly DependencyProperty ColorProperty = DependencyProperty.Register("Color", typeof(Color), typeof(SolidColorBrush), null);

        public SolidColorBrush() { }
        public SolidColorBrush(Color color) { Color = color; }

        public Color Color { get => (Color)GetValue(ColorProperty); set => SetValue(ColorProperty, value); }
    }

    public class GradientStop : DependencyObject
    {
        public static readonly DependencyProperty ColorProperty = DependencyProperty.Register("Color", typeof(Color), typeof(GradientStop), null);
        public static readonly DependencyProperty OffsetProperty = DependencyProperty.Register("Offset", typeof(double), typeof(GradientStop), null);

        public Color Color { get => (Color)GetValue(ColorProperty); set => SetValue(ColorProperty, value); }
        public double Offset { get => (double)GetValue(OffsetProperty); set => SetValue(OffsetProperty, value); }
    }

    public class GradientStopCollection : Collection<GradientStop>
    {
    }

    [ContentProperty("GradientStops")]
    public abstract class GradientBrush : Brush
    {
        public static readonly DependencyProperty GradientStopsProperty = DependencyProperty.Register("GradientStops", typeof(GradientStopCollection), typeof(GradientBrush), null);

        protected GradientBrush() { GradientStops = new GradientStopCollection(); }

        public GradientStopCollection GradientStops { get => (GradientStopCollection)GetValue(GradientStopsProperty); set => SetValue(GradientStopsProperty, value); }
    }

    public class LinearGradientBrush : GradientBrush
    {
        public static readonly DependencyProperty StartPointProperty = DependencyProperty.Register("StartPoint", typeof(Point), typeof(LinearGradientBrush), null);
        public static readonly DependencyProperty EndPointProperty = DependencyProperty.Register("EndPoint", typeof(Point), typeof(LinearGradientBrush), new PropertyMetadata(new Point(1, 1)));

        public Point StartPoint { get => (Point)GetValue(StartPointProperty); set => SetValue(StartPointProperty, value); }
        public Point EndPoint { get => (Point)GetValue(EndPointProperty); set => SetValue(EndPointProperty, value); }
    }

    /// <summary>
    /// Silverlight's RadialGradientBrush has Center, GradientOrigin, RadiusX and RadiusY. This one
    /// has none of them, so it only holds gradient stops.
    /// </summary>
    public class RadialGradientBrush : GradientBrush
    {
    }

    public class DoubleCollection : Collection<double>
    {
    }

    public enum PenLineCap { Flat, Square, Round, Triangle }

    public enum SweepDirection { Counterclockwise, Clockwise }

    public static class VisualTreeHelper
    {
        /// <summary>
        /// The elements of the subtree under the host point, topmost first: a path by its geometry, a
        /// rectangle, ellipse or sized canvas by its bounds.
        /// </summary>
        public static IEnumerable<UIElement> FindElementsInHostCoordinates(Point intersectingPoint, UIElement subtree)
        {
            var hits = new List<UIElement>();
            foreach (DependencyObject d in DependencyObject.Walk(subtree, true, false))
            {
                if (!(d is FrameworkElement element) || element.Visibility != Visibility.Visible || !element.IsHitTestVisible)
                    continue;
                Point offset = element.HostOffset();
                var local = new Point(intersectingPoint.X - offset.X, intersectingPoint.Y - offset.Y);
                if (element.Contains(local))
                    hits.Add(element);
            }
            hits.Reverse();
            return hits;
        }
    }

    public class PointCollection : Collection<Point>
    {
        /// <summary>"x,y x,y ..." as XAML writes points.</summary>
        internal static PointCollection Parse(string text)
        {
            var points = new PointCollection();
            double[] numbers = Geometry.Numbers(text);
            for (int i = 0; i + 1 < numbers.Length; i += 2)
                points.Add(new Point(numbers[i], numbers[i + 1]));
            return points;
        }
    }

    public abstract class Transform : DependencyObject
    {
    }

    public class TranslateTransform : Transform
    {
        public static readonly DependencyProperty XProperty = DependencyProperty.Register("X", typeof(double), typeof(TranslateTransform), null);
        public static readonly DependencyProperty YProperty = DependencyProperty.Register("Y", typeof(double), typeof(TranslateTransform), null);

        public double X { get => (double)GetValue(XProperty); set => SetValue(XProperty, value); }
        public double Y { get => (double)GetValue(YProperty); set => SetValue(YProperty, value); }
    }

    public class RotateTransform : Transform
    {
        public static readonly DependencyProperty AngleProperty = DependencyProperty.Register("Angle", typeof(double), typeof(RotateTransform), null);
        public static readonly DependencyProperty CenterXProperty = DependencyProperty.Register("CenterX", typeof(double), typeof(RotateTransform), null);
        public static readonly DependencyProperty CenterYProperty = DependencyProperty.Register("CenterY", typeof(double), typeof(RotateTransform), null);

        public double Angle { get => (double)GetValue(AngleProperty); set => SetValue(AngleProperty, value); }
        public double CenterX { get => (double)GetValue(CenterXProperty); set => SetValue(CenterXProperty, value); }
        public double CenterY { get => (double)GetValue(CenterYProperty); set => SetValue(CenterYProperty, value); }
    }

    public class TransformCollection : Collection<Transform>
    {
    }

    [ContentProperty("Children")]
    public class TransformGroup : Transform
    {
        public static readonly DependencyProperty ChildrenProperty = DependencyProperty.Register("Children", typeof(TransformCollection), typeof(TransformGroup), null);

        public TransformGroup() { Children = new TransformCollection(); }

        public TransformCollection Children { get => (TransformCollection)GetValue(ChildrenProperty); set => SetValue(ChildrenProperty, value); }
    }

    public class ScaleTransform : Transform
    {
        public static readonly DependencyProperty ScaleXProperty = DependencyProperty.Register("ScaleX", typeof(double), typeof(ScaleTransform), new PropertyMetadata(1.0));
        public static readonly DependencyProperty ScaleYProperty = DependencyProperty.Register("ScaleY", typeof(double), typeof(ScaleTransform), new PropertyMetadata(1.0));
        public static readonly DependencyProperty CenterXProperty = DependencyProperty.Register("CenterX", typeof(double), typeof(ScaleTransform), null);
        public static readonly DependencyProperty CenterYProperty = DependencyProperty.Register("CenterY", typeof(double), typeof(ScaleTransform), null);

        public double ScaleX { get => (double)GetValue(ScaleXProperty); set => SetValue(ScaleXProperty, value); }
        public double ScaleY { get => (double)GetValue(ScaleYProperty); set => SetValue(ScaleYProperty, value); }
        public double CenterX { get => (double)GetValue(CenterXProperty); set => SetValue(CenterXProperty, value); }
        public double CenterY { get => (double)GetValue(CenterYProperty); set => SetValue(CenterYProperty, value); }
    }

    public enum Stretch { None, Fill, Uniform, UniformToFill }

    public abstract class Geometry : DependencyObject
    {
        internal static double[] Numbers(string text) =>
            Regex.Matches(text, @"-?(\d+\.?\d*|\.\d+)([eE]-?\d+)?").Cast<Match>().Select(m => double.Parse(m.Value, CultureInfo.InvariantCulture)).ToArray();

        /// <summary>Whether the point lies inside a figure, its arcs followed point by point.</summary>
        internal bool Contains(Point point)
        {
            bool inside = false;
            foreach (PathFigure figure in this is PathGeometry path ? path.Figures : new PathFigureCollection())
            {
                List<Point> outline = figure.Outline();
                for (int i = 0, j = outline.Count - 1; i < outline.Count; j = i++)
                    if ((outline[i].Y > point.Y) != (outline[j].Y > point.Y)
                        && point.X < (outline[j].X - outline[i].X) * (point.Y - outline[i].Y) / (outline[j].Y - outline[i].Y) + outline[i].X)
                        inside = !inside;
            }
            return inside;
        }

        /// <summary>Path data: figures of M (move), L (line) and Z (close).</summary>
        internal static Geometry Parse(string text)
        {
            var geometry = new PathGeometry();
            PathFigure figure = null;
            // Only M, L and Z are read. Silverlight's path data also has H, V, C, Q, S, T, A and
            // F, and it treats lowercase commands as relative. Here lowercase is taken as
            // absolute. The numbers after any other letter fall into the preceding command's text,
            // so they become extra line points after M or L and are dropped after Z.
            foreach (Match command in Regex.Matches(text, @"([MLZmlz])([^MLZmlz]*)"))
            {
                double[] numbers = Numbers(command.Groups[2].Value);
                switch (char.ToUpperInvariant(command.Groups[1].Value[0]))
                {
                    case 'M':
                        figure = new PathFigure { StartPoint = new Point(numbers[0], numbers[1]) };
                        geometry.Figures.Add(figure);
                        for (int i = 2; i + 1 < numbers.Length; i += 2)
                            figure.Segments.Add(new LineSegment { Point = new Point(numbers[i], numbers[i + 1]) });
                        break;
                    case 'L':
                        for (int i = 0; i + 1 < numbers.Length; i += 2)
                            figure.Segments.Add(new LineSegment { Point = new Point(numbers[i], numbers[i + 1]) });
                        break;
                    default:
                        figure.IsClosed = true;
                        break;
                }
            }
            return geometry;
        }
    }

    public class EllipseGeometry : Geometry
    {
        public static readonly DependencyProperty CenterProperty = DependencyProperty.Register("Center", typeof(Point), typeof(EllipseGeometry), null);
        public static readonly DependencyProperty RadiusXProperty = DependencyProperty.Register("RadiusX", typeof(double), typeof(EllipseGeometry), null);
        public static readonly DependencyProperty RadiusYProperty = DependencyProperty.Register("RadiusY", typeof(double), typeof(EllipseGeometry), null);

        public Point Center { get => (Point)GetValue(CenterProperty); set => SetValue(CenterProperty, value); }
        public double RadiusX { get => (double)GetValue(RadiusXProperty); set => SetValue(RadiusXProperty, value); }
        public double RadiusY { get => (double)GetValue(RadiusYProperty); set => SetValue(RadiusYProperty, value); }
    }

    public class PathFigureCollection : Collection<PathFigure>
    {
    }

    public class PathSegmentCollection : Collection<PathSegment>
    {
    }

    [ContentProperty("Figures")]
    public class PathGeometry : Geometry
    {
        public static readonly DependencyProperty FiguresProperty = DependencyProperty.Register("Figures", typeof(PathFigureCollection), typeof(PathGeometry), null);

        public PathGeometry() { Figures = new PathFigureCollection(); }

        public PathFigureCollection Figures { get => (PathFigureCollection)GetValue(FiguresProperty); set => SetValue(FiguresProperty, value); }
    }

    [ContentProperty("Segments")]
    public class PathFigure : DependencyObject
    {
        public static readonly DependencyProperty SegmentsProperty = DependencyProperty.Register("Segments", typeof(PathSegmentCollection), typeof(PathFigure), null);
        public static readonly DependencyProperty StartPointProperty = DependencyProperty.Register("StartPoint", typeof(Point), typeof(PathFigure), null);
        public static readonly DependencyProperty IsClosedProperty = DependencyProperty.Register("IsClosed", typeof(bool), typeof(PathFigure), null);

        public PathFigure() { Segments = new PathSegmentCollection(); }

        public PathSegmentCollection Segments { get => (PathSegmentCollection)GetValue(SegmentsProperty); set => SetValue(SegmentsProperty, value); }
        public Point StartPoint { get => (Point)GetValue(StartPointProperty); set => SetValue(StartPointProperty, value); }
        public bool IsClosed { get => (bool)GetValue(IsClosedProperty); set => SetValue(IsClosedProperty, value); }

        /// <summary>The figure's corners, with each arc laid out as points along it.</summary>
        internal List<Point> Outline()
        {
            var outline = new List<Point> { StartPoint };
            foreach (PathSegment segment in Segments)
                segment.AddTo(outline);
            return outline;
        }
    }

    public abstract class PathSegment : DependencyObject
    {
        internal abstract void AddTo(List<Point> outline);
    }

    public class LineSegment : PathSegment
    {
        public static readonly DependencyProperty PointProperty = DependencyProperty.Register("Point", typeof(Point), typeof(LineSegment), null);

        public Point Point { get => (Point)GetValue(PointProperty); set => SetValue(PointProperty, value); }

        internal override void AddTo(List<Point> outline) => outline.Add(Point);
    }

    public class ArcSegment : PathSegment
    {
        public static readonly DependencyProperty PointProperty = DependencyProperty.Register("Point", typeof(Point), typeof(ArcSegment), null);
        public static readonly DependencyProperty SizeProperty = DependencyProperty.Register("Size", typeof(Size), typeof(ArcSegment), null);
        public static readonly DependencyProperty RotationAngleProperty = DependencyProperty.Register("RotationAngle", typeof(double), typeof(ArcSegment), null);
        public static readonly DependencyProperty IsLargeArcProperty = DependencyProperty.Register("IsLargeArc", typeof(bool), typeof(ArcSegment), null);
        public static readonly DependencyProperty SweepDirectionProperty = DependencyProperty.Register("SweepDirection", typeof(SweepDirection), typeof(ArcSegment), null);

        public Point Point { get => (Point)GetValue(PointProperty); set => SetValue(PointProperty, value); }
        public Size Size { get => (Size)GetValue(SizeProperty); set => SetValue(SizeProperty, value); }
        public double RotationAngle { get => (double)GetValue(RotationAngleProperty); set => SetValue(RotationAngleProperty, value); }
        public bool IsLargeArc { get => (bool)GetValue(IsLargeArcProperty); set => SetValue(IsLargeArcProperty, value); }
        public SweepDirection SweepDirection { get => (SweepDirection)GetValue(SweepDirectionProperty); set => SetValue(SweepDirectionProperty, value); }

        /// <summary>A circular arc (the width of Size as its radius) from the outline's last point to Point.</summary>
        internal override void AddTo(List<Point> outline)
        {
            Point from = outline[outline.Count - 1];
            // Only Size.Width is used, so the arc is circular. Silverlight draws an elliptical arc
            // that also uses Size.Height and RotationAngle, and both are ignored here.
            double r = Size.Width;
            double hx = (from.X - Point.X) / 2, hy = (from.Y - Point.Y) / 2;
            double half = hx * hx + hy * hy;
            if (half == 0 || r == 0)
            {
                outline.Add(Point);
                return;
            }
            r = Math.Max(r, Math.Sqrt(half));
            bool clockwise = SweepDirection == SweepDirection.Clockwise;
            double coef = (IsLargeArc == clockwise ? -1 : 1) * Math.Sqrt(Math.Max(0, (r * r - half) / half));
            double cx = coef * hy + (from.X + Point.X) / 2, cy = -coef * hx + (from.Y + Point.Y) / 2;
            double start = Math.Atan2(from.Y - cy, from.X - cx);
            double sweep = Math.Atan2(Point.Y - cy, Point.X - cx) - start;
            if (clockwise && sweep < 0) sweep += 2 * Math.PI;
            if (!clockwise && sweep > 0) sweep -= 2 * Math.PI;
            for (int i = 1; i <= 32; i++)
                outline.Add(new Point(cx + r * Math.Cos(start + sweep * i / 32), cy + r * Math.Sin(start + sweep * i / 32)));
        }
    }
}

namespace System.Windows.Media.Animation
{
    public struct Duration
    {
        public Duration(TimeSpan timeSpan) : this() { TimeSpan = timeSpan; }
        public TimeSpan TimeSpan { get; private set; }

        /// <summary>
        /// Only a time span is accepted. "Automatic" and "Forever", which Silverlight's Duration
        /// also takes, throw FormatException here from TimeSpan.Parse.
        /// </summary>
        internal static Duration Parse(string text) => new Duration(TimeSpan.Parse(text, CultureInfo.InvariantCulture));
    }

    public struct KeyTime
    {
        public TimeSpan TimeSpan { get; private set; }

        internal static KeyTime Parse(string text) => new KeyTime { TimeSpan = TimeSpan.Parse(text, CultureInfo.InvariantCulture) };
    }

    /// <summary>
    /// Silverlight's Timeline also has AutoReverse, RepeatBehavior, FillBehavior and SpeedRatio,
    /// and this one lacks them.
    /// </summary>
    public abstract class Timeline : DependencyObject
    {
        public static readonly DependencyProperty DurationProperty = DependencyProperty.Register("Duration", typeof(Duration), typeof(Timeline), null);
        public static readonly DependencyProperty BeginTimeProperty = DependencyProperty.Register("BeginTime", typeof(TimeSpan?), typeof(Timeline), null);

        public Duration Duration { get => (Duration)GetValue(DurationProperty); set => SetValue(DurationProperty, value); }
        public TimeSpan? BeginTime { get => (TimeSpan?)GetValue(BeginTimeProperty); set => SetValue(BeginTimeProperty, value); }

        public event EventHandler Completed;

        internal void OnCompleted() => Completed?.Invoke(this, EventArgs.Empty);

        /// <summary>The value the animation ends on.</summary>
        internal virtual double? EndValue => null;
    }

    public class DoubleAnimation : Timeline
    {
        public static readonly DependencyProperty FromProperty = DependencyProperty.Register("From", typeof(double?), typeof(DoubleAnimation), null);
        public static readonly DependencyProperty ToProperty = DependencyProperty.Register("To", typeof(double?), typeof(DoubleAnimation), null);

        public double? From { get => (double?)GetValue(FromProperty); set => SetValue(FromProperty, value); }
        public double? To { get => (double?)GetValue(ToProperty); set => SetValue(ToProperty, value); }

        internal override double? EndValue => To;
    }

    public abstract class DoubleKeyFrame : DependencyObject
    {
        public static readonly DependencyProperty ValueProperty = DependencyProperty.Register("Value", typeof(double), typeof(DoubleKeyFrame), null);
        public static readonly DependencyProperty KeyTimeProperty = DependencyProperty.Register("KeyTime", typeof(KeyTime), typeof(DoubleKeyFrame), null);

        public double Value { get => (double)GetValue(ValueProperty); set => SetValue(ValueProperty, value); }
        public KeyTime KeyTime { get => (KeyTime)GetValue(KeyTimeProperty); set => SetValue(KeyTimeProperty, value); }
    }

    public class SplineDoubleKeyFrame : DoubleKeyFrame
    {
    }

    public class DoubleKeyFrameCollection : Collection<DoubleKeyFrame>
    {
    }

    [ContentProperty("KeyFrames")]
    public class DoubleAnimationUsingKeyFrames : Timeline
    {
        private static readonly DependencyProperty KeyFramesProperty = DependencyProperty.Register("KeyFrames", typeof(DoubleKeyFrameCollection), typeof(DoubleAnimationUsingKeyFrames), null);

        public DoubleAnimationUsingKeyFrames() { SetValue(KeyFramesProperty, new DoubleKeyFrameCollection()); }

        public DoubleKeyFrameCollection KeyFrames => (DoubleKeyFrameCollection)GetValue(KeyFramesProperty);

        internal override double? EndValue => KeyFrames.Count == 0 ? (double?)null : KeyFrames.OrderBy(k => k.KeyTime.TimeSpan).Last().Value;
    }

    public class TimelineCollection : Collection<Timeline>
    {
    }

    /// <summary>
    /// Runs its animations with no clock: Begin resolves each child's target in the name scope of the
    /// storyboard's owner, sets the target property to the end value and raises Completed.
    /// </summary>
    [ContentProperty("Children")]
    public class Storyboard : Timeline
    {
        public static readonly DependencyProperty TargetNameProperty = DependencyProperty.RegisterAttached("TargetName", typeof(string), typeof(Storyboard), null);
        public static readonly DependencyProperty TargetPropertyProperty = DependencyProperty.RegisterAttached("TargetProperty", typeof(string), typeof(Storyboard), null);
        private static readonly DependencyProperty ChildrenProperty = DependencyProperty.Register("Children", typeof(TimelineCollection), typeof(Storyboard), null);

        public Storyboard() { SetValue(ChildrenProperty, new TimelineCollection()); }

        public TimelineCollection Children => (TimelineCollection)GetValue(ChildrenProperty);

        /// <summary>
        /// Duration, BeginTime and From are ignored. Each target jumps straight to its end value,
        /// and every Completed handler runs before Begin returns. Silverlight instead plays the
        /// animation over time on its clock and raises Completed later.
        /// </summary>
        public void Begin()
        {
            foreach (Timeline child in Children)
            {
                double? value = child.EndValue;
                var target = FrameworkElement.FindInScope(ResourceOwner ?? this, (string)child.GetValue(TargetNameProperty)) as DependencyObject
                    ?? throw new InvalidOperationException("No target " + child.GetValue(TargetNameProperty) + ".");
                if (value.HasValue)
                    target.SetValue(TargetProperty(target, (string)child.GetValue(TargetPropertyProperty)), value.Value);
                child.OnCompleted();
            }
            OnCompleted();
        }

        /// <summary>"Opacity", "(ScaleX)" or "(Canvas.Left)".</summary>
        private static DependencyProperty TargetProperty(DependencyObject target, string path)
        {
            // Only one property on the target, or one attached property, is resolved. Silverlight
            // also follows chained paths through sub-objects, such as
            // (UIElement.RenderTransform).(ScaleTransform.ScaleX), and indexers, which this parse
            // does not.
            string[] parts = path.Trim('(', ')').Split('.');
            Type owner = parts.Length == 1 ? target.GetType() : XamlParser.ResolveType(parts[0]);
            return XamlParser.FindDependencyProperty(owner, parts[parts.Length - 1]);
        }
    }
}

namespace System.Windows.Documents
{
    public abstract class Inline : DependencyObject
    {
        /// <summary>Text in a TextBlock's content becomes a run.</summary>
        internal static Inline Parse(string text) => new Run { Text = text };
    }

    public class InlineCollection : Collection<Inline>
    {
    }

    [ContentProperty("Text")]
    public class Run : Inline
    {
        public static readonly DependencyProperty TextProperty = DependencyProperty.Register("Text", typeof(string), typeof(Run), new PropertyMetadata(""));

        public string Text { get => (string)GetValue(TextProperty); set => SetValue(TextProperty, value); }
    }
}
