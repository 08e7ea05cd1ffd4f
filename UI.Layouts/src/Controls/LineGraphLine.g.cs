namespace MiroVex.UI.Layouts.Controls {
    
    
    public partial class LineGraphLine : System.Windows.Controls.UserControl {
        
        internal System.Windows.Shapes.Path Payments;
        
        internal System.Windows.Shapes.Path EstimatedTrack;
        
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
            System.Windows.Application.LoadComponent(this, new System.Uri("/UI.Layouts;component/Controls/LineGraphLine.xaml", System.UriKind.Relative));
            this.Payments = ((System.Windows.Shapes.Path)(this.FindName("Payments")));
            this.EstimatedTrack = ((System.Windows.Shapes.Path)(this.FindName("EstimatedTrack")));
        }
    }
}
