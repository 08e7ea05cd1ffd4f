// Stand-in for the Silverlight runtime (a host program that cannot be had here): elements, the tree, names and loading.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Markup;
using System.Windows.Media;

namespace System.Windows
{
    public struct Point
    {
        public Point(double x, double y) : this() { X = x; Y = y; }
        public double X { get; set; }
        public double Y { get; set; }

        internal static Point Parse(string text)
        {
            double[] numbers = Geometry.Numbers(text);
            return new Point(numbers[0], numbers[1]);
        }
        public override string ToString() => X + "," + Y;
    }

    public enum Visibility { Visible, Collapsed }

    public struct Size
    {
        public Size(double width, double height) : this() { Width = width; Height = height; }
        public double Width { get; set; }
        public double Height { get; set; }
    }

    public class RoutedPropertyChangedEventArgs<T> : RoutedEventArgs
    {
        public RoutedPropertyChangedEventArgs(T oldValue, T newValue) { OldValue = oldValue; NewValue = newValue; }
        public T OldValue { get; private set; }
        public T NewValue { get; private set; }
    }

    public delegate void RoutedPropertyChangedEventHandler<T>(object sender, RoutedPropertyChangedEventArgs<T> e);

    public enum TextWrapping { NoWrap, Wrap }

    public struct FontWeight
    {
        private string name;

        internal static FontWeight Parse(string text) => new FontWeight { name = text };

        public override string ToString() => name;
    }

    public enum VerticalAlignment { Top, Center, Bottom, Stretch }

    public enum GridUnitType { Auto, Pixel, Star }

    public struct GridLength
    {
        public GridLength(double value, GridUnitType type) : this() { Value = value; GridUnitType = type; }
        public double Value { get; private set; }
        public GridUnitType GridUnitType { get; private set; }

        /// <summary>"Auto", "*", "2*" or a number of pixels.</summary>
        internal static GridLength Parse(string text)
        {
            if (text == "Auto")
                return new GridLength(1, GridUnitType.Auto);
            if (text.EndsWith("*"))
                return new GridLength(text.Length == 1 ? 1 : Geometry.Numbers(text)[0], GridUnitType.Star);
            return new GridLength(Geometry.Numbers(text)[0], GridUnitType.Pixel);
        }
    }

    public struct Thickness
    {
        public Thickness(double left, double top, double right, double bottom) : this() { Left = left; Top = top; Right = right; Bottom = bottom; }
        public double Left { get; set; }
        public double Top { get; set; }
        public double Right { get; set; }
        public double Bottom { get; set; }

        /// <summary>"uniform", "left,top" or "left,top,right,bottom".</summary>
        internal static Thickness Parse(string text)
        {
            double[] n = Geometry.Numbers(text);
            return n.Length == 1 ? new Thickness(n[0], n[0], n[0], n[0]) : n.Length == 2 ? new Thickness(n[0], n[1], n[0], n[1]) : new Thickness(n[0], n[1], n[2], n[3]);
        }
    }

    public class RoutedEventArgs : EventArgs
    {
        public object OriginalSource { get; internal set; }
    }

    public delegate void RoutedEventHandler(object sender, RoutedEventArgs e);

    /// <summary>Resources keyed by x:Key or x:Name; remembers the element that owns it.</summary>
    public class ResourceDictionary : Dictionary<object, object>
    {
        internal ResourceDictionary(DependencyObject owner) { Owner = owner; }
        public ResourceDictionary() { }
        internal DependencyObject Owner { get; private set; }

        public new object this[object key] { get => base[key]; set { base[key] = value; Own(value); } }

        public new void Add(object key, object value)
        {
            base.Add(key, value);
            Own(value);
        }

        private void Own(object value)
        {
            if (value is DependencyObject resource)
                resource.ResourceOwner = Owner;
        }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class TemplatePartAttribute : Attribute
    {
        public string Name { get; set; }
        public Type Type { get; set; }
    }

    /// <summary>The XAML of a template, built anew for each control that uses it.</summary>
    public abstract class FrameworkTemplate : DependencyObject
    {
        internal System.Xml.Linq.XElement Content { get; set; }

        internal DependencyObject LoadContent() => (DependencyObject)XamlParser.Build(Content);
    }

    [ContentProperty("Value")]
    public sealed class Setter : DependencyObject
    {
        /// <summary>The name of the target type's property.</summary>
        public string Property { get; set; }
        public object Value { get; set; }
    }

    [ContentProperty("Setters")]
    public class Style : DependencyObject
    {
        private static readonly Dictionary<System.Reflection.Assembly, ResourceDictionary> themes = new Dictionary<System.Reflection.Assembly, ResourceDictionary>();

        public Type TargetType { get; set; }
        public List<Setter> Setters { get; } = new List<Setter>();

