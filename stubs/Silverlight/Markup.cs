// Stand-in for the Silverlight runtime (a host program that cannot be had here): the XAML loader behind
// Application.LoadComponent and XamlReader.Load.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Xml.Linq;

namespace System.Windows.Markup
{
    [AttributeUsage(AttributeTargets.Class, Inherited = true)]
    public sealed class ContentPropertyAttribute : Attribute
    {
        public ContentPropertyAttribute(string name) { Name = name; }
        public string Name { get; private set; }
    }

    /// <summary>
    /// Unlike Silverlight's XamlParseException, this one carries only a message, with no LineNumber
    /// or LinePosition for the failing markup.
    /// </summary>
    public class XamlParseException : Exception
    {
        public XamlParseException(string message) : base(message) { }
    }

    public static class XamlReader
    {
        /// <summary>Builds a new tree from XAML; its root is a name scope of its own.</summary>
        public static object Load(string xaml) => XamlParser.Load(xaml, null);
    }

    /// <summary>Reads XAML into objects: attributes, content, property elements, resources and events.</summary>
    internal class XamlParser
    {
        private const string XamlNamespace = "http://schemas.microsoft.com/winfx/2006/xaml";
        private const string ClrPrefix = "clr-namespace:";
        private static readonly string[] PresentationNamespaces = { "http://schemas.microsoft.com/winfx/2006/xaml/presentation", "http://schemas.microsoft.com/client/2007" };
        private static readonly string[] RuntimeNamespaces =
        {
            "System.Windows", "System.Windows.Controls", "System.Windows.Controls.Primitives", "System.Windows.Shapes",
            "System.Windows.Media", "System.Windows.Media.Animation", "System.Windows.Documents", "System.Windows.Input"
        };
        private const BindingFlags AnyInstance = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

        private readonly object component;
        private readonly List<object> building = new List<object>();

        private XamlParser(object component) { this.component = component; }

        /// <summary>Applies the XAML to the component (its events joined to the component's methods), or builds a new root.</summary>
        internal static object Load(string xaml, object component)
        {
            // Malformed XML comes out of here as the XmlException thrown by XElement.Parse,
            // whereas Silverlight reports it as a XamlParseException.
            object root = new XamlParser(component).Build(XElement.Parse(xaml), component);
            if (root is DependencyObject scope)
                scope.IsNameScope = true;
            return root;
        }

        /// <summary>Builds a template's content: a new tree for each use.</summary>
        internal static object Build(XElement content) => new XamlParser(null).Build(content, null);

        private object Build(XElement element, object instance)
        {
            Type type = ResolveType(element.Name);
            if (instance == null)
            {
                if (type == typeof(string) || type.IsPrimitive || type.IsEnum)
                    return ConvertText(element.Value, type);
                instance = Activator.CreateInstance(type);
            }
            building.Add(instance);
            foreach (XAttribute attribute in element.Attributes())
                ApplyAttribute(instance, attribute);
            if (instance is FrameworkTemplate template)
            {
                template.Content = element.Elements().Single();
                building.RemoveAt(building.Count - 1);
                return instance;
            }
            foreach (XNode node in element.Nodes())
            {
                if (node is XElement child && child.Name.LocalName.Contains('.'))
                    ApplyPropertyElement(instance, child);
                else if (node is XElement item)
                    AddContent(instance, ContentTarget(instance), Build(item, null), item);
                else if (node is XText text && !string.IsNullOrWhiteSpace(text.Value))
                    AddContent(instance, ContentTarget(instance), text.Value.Trim(), null);
            }
            building.RemoveAt(building.Count - 1);
            return instance;
        }

        private static PropertyInfo ContentTarget(object instance)
        {
            var attribute = instance.GetType().GetCustomAttribute<ContentPropertyAttribute>(true);
            return attribute == null ? null : FindProperty(instance.GetType(), attribute.Name);
        }

        /// <summary>Adds an item to a dictionary or collection, or sets it as the property's value.</summary>
        private void AddContent(object instance, PropertyInfo property, object value, XElement source)
        {
            object target = property == null ? instance : property.GetValue(instance);
            if (target is ResourceDictionary resources)
                resources[Key(source, value)] = value;
            else if (target is IList list && (property == null || !property.CanWrite || !property.PropertyType.IsInstanceOfType(value)))
                list.Add(value is string text ? ConvertText(text, ItemType(list)) : value);
            else if (property != null)
                property.SetValue(instance, Coerce(value, property.PropertyType));
            else
                throw new XamlParseException(instance.GetType().Name + " takes no content.");
        }

