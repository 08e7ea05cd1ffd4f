namespace MiroVex.UI.Layouts.Controls {
    
    
    public partial class PageBrowser : System.Windows.Controls.UserControl {
        
        internal System.Windows.Media.Animation.Storyboard BrowserFlyout;
        
        internal System.Windows.Media.Animation.Storyboard BrowserFlyback;
        
        internal System.Windows.Controls.Canvas Root;
        
        private bool _contentLoaded;
        
        /// <summary>
        /// InitializeComponent
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void InitializeComponent() {
            if (_contentLoaded) {
                return;
            }
            _contentLoaded = true;
            System.Windows.Application.LoadComponent(this, new System.Uri("/UI.Layouts;component/Controls/PageBrowser.xaml", System.UriKind.Relative));
            this.BrowserFlyout = ((System.Windows.Media.Animation.Storyboard)(this.FindName("BrowserFlyout")));
            this.BrowserFlyback = ((System.Windows.Media.Animation.Storyboard)(this.FindName("BrowserFlyback")));
            this.Root = ((System.Windows.Controls.Canvas)(this.FindName("Root")));
        }
    }
}
