namespace MiroVex.UI.Layouts.Controls {
    
    
    public partial class SearchBox : System.Windows.Controls.UserControl {
        
        internal System.Windows.Media.Animation.Storyboard SearchFadeIn;
        
        internal System.Windows.Media.Animation.Storyboard SearchFadeOut;
        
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
            System.Windows.Application.LoadComponent(this, new System.Uri("/UI.Layouts;component/Controls/SearchBox.xaml", System.UriKind.Relative));
            this.SearchFadeIn = ((System.Windows.Media.Animation.Storyboard)(this.FindName("SearchFadeIn")));
            this.SearchFadeOut = ((System.Windows.Media.Animation.Storyboard)(this.FindName("SearchFadeOut")));
            this.Root = ((System.Windows.Controls.Canvas)(this.FindName("Root")));
        }
    }
}