        /// <summary>The Style for the type in its assembly's themes/generic.xaml, if there is one.</summary>
        internal static Style Default(Type key)
        {
            ResourceDictionary theme;
            if (!themes.TryGetValue(key.Assembly, out theme))
            {
                using (var stream = key.Assembly.GetManifestResourceStream("themes/generic.xaml"))
                    theme = stream == null ? new ResourceDictionary() : (ResourceDictionary)XamlParser.Load(new System.IO.StreamReader(stream).ReadToEnd(), null);
                themes[key.Assembly] = theme;
            }
            object style;
            return theme.TryGetValue(key, out style) ? (Style)style : null;
        }

        /// <summary>Sets each setter's property where the element has no local value.</summary>
        internal void ApplyTo(DependencyObject element)
        {
            foreach (Setter setter in Setters)
            {
                DependencyProperty property = XamlParser.FindDependencyProperty(element.GetType(), setter.Property);
                if (element.ReadLocalValue(property) == DependencyProperty.UnsetValue)
                    element.SetValue(property, setter.Value is string text ? XamlParser.ConvertText(text, property.PropertyType) : setter.Value);
            }
        }
    }

    public abstract class UIElement : DependencyObject
    {
        public static readonly DependencyProperty OpacityProperty = DependencyProperty.Register("Opacity", typeof(double), typeof(UIElement), new PropertyMetadata(1.0));
        public static readonly DependencyProperty VisibilityProperty = DependencyProperty.Register("Visibility", typeof(Visibility), typeof(UIElement), null);
        public static readonly DependencyProperty RenderTransformProperty = DependencyProperty.Register("RenderTransform", typeof(Transform), typeof(UIElement), null);
        public static readonly DependencyProperty ClipProperty = DependencyProperty.Register("Clip", typeof(Geometry), typeof(UIElement), null);
        public static readonly DependencyProperty IsHitTestVisibleProperty = DependencyProperty.Register("IsHitTestVisible", typeof(bool), typeof(UIElement), new PropertyMetadata(true));

        public double Opacity { get => (double)GetValue(OpacityProperty); set => SetValue(OpacityProperty, value); }
        public Visibility Visibility { get => (Visibility)GetValue(VisibilityProperty); set => SetValue(VisibilityProperty, value); }
        public Transform RenderTransform { get => (Transform)GetValue(RenderTransformProperty); set => SetValue(RenderTransformProperty, value); }
        public Geometry Clip { get => (Geometry)GetValue(ClipProperty); set => SetValue(ClipProperty, value); }
        public bool IsHitTestVisible { get => (bool)GetValue(IsHitTestVisibleProperty); set => SetValue(IsHitTestVisibleProperty, value); }

        public event MouseButtonEventHandler MouseLeftButtonDown;
        public event MouseButtonEventHandler MouseLeftButtonUp;
        public event MouseEventHandler MouseMove;
        public event MouseEventHandler MouseEnter;
        public event MouseEventHandler MouseLeave;
        public event KeyEventHandler KeyDown;
        public event RoutedEventHandler GotFocus;

        /// <summary>The element that holds this one (panel, content owner); null at the root.</summary>
        internal UIElement VisualParent { get; set; }

        internal bool IsLoaded { get; set; }

        public bool CaptureMouse()
        {
            // Capture is always granted and reported as true here. Silverlight can refuse capture,
            // for instance outside a left-button press, and then returns false.
            PluginInput.Captured = this;
            return true;
        }

        public void ReleaseMouseCapture()
        {
            if (PluginInput.Captured == this)
                PluginInput.Captured = null;
        }

        internal void RaiseMouseLeftButtonDown(MouseButtonEventArgs e) => MouseLeftButtonDown?.Invoke(this, e);
        internal void RaiseMouseLeftButtonUp(MouseButtonEventArgs e) => MouseLeftButtonUp?.Invoke(this, e);
        internal void RaiseMouseMove(MouseEventArgs e) => MouseMove?.Invoke(this, e);
        internal void RaiseMouseEnter(MouseEventArgs e) => MouseEnter?.Invoke(this, e);
        internal void RaiseMouseLeave(MouseEventArgs e) => MouseLeave?.Invoke(this, e);
        internal void RaiseKeyDown(KeyEventArgs e) => KeyDown?.Invoke(this, e);
        internal void RaiseGotFocus() => GotFocus?.Invoke(this, new RoutedEventArgs { OriginalSource = this });

        /// <summary>Where the element sits in host coordinates: Canvas.Left/Top and translations of it and its ancestors.</summary>
        internal Point HostOffset()
        {
            // Only Canvas.Left, Canvas.Top and translations count, including translations that are
            // direct children of a TransformGroup. Margins, alignment, scaling and rotation are
            // ignored, so the result differs from Silverlight's own placement for elements
            // positioned any other way.
            double x = 0, y = 0;
            for (UIElement element = this; element != null; element = element.VisualParent)
            {
                x += (double)element.GetValue(Canvas.LeftProperty);
                y += (double)element.GetValue(Canvas.TopProperty);
                Transform transform = element.RenderTransform;
                foreach (Transform part in transform is TransformGroup group ? (IEnumerable<Transform>)group.Children : new[] { transform })
                    if (part is TranslateTransform translate)
                    {
                        x += translate.X;
                        y += translate.Y;
                    }
            }
            return new Point(x, y);
        }