        private static Type ItemType(IList list) =>
            list.GetType().GetInterfaces().FirstOrDefault(i => i.IsGenericType && i.GetGenericTypeDefinition() == typeof(IList<>))?.GetGenericArguments()[0] ?? typeof(object);

        /// <summary>A resource's key: its x:Key or x:Name, or for a style its target type.</summary>
        private static object Key(XElement source, object value)
        {
            XAttribute key = source?.Attribute(XName.Get("Key", XamlNamespace)) ?? source?.Attribute(XName.Get("Name", XamlNamespace));
            if (key == null && value is Style style)
                return style.TargetType;
            if (key == null)
                throw new XamlParseException("A resource needs x:Key or x:Name.");
            return key.Value;
        }

        private void ApplyAttribute(object instance, XAttribute attribute)
        {
            if (attribute.IsNamespaceDeclaration)
                return;
            string name = attribute.Name.LocalName;
            if (attribute.Name.NamespaceName == XamlNamespace)
            {
                if (name == "Name")
                    ((DependencyObject)instance).SetValue(DependencyObject.XNameProperty, attribute.Value);
                return;
            }
            object value = Resolve(attribute.Value);
            int dot = name.IndexOf('.');
            if (dot > 0)
            {
                XNamespace ns = attribute.Name.Namespace == XNamespace.None ? PresentationNamespaces[0] : attribute.Name.Namespace;
                SetAttached(instance, ResolveType(ns + name.Substring(0, dot)), name.Substring(dot + 1), value);
                return;
            }
            EventInfo handlerEvent = instance.GetType().GetEvent(name);
            if (handlerEvent != null)
            {
                MethodInfo method = FindMethod(component?.GetType(), attribute.Value)
                    ?? throw new XamlParseException("No handler " + attribute.Value + " for " + name + ".");
                handlerEvent.AddEventHandler(instance, Delegate.CreateDelegate(handlerEvent.EventHandlerType, component, method));
                return;
            }
            if (FindProperty(instance.GetType(), name)?.PropertyType == typeof(Type))
            {
                string[] qualified = attribute.Value.Split(':');
                value = ResolveType(qualified.Length == 1 ? XName.Get(qualified[0], PresentationNamespaces[0]) : attribute.Parent.GetNamespaceOfPrefix(qualified[0]) + qualified[1]);
            }
            SetProperty(instance, name, value);
        }

        private void ApplyPropertyElement(object instance, XElement element)
        {
            string[] parts = element.Name.LocalName.Split('.');
            Type owner = ResolveType(element.Name.Namespace + parts[0]);
            List<object> values = element.Elements().Select(child => Build(child, null)).ToList();
            if (values.Count == 0)
                values.Add(element.Value.Trim());
            PropertyInfo property = owner.IsInstanceOfType(instance) ? FindProperty(instance.GetType(), parts[1]) : null;
            if (property == null)
            {
                SetAttached(instance, owner, parts[1], values[0]);
                return;
            }
            List<XElement> sources = element.Elements().ToList();
            for (int i = 0; i < values.Count; i++)
                AddContent(instance, property, values[i], i < sources.Count ? sources[i] : null);
        }

        private void SetProperty(object instance, string name, object value)
        {
            PropertyInfo property = FindProperty(instance.GetType(), name);
            if (property != null && property.CanWrite)
                property.SetValue(instance, Coerce(value, property.PropertyType));
            else
                SetAttached(instance, instance.GetType(), name, value);
        }

        private static void SetAttached(object instance, Type owner, string name, object value)
        {
            DependencyProperty property = FindDependencyProperty(owner, name);
            ((DependencyObject)instance).SetValue(property, Coerce(value, property.PropertyType));
        }

        internal static DependencyProperty FindDependencyProperty(Type owner, string name) =>
            owner.GetField(name + "Property", BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.FlattenHierarchy)?.GetValue(null) as DependencyProperty
                ?? throw new XamlParseException("No property " + name + " on " + owner.Name + ".");

        private static PropertyInfo FindProperty(Type type, string name)
        {
            for (; type != null; type = type.BaseType)
            {
                PropertyInfo property = type.GetProperty(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly);
                if (property != null)
                    return property;
            }
            return null;
        }

        private static MethodInfo FindMethod(Type type, string name)
        {
            for (; type != null; type = type.BaseType)
            {
                MethodInfo method = type.GetMethod(name, AnyInstance | BindingFlags.DeclaredOnly);
                if (method != null)
                    return method;
            }
            return null;
        }

