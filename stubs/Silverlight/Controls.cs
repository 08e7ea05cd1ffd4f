// Stand-in for the Silverlight runtime (a host program that cannot be had here): panels and controls.
using System;
using System.Collections;
using System.Collections.ObjectModel;
using System.Windows.Controls.Primitives;
using System.Windows.Documents;
using System.Windows.Markup;
using System.Windows.Media;

namespace System.Windows.Controls
{
    /// <summary>A panel's children; each added child gets the panel as its parent.</summary>
    public class UIElementCollection : Collection<UIElement>
    {
        private readonly UIElement owner;

        internal UIElementCollection(UIElement owner) { this.owner = owner; }

        protected override void InsertItem(int index, UIElement item)
        {
            if (item.VisualParent != null)
                throw new InvalidOperationException("The element already has a parent.");
            base.InsertItem(index, item);
            owner.Adopt(item);
        }

        protected override void RemoveItem(int index)
        {
            this[index].VisualParent = null;
            base.RemoveItem(index);
        }

        protected override void SetItem(int index, UIElement item)
        {
            RemoveItem(index);
            InsertItem(index, item);
        }

        protected override void ClearItems()
        {
            foreach (UIElement item in this)
                item.VisualParent = null;
            base.ClearItems();
        }
    }

    [ContentProperty("Children")]
    public abstract class Panel : FrameworkElement
    {
        private static readonly DependencyProperty ChildrenProperty = DependencyProperty.Register("Children", typeof(UIElementCollection), typeof(Panel), null);

        protected Panel() { SetValue(ChildrenProperty, new UIElementCollection(this)); }

        public UIElementCollection Children => (UIElementCollection)GetValue(ChildrenProperty);
    }

    public class Canvas : Panel
    {
        public static readonly DependencyProperty LeftProperty = DependencyProperty.RegisterAttached("Left", typeof(double), typeof(Canvas), null);
        public static readonly DependencyProperty TopProperty = DependencyProperty.RegisterAttached("Top", typeof(double), typeof(Canvas), null);
        public static readonly DependencyProperty ZIndexProperty = DependencyProperty.RegisterAttached("ZIndex", typeof(int), typeof(Canvas), null);

        internal override bool Contains(Point point) => InBounds(point);
    }

    public enum Orientation { Vertical, Horizontal }

    public class StackPanel : Panel
    {
        public static readonly DependencyProperty OrientationProperty = DependencyProperty.Register("Orientation", typeof(Orientation), typeof(StackPanel), null);

        public Orientation Orientation { get => (Orientation)GetValue(OrientationProperty); set => SetValue(OrientationProperty, value); }
    }

    public class RowDefinition : DependencyObject
    {
        public static readonly DependencyProperty HeightProperty = DependencyProperty.Register("Height", typeof(GridLength), typeof(RowDefinition), new PropertyMetadata(new GridLength(1, GridUnitType.Star)));

        public GridLength Height { get => (GridLength)GetValue(HeightProperty); set => SetValue(HeightProperty, value); }
    }

    public class RowDefinitionCollection : Collection<RowDefinition>
    {
    }

    public class Grid : Panel
    {
        public static readonly DependencyProperty RowProperty = DependencyProperty.RegisterAttached("Row", typeof(int), typeof(Grid), null);
        private static readonly DependencyProperty RowDefinitionsProperty = DependencyProperty.Register("RowDefinitions", typeof(RowDefinitionCollection), typeof(Grid), null);

        public Grid() { SetValue(RowDefinitionsProperty, new RowDefinitionCollection()); }

        public RowDefinitionCollection RowDefinitions => (RowDefinitionCollection)GetValue(RowDefinitionsProperty);
    }

    public class Control : FrameworkElement
    {
        public static readonly DependencyProperty TemplateProperty = DependencyProperty.Register("Template", typeof(ControlTemplate), typeof(Control), null);
        private static readonly DependencyProperty TemplateRootProperty = DependencyProperty.Register("TemplateRoot", typeof(FrameworkElement), typeof(Control), null);
        public static readonly DependencyProperty IsEnabledProperty = DependencyProperty.Register("IsEnabled", typeof(bool), typeof(Control), new PropertyMetadata(true));
        public static readonly DependencyProperty ForegroundProperty = DependencyProperty.Register("Foreground", typeof(Brush), typeof(Control), null);
        public static readonly DependencyProperty IsTabStopProperty = DependencyProperty.Register("IsTabStop", typeof(bool), typeof(Control), new PropertyMetadata(true));

