namespace MiroVex.UI.Layouts.Controls {
    
    
    public partial class PageTurn : System.Windows.Controls.UserControl {
        
        internal System.Windows.Controls.Canvas Root;
        
        internal System.Windows.Controls.Canvas evenPageCanvas;
        
        internal System.Windows.Controls.Canvas oddPageCanvas;
        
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
            System.Windows.Application.LoadComponent(this, new System.Uri("/UI.Layouts;component/Controls/PageTurn.xaml", System.UriKind.Relative));
            this.Root = ((System.Windows.Controls.Canvas)(this.FindName("Root")));
            this.evenPageCanvas = ((System.Windows.Controls.Canvas)(this.FindName("evenPageCanvas")));
            this.oddPageCanvas = ((System.Windows.Controls.Canvas)(this.FindName("oddPageCanvas")));
        }
    }
}