        /// <summary>Makes the element a child of this one; a child joining a loaded tree is loaded then.</summary>
        internal void Adopt(UIElement child)
        {
            if (child == null)
                return;
            child.VisualParent = this;
            if (IsLoaded)
                Load(child);
        }

        /// <summary>Loads a tree: templates applied and Loaded raised, parents first.</summary>
        internal static void Load(UIElement root)
        {
            foreach (DependencyObject d in Walk(root, true, false))
                if (d is FrameworkElement element && !element.IsLoaded && (element == root || element.VisualParent != null))
                    element.OnLoad();
        }
    }

    public abstract class FrameworkElement : UIElement
    {
        public static readonly DependencyProperty NameProperty = XNameProperty;
        public static readonly DependencyProperty WidthProperty = DependencyProperty.Register("Width", typeof(double), typeof(FrameworkElement), new PropertyMetadata(double.NaN));
        public static readonly DependencyProperty HeightProperty = DependencyProperty.Register("Height", typeof(double), typeof(FrameworkElement), new PropertyMetadata(double.NaN));
        public static readonly DependencyProperty CursorProperty = DependencyProperty.Register("Cursor", typeof(Cursor), typeof(FrameworkElement), null);
        public static readonly DependencyProperty MarginProperty = DependencyProperty.Register("Margin", typeof(Thickness), typeof(FrameworkElement), null);
        public static readonly DependencyProperty VerticalAlignmentProperty = DependencyProperty.Register("VerticalAlignment", typeof(VerticalAlignment), typeof(FrameworkElement), new PropertyMetadata(VerticalAlignment.Stretch));
        private static readonly DependencyProperty ResourcesProperty = DependencyProperty.Register("Resources", typeof(ResourceDictionary), typeof(FrameworkElement), null);

        public double Width { get => (double)GetValue(WidthProperty); set => SetValue(WidthProperty, NotNegative(value)); }
        public double Height { get => (double)GetValue(HeightProperty); set => SetValue(HeightProperty, NotNegative(value)); }
        /// <summary>
        /// Silverlight takes ActualWidth and ActualHeight from layout. Here they are just Width and
        /// Height, or 0 when those are unset (NaN), so an element sized by its parent or its
        /// content has zero size.
        /// </summary>
        public double ActualWidth => double.IsNaN(Width) ? 0 : Width;
        public double ActualHeight => double.IsNaN(Height) ? 0 : Height;
        public Cursor Cursor { get => (Cursor)GetValue(CursorProperty); set => SetValue(CursorProperty, value); }
        public Thickness Margin { get => (Thickness)GetValue(MarginProperty); set => SetValue(MarginProperty, value); }
        public VerticalAlignment VerticalAlignment { get => (VerticalAlignment)GetValue(VerticalAlignmentProperty); set => SetValue(VerticalAlignmentProperty, value); }
        public string Name { get => (string)GetValue(NameProperty); set => SetValue(NameProperty, value); }
        public DependencyObject Parent => VisualParent;

        public ResourceDictionary Resources
        {
            get
            {
                if (ReadLocalValue(ResourcesProperty) == DependencyProperty.UnsetValue)
                    SetValue(ResourcesProperty, new ResourceDictionary(this));
                return (ResourceDictionary)GetValue(ResourcesProperty);
            }
        }

        public event RoutedEventHandler Loaded;

        private static double NotNegative(double value)
        {
            if (value < 0)
                throw new ArgumentException("Width and Height cannot be negative.");
            return value;
        }

        /// <summary>
        /// Searches the name scope this element belongs to: the nearest component loaded from XAML, or the
        /// root of a XamlReader.Load, or else the topmost ancestor.
        /// </summary>
        public object FindName(string name) => FindInScope(this, name);

        internal static object FindInScope(DependencyObject from, string name)
        {
            DependencyObject scope = from;
            while (!scope.IsNameScope && scope is UIElement element && element.VisualParent != null)
                scope = element.VisualParent;
            return Walk(scope, false, true).FirstOrDefault(d => name.Equals(d.ReadLocalValue(XNameProperty)));
        }

        /// <summary>Whether a point in the element's own coordinates hits it: only shapes and canvases are hit.</summary>
        internal virtual bool Contains(Point point) => false;

        internal bool InBounds(Point point) => point.X >= 0 && point.Y >= 0 && point.X <= ActualWidth && point.Y <= ActualHeight;

        public virtual void OnApplyTemplate()
        {
        }

        internal virtual void OnLoad()
        {
            IsLoaded = true;
            Loaded?.Invoke(this, new RoutedEventArgs { OriginalSource = this });
        }
    }
}