        public bool IsEnabled { get => (bool)GetValue(IsEnabledProperty); set => SetValue(IsEnabledProperty, value); }
        public Brush Foreground { get => (Brush)GetValue(ForegroundProperty); set => SetValue(ForegroundProperty, value); }
        public ControlTemplate Template { get => (ControlTemplate)GetValue(TemplateProperty); set => SetValue(TemplateProperty, value); }
        public bool IsTabStop { get => (bool)GetValue(IsTabStopProperty); set => SetValue(IsTabStopProperty, value); }

        /// <summary>Succeeds on an enabled tab stop, which then gets GotFocus.</summary>
        public bool Focus()
        {
            // Only IsEnabled and IsTabStop are checked here; Silverlight also refuses a control
            // that is not visible or not in the visual tree, and raises LostFocus on the control
            // that held focus.
            if (!IsEnabled || !IsTabStop)
                return false;
            RaiseGotFocus();
            return true;
        }

        /// <summary>The type whose Style in its assembly's themes/generic.xaml gives this control its defaults and template.</summary>
        protected object DefaultStyleKey { get; set; }

        /// <summary>A named part of the applied template.</summary>
        protected DependencyObject GetTemplateChild(string childName)
        {
            var root = (FrameworkElement)GetValue(TemplateRootProperty);
            return root == null ? null : FindInScope(root, childName) as DependencyObject;
        }

        /// <summary>On loading: the default style's setters fill the properties left unset, then the template is applied.</summary>
        internal override void OnLoad()
        {
            if (DefaultStyleKey is Type key && Style.Default(key) is Style style)
                style.ApplyTo(this);
            // The template is applied once, on load: a Template set later leaves the loaded tree
            // as it was, while Silverlight applies the new template on its next layout pass.
            if (Template != null && GetValue(TemplateRootProperty) == null)
            {
                var root = (FrameworkElement)Template.LoadContent();
                root.IsNameScope = true;
                SetValue(TemplateRootProperty, root);
                Adopt(root);
                OnApplyTemplate();
            }
            base.OnLoad();
        }
    }

    public class ControlTemplate : FrameworkTemplate
    {
        public Type TargetType { get; set; }
    }

    [ContentProperty("Content")]
    public class ContentControl : Control
    {
        public static readonly DependencyProperty ContentProperty = DependencyProperty.Register("Content", typeof(object), typeof(ContentControl),
            new PropertyMetadata((d, e) => ((UIElement)d).Adopt(e.NewValue as UIElement)));

        public object Content { get => GetValue(ContentProperty); set => SetValue(ContentProperty, value); }
    }

    public class Slider : RangeBase
    {
    }

    public class Image : FrameworkElement
    {
    }

    public class HyperlinkButton : ButtonBase
    {
    }

    /// <summary>The toolkit's data grid (XAML assembly System.Windows.Controls.Data): the rows it is given.</summary>
    public class DataGrid : Control
    {
        public static readonly DependencyProperty ItemsSourceProperty = DependencyProperty.Register("ItemsSource", typeof(IEnumerable), typeof(DataGrid), null);

        public IEnumerable ItemsSource { get => (IEnumerable)GetValue(ItemsSourceProperty); set => SetValue(ItemsSourceProperty, value); }
    }

    [ContentProperty("Content")]
    public class UserControl : Control
    {
        public static readonly DependencyProperty ContentProperty = DependencyProperty.Register("Content", typeof(UIElement), typeof(UserControl),
            new PropertyMetadata((d, e) => ((UIElement)d).Adopt((UIElement)e.NewValue)));

        public UIElement Content { get => (UIElement)GetValue(ContentProperty); set => SetValue(ContentProperty, value); }
    }

    [ContentProperty("Content")]
    public class ContentPresenter : FrameworkElement
    {
        public static readonly DependencyProperty ContentProperty = DependencyProperty.Register("Content", typeof(object), typeof(ContentPresenter),
            new PropertyMetadata((d, e) => ((UIElement)d).Adopt(e.NewValue as UIElement)));

        public object Content { get => GetValue(ContentProperty); set => SetValue(ContentProperty, value); }
    }

