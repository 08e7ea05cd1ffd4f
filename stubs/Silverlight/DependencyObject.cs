// Stand-in for the Silverlight runtime (a host program that cannot be had here): the property system.
// Written from the project's callers; no rendering, no layout, no clock.
using System;
using System.Collections;
using System.Collections.Generic;

namespace System.Windows
{
    public delegate void PropertyChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e);

    public class PropertyMetadata
    {
        public PropertyMetadata(object defaultValue) : this(defaultValue, null) { }
        public PropertyMetadata(PropertyChangedCallback propertyChangedCallback) : this(null, propertyChangedCallback) { }

        public PropertyMetadata(object defaultValue, PropertyChangedCallback propertyChangedCallback)
        {
            DefaultValue = defaultValue;
            PropertyChangedCallback = propertyChangedCallback;
        }

        public object DefaultValue { get; private set; }
        public PropertyChangedCallback PropertyChangedCallback { get; private set; }
    }

    public class DependencyPropertyChangedEventArgs : EventArgs
    {
        internal DependencyPropertyChangedEventArgs(DependencyProperty property, object oldValue, object newValue)
        {
            Property = property;
            OldValue = oldValue;
            NewValue = newValue;
        }

        public DependencyProperty Property { get; private set; }
        public object OldValue { get; private set; }
        public object NewValue { get; private set; }
    }

    public class DependencyProperty
    {
        public static readonly object UnsetValue = new object();

        private readonly PropertyMetadata metadata;

        private DependencyProperty(string name, Type propertyType, PropertyMetadata metadata)
        {
            Name = name;
            PropertyType = propertyType;
            this.metadata = metadata;
            DefaultValue = metadata != null && metadata.DefaultValue != null ? metadata.DefaultValue
                : propertyType.IsValueType ? Activator.CreateInstance(propertyType) : null;
        }

        internal string Name { get; private set; }
        internal Type PropertyType { get; private set; }
        internal object DefaultValue { get; private set; }
        internal PropertyChangedCallback Changed => metadata?.PropertyChangedCallback;

        public static DependencyProperty Register(string name, Type propertyType, Type ownerType, PropertyMetadata typeMetadata)
            => new DependencyProperty(name, propertyType, typeMetadata);

        public static DependencyProperty RegisterAttached(string name, Type propertyType, Type ownerType, PropertyMetadata defaultMetadata)
            => new DependencyProperty(name, propertyType, defaultMetadata);
    }

    public abstract class DependencyObject
    {
        /// <summary>x:Name lands here on any dependency object; FrameworkElement.Name reads it.</summary>
        internal static readonly DependencyProperty XNameProperty =
            DependencyProperty.Register("Name", typeof(string), typeof(DependencyObject), new PropertyMetadata(""));

        private readonly Dictionary<DependencyProperty, object> values = new Dictionary<DependencyProperty, object>();

        /// <summary>The element whose resources hold this object; a storyboard finds its targets from there.</summary>
        internal DependencyObject ResourceOwner { get; set; }

        private static readonly System.Windows.Threading.Dispatcher dispatcher = new System.Windows.Threading.Dispatcher();

        public System.Windows.Threading.Dispatcher Dispatcher => dispatcher;

        /// <summary>Set on the root of a LoadComponent or XamlReader.Load: FindName searches from here.</summary>
        internal bool IsNameScope { get; set; }

        public object GetValue(DependencyProperty dp)
        {
            object value;
            return values.TryGetValue(dp, out value) ? value : dp.DefaultValue;
        }

        public object ReadLocalValue(DependencyProperty dp)
        {
            object value;
            return values.TryGetValue(dp, out value) ? value : DependencyProperty.UnsetValue;
        }

        public void SetValue(DependencyProperty dp, object value)
        {
            if (value == null ? dp.PropertyType.IsValueType && Nullable.GetUnderlyingType(dp.PropertyType) == null : !dp.PropertyType.IsInstanceOfType(value))
                throw new ArgumentException("The value does not fit the property " + dp.Name + " of type " + dp.PropertyType.Name + ".");
            object old = GetValue(dp);
            values[dp] = value;
            OnValueChanged(dp, old, value);
        }

        public void ClearValue(DependencyProperty dp)
        {
            object old = GetValue(dp);
            if (values.Remove(dp))
                OnValueChanged(dp, old, dp.DefaultValue);
        }

        private void OnValueChanged(DependencyProperty dp, object old, object value)
        {
            if (!Equals(old, value) && dp.Changed != null)
                dp.Changed(this, new DependencyPropertyChangedEventArgs(dp, old, value));
        }

        /// <summary>The objects this one holds in its properties and collections, for name lookup and loading.</summary>
        internal IEnumerable<object> HeldValues => values.Values;

        /// <summary>
        /// Visits the dependency objects reachable from the start through held values, start first. A name
        /// scope other than the start is visited but not entered when enterScopes is false.
        /// </summary>
        internal static IEnumerable<DependencyObject> Walk(DependencyObject start, bool enterScopes, bool resources)
        {
            var seen = new HashSet<object>(ReferenceEqualityComparer.Instance);
            var stack = new Stack<DependencyObject>();
            stack.Push(start);
            while (stack.Count > 0)
            {
                DependencyObject d = stack.Pop();
                if (!seen.Add(d))
                    continue;
                yield return d;
                if (d != start && d.IsNameScope && !enterScopes)
                    continue;
                var found = new List<DependencyObject>();
                foreach (object held in d.HeldValues)
                    Collect(held, found, resources);
                for (int i = found.Count - 1; i >= 0; i--)
                    stack.Push(found[i]);
            }
        }

        private static void Collect(object held, List<DependencyObject> found, bool resources)
        {
            if (held is DependencyObject d)
                found.Add(d);
            else if (held is ResourceDictionary dictionary)
            {
                if (resources)
                    foreach (object value in dictionary.Values)
                        Collect(value, found, resources);
            }
            else if (held is IEnumerable items && !(held is string))
                foreach (object item in items)
                    Collect(item, found, resources);
        }
    }
}

namespace System.Windows.Threading
{
    /// <summary>The plug-in's one UI thread: a call put on it runs at once.</summary>
    public class Dispatcher
    {
        public void BeginInvoke(Delegate d, params object[] args) => d.DynamicInvoke(args);
    }

    /// <summary>The UI thread's context, which the application installs: work posted to it runs at once, as Dispatcher does.</summary>
    public class DispatcherSynchronizationContext : System.Threading.SynchronizationContext
    {
        public override void Post(System.Threading.SendOrPostCallback d, object state) => d(state);

        public override void Send(System.Threading.SendOrPostCallback d, object state) => d(state);
    }
}
