using System.Windows;

namespace MiroVex.UI.Layouts
{
    /// <summary>
    /// The application that the host starts. UseWebServices comes from the page's init parameters
    /// and is off when they do not name it.
    /// </summary>
    public class App : Application
    {
        public App()
        {
            this.Startup += this.Application_Startup;
        }

        public bool UseWebServices { get; private set; }

        private void Application_Startup(object sender, StartupEventArgs e)
        {
            string useWebServices;
            bool value;
            this.UseWebServices = e.InitParams.TryGetValue("UseWebServices", out useWebServices) && bool.TryParse(useWebServices, out value) && value;
            this.RootVisual = new OutlookForm();
        }
    }
}