    [ContentProperty("Inlines")]
    public class TextBlock : FrameworkElement
    {
        public static readonly DependencyProperty TextProperty = DependencyProperty.Register("Text", typeof(string), typeof(TextBlock), new PropertyMetadata(""));
        public static readonly DependencyProperty FontSizeProperty = DependencyProperty.Register("FontSize", typeof(double), typeof(TextBlock), new PropertyMetadata(11.0));
        public static readonly DependencyProperty FontWeightProperty = DependencyProperty.Register("FontWeight", typeof(FontWeight), typeof(TextBlock), null);
        /// <summary>
        /// Left unset, Foreground reads null here, with nothing inherited from the parent;
        /// Silverlight inherits it down the tree and defaults to a black brush.
        /// </summary>
        public static readonly DependencyProperty ForegroundProperty = DependencyProperty.Register("Foreground", typeof(Brush), typeof(TextBlock), null);
        public static readonly DependencyProperty TextWrappingProperty = DependencyProperty.Register("TextWrapping", typeof(TextWrapping), typeof(TextBlock), null);
        /// <summary>
        /// Text and Inlines are kept apart here; in Silverlight, setting Text replaces Inlines with
        /// a single run, and Text reads back the runs' text.
        /// </summary>
        private static readonly DependencyProperty InlinesProperty = DependencyProperty.Register("Inlines", typeof(InlineCollection), typeof(TextBlock), null);

        public TextBlock() { SetValue(InlinesProperty, new InlineCollection()); }

        public string Text { get => (string)GetValue(TextProperty); set => SetValue(TextProperty, value); }
        public double FontSize { get => (double)GetValue(FontSizeProperty); set => SetValue(FontSizeProperty, value); }
        public FontWeight FontWeight { get => (FontWeight)GetValue(FontWeightProperty); set => SetValue(FontWeightProperty, value); }
        public Brush Foreground { get => (Brush)GetValue(ForegroundProperty); set => SetValue(ForegroundProperty, value); }
        public TextWrapping TextWrapping { get => (TextWrapping)GetValue(TextWrappingProperty); set => SetValue(TextWrappingProperty, value); }
        public InlineCollection Inlines => (InlineCollection)GetValue(InlinesProperty);
    }

    public class TextChangedEventArgs : RoutedEventArgs
    {
    }

    public delegate void TextChangedEventHandler(object sender, TextChangedEventArgs e);

    public class TextBox : Control
    {
        public static readonly DependencyProperty TextProperty = DependencyProperty.Register("Text", typeof(string), typeof(TextBox),
            new PropertyMetadata("", (d, e) => ((TextBox)d).TextChanged?.Invoke(d, new TextChangedEventArgs { OriginalSource = d })));

        /// <summary>Raised when Text takes a different value.</summary>
        public event TextChangedEventHandler TextChanged;

        public string Text { get => (string)GetValue(TextProperty); set => SetValue(TextProperty, value ?? ""); }
    }

    public class SelectionChangedEventArgs : RoutedEventArgs
    {
    }

    public delegate void SelectionChangedEventHandler(object sender, SelectionChangedEventArgs e);

    public class ComboBox : Selector
    {
    }
}

namespace System.Windows.Controls.Primitives
{
    public abstract class RangeBase : Control
    {
        public static readonly DependencyProperty MinimumProperty = DependencyProperty.Register("Minimum", typeof(double), typeof(RangeBase), null);
        public static readonly DependencyProperty MaximumProperty = DependencyProperty.Register("Maximum", typeof(double), typeof(RangeBase), new PropertyMetadata(1.0));
        /// <summary>
        /// Value is stored as given, while Silverlight's RangeBase coerces it into the Minimum to
        /// Maximum range; a Value of 5 with Maximum 1 stays 5 here.
        /// </summary>
        public static readonly DependencyProperty ValueProperty = DependencyProperty.Register("Value", typeof(double), typeof(RangeBase),
            new PropertyMetadata((d, e) => ((RangeBase)d).ValueChanged?.Invoke(d, new RoutedPropertyChangedEventArgs<double>((double)e.OldValue, (double)e.NewValue) { OriginalSource = d })));

        public double Minimum { get => (double)GetValue(MinimumProperty); set => SetValue(MinimumProperty, value); }
        public double Maximum { get => (double)GetValue(MaximumProperty); set => SetValue(MaximumProperty, value); }
        public double Value { get => (double)GetValue(ValueProperty); set => SetValue(ValueProperty, value); }

        /// <summary>Raised when Value takes a different value.</summary>
        public event RoutedPropertyChangedEventHandler<double> ValueChanged;
    }

    /// <summary>
    /// There is no Click here, and the left-button press is not marked handled, so
    /// PluginInput.Press bubbles it on to the button's and its parents' MouseLeftButtonDown
    /// handlers; Silverlight's ButtonBase handles the press itself and raises Click.
    /// </summary>
    public abstract class ButtonBase : ContentControl
    {
    }

    public abstract class Selector : Control
    {
        /// <summary>
        /// Nothing here raises SelectionChanged, and Selector keeps no items or selection;
        /// Silverlight raises it each time the selection changes.
        /// </summary>
        public event SelectionChangedEventHandler SelectionChanged;
    }
}
