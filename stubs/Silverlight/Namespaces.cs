// Stand-in for the Silverlight runtime (a host program that cannot be had here): namespaces that the project's
// files import and call nothing from, each with the one Silverlight type that best fits it, empty.

namespace System.Windows.Ink
{
    public class Stroke : DependencyObject
    {
    }
}

namespace System.Windows.Browser
{
    public static class HtmlPage
    {
    }
}

namespace System.Windows.Automation
{
    public static class AutomationProperties
    {
    }
}

namespace System.Windows.Automation.Peers
{
    public abstract class AutomationPeer : DependencyObject
    {
    }
}

namespace System.Windows.Automation.Provider
{
    public interface IInvokeProvider
    {
    }
}

namespace System.Windows.Resources
{
    public class StreamResourceInfo
    {
    }
}

namespace System.Windows.Media.Effects
{
    public abstract class Effect : DependencyObject
    {
    }
}
