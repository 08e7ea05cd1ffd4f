// Stand-in for the Silverlight runtime (a host program that cannot be had here): the application and its host.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Markup;

namespace System.Windows
{
    public class StartupEventArgs : EventArgs
    {
        internal StartupEventArgs(IDictionary<string, string> initParams) { InitParams = initParams; }
        public IDictionary<string, string> InitParams { get; private set; }
    }

    public delegate void StartupEventHandler(object sender, StartupEventArgs e);

    public class Application
    {
        private UIElement rootVisual;

        public Application()
        {
            Current = this;
            System.Threading.SynchronizationContext.SetSynchronizationContext(new System.Windows.Threading.DispatcherSynchronizationContext());
            Resources = new ResourceDictionary();
        }

        public static Application Current { get; private set; }
        public ResourceDictionary Resources { get; private set; }
        public event StartupEventHandler Startup;

        /// <summary>Shows the root visual: its tree is loaded (templates applied, Loaded raised). Set once.</summary>
        public UIElement RootVisual
        {
            get => rootVisual;
            set
            {
                if (rootVisual != null)
                    throw new InvalidOperationException("The root visual is already set.");
                rootVisual = value;
                UIElement.Load(value);
            }
        }

        internal void OnStartup(IDictionary<string, string> initParams) => Startup?.Invoke(this, new StartupEventArgs(initParams));

        /// <summary>Applies "/Assembly;component/path.xaml", an embedded resource of that assembly, to the component.</summary>
        public static void LoadComponent(object component, Uri resourceLocator)
        {
            string[] parts = resourceLocator.OriginalString.TrimStart('/').Split(new[] { ";component/" }, 2, StringSplitOptions.None);
            Assembly assembly = AppDomain.CurrentDomain.GetAssemblies().FirstOrDefault(a => a.GetName().Name == parts[0]) ?? Assembly.Load(parts[0]);
            using (Stream stream = assembly.GetManifestResourceStream(parts[1]))
            {
                if (stream == null)
                    throw new IOException("No resource " + resourceLocator + ".");
                XamlParser.Load(new StreamReader(stream).ReadToEnd(), component);
            }
        }
    }
}

namespace System.Windows.Interop
{
    /// <summary>The plug-in host: starts an application with the page's init parameters, or shows a control.</summary>
    public static class PluginHost
    {
        public static void Start(Application application, IDictionary<string, string> initParams)
            => application.OnStartup(initParams ?? new Dictionary<string, string>());

        /// <summary>Shows a control as the root visual of a plain application.</summary>
        public static void Show(UIElement root) => new Application().RootVisual = root;
    }
}