        /// <summary>Turns "{StaticResource key}" into the resource, searching the elements being built, then the application.</summary>
        private object Resolve(string text)
        {
            if (text.StartsWith("{}"))
                return text.Substring(2);
            // Only StaticResource and the {} escape are understood. Any other markup extension
            // that Silverlight evaluates, such as {Binding ...}, {TemplateBinding ...} or
            // {x:Null}, is kept as literal text and then converted or assigned as a string.
            Match match = Regex.Match(text, @"^\{StaticResource\s+(.+?)\s*\}$");
            if (!match.Success)
                return text;
            string key = match.Groups[1].Value;
            for (int i = building.Count - 1; i >= 0; i--)
            {
                ResourceDictionary resources = building[i] as ResourceDictionary ?? (building[i] as FrameworkElement)?.Resources;
                if (resources != null && resources.TryGetValue(key, out object found))
                    return found;
            }
            if (Application.Current != null && Application.Current.Resources.TryGetValue(key, out object shared))
                return shared;
            throw new XamlParseException("No resource " + key + ".");
        }

        /// <summary>A presentation type by its name, as a property path names it.</summary>
        internal static Type ResolveType(string name) => new XamlParser(null).ResolveType(XName.Get(name, PresentationNamespaces[0]));

        private Type ResolveType(XName name)
        {
            string ns = name.NamespaceName;
            IEnumerable<Type> found;
            if (PresentationNamespaces.Contains(ns))
                found = RuntimeNamespaces.Select(n => typeof(UIElement).Assembly.GetType(n + "." + name.LocalName));
            else if (ns.StartsWith(ClrPrefix))
            {
                string[] parts = ns.Substring(ClrPrefix.Length).Split(';');
                string assemblyName = parts.Length > 1 ? parts[1].Substring(parts[1].IndexOf('=') + 1) : null;
                string fullName = parts[0] + "." + name.LocalName;
                found = CandidateAssemblies(assemblyName).Select(a => a.GetType(fullName));
            }
            else
                found = Enumerable.Empty<Type>();
            return found.FirstOrDefault(t => t != null) ?? throw new XamlParseException("Unknown type " + name + ".");
        }

        private IEnumerable<Assembly> CandidateAssemblies(string assemblyName)
        {
            if (assemblyName == "mscorlib")
                yield return typeof(object).Assembly;
            if (assemblyName == null && component != null)
                yield return component.GetType().Assembly;
            if (assemblyName != null)
            {
                Assembly named = null;
                try { named = Assembly.Load(assemblyName); } catch (System.IO.IOException) { }
                if (named != null)
                    yield return named;
            }
            foreach (Assembly loaded in AppDomain.CurrentDomain.GetAssemblies())
                yield return loaded;
        }

        private static object Coerce(object value, Type type)
        {
            if (value is string text && type != typeof(string) && type != typeof(object))
                return ConvertText(text, type);
            return value;
        }

        /// <summary>Converts attribute text to the property's type: numbers, bools, enums, or the type's own Parse.</summary>
        internal static object ConvertText(string text, Type type)
        {
            // A value that fails to convert throws that conversion's own exception, such as
            // ArgumentException from Enum.Parse or FormatException from Convert.ChangeType, rather
            // than the XamlParseException Silverlight gives. Only a type with no known conversion
            // reaches the XamlParseException below.
            type = Nullable.GetUnderlyingType(type) ?? type;
            if (type == typeof(string) || type == typeof(object))
                return text;
            if (type.IsEnum)
                return Enum.Parse(type, text, true);
            if (type == typeof(double) && text == "Auto")
                return double.NaN;
            if (typeof(IConvertible).IsAssignableFrom(type))
                return Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
            if (type == typeof(TimeSpan))
                return TimeSpan.Parse(text, CultureInfo.InvariantCulture);
            // Silverlight converts attribute text through its built-in and declared type
            // converters. Here a static Parse(string) on the type or one of its base classes
            // stands in, so a type that lacks one cannot be set from attribute text.
            for (Type t = type; t != null; t = t.BaseType)
            {
                MethodInfo parse = t.GetMethod("Parse", BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, new[] { typeof(string) }, null);
                if (parse != null && type.IsAssignableFrom(parse.ReturnType))
                    return parse.Invoke(null, new object[] { text });
            }
            throw new XamlParseException("Cannot convert \"" + text + "\" to " + type.Name + ".");
        }
    }
}
