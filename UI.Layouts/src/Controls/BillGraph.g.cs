namespace MiroVex.UI.Layouts.Controls {
    
    
    public partial class BillGraph : System.Windows.Controls.UserControl {
        
        internal System.Windows.Controls.Canvas Root;
        
        internal System.Windows.Controls.TextBlock PayeeName;
        
        internal System.Windows.Controls.TextBlock MaxAmount;
        
        internal System.Windows.Controls.TextBlock MinAmount;
        
        internal System.Windows.Controls.TextBlock AvgAmount;
        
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
            System.Windows.Application.LoadComponent(this, new System.Uri("/UI.Layouts;component/Controls/BillGraph.xaml", System.UriKind.Relative));
            this.Root = ((System.Windows.Controls.Canvas)(this.FindName("Root")));
            this.PayeeName = ((System.Windows.Controls.TextBlock)(this.FindName("PayeeName")));
            this.MaxAmount = ((System.Windows.Controls.TextBlock)(this.FindName("MaxAmount")));
            this.MinAmount = ((System.Windows.Controls.TextBlock)(this.FindName("MinAmount")));
            this.AvgAmount = ((System.Windows.Controls.TextBlock)(this.FindName("AvgAmount")));
        }
    }
}
