namespace MiroVex.UI.Layouts.Controls {
    
    
    public partial class PageTurnPageBack : System.Windows.Controls.UserControl {
        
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
            System.Windows.Application.LoadComponent(this, new System.Uri("/UI.Layouts;component/Controls/PageTurnPageBack.xaml", System.UriKind.Relative));
        }
    }
}
