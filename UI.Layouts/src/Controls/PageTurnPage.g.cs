namespace MiroVex.UI.Layouts.Controls {
    
    
    public partial class PageTurnPage : System.Windows.Controls.UserControl {
        
        internal System.Windows.Controls.Canvas Root;
        
        internal System.Windows.Controls.Canvas InfoTreatment;
        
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
            System.Windows.Application.LoadComponent(this, new System.Uri("/UI.Layouts;component/Controls/PageTurnPage.xaml", System.UriKind.Relative));
            this.Root = ((System.Windows.Controls.Canvas)(this.FindName("Root")));
            this.InfoTreatment = ((System.Windows.Controls.Canvas)(this.FindName("InfoTreatment")));
        }
    }
}
