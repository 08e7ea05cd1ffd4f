namespace MiroVex.UI.Layouts.Controls {
    
    
    public partial class PagableStatement : System.Windows.Controls.UserControl {
        
        internal System.Windows.Controls.Canvas Root;
        
        internal System.Windows.Controls.Canvas InfoTreatment;
        
        internal System.Windows.Controls.Canvas InfoTreatment_Copy;
        
        internal System.Windows.Controls.Canvas InfoTreatment_Copy1;
        
        internal System.Windows.Controls.Canvas InfoTreatment_Copy2;
        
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
            System.Windows.Application.LoadComponent(this, new System.Uri("/UI.Layouts;component/Controls/PagableStatement.xaml", System.UriKind.Relative));
            this.Root = ((System.Windows.Controls.Canvas)(this.FindName("Root")));
            this.InfoTreatment = ((System.Windows.Controls.Canvas)(this.FindName("InfoTreatment")));
            this.InfoTreatment_Copy = ((System.Windows.Controls.Canvas)(this.FindName("InfoTreatment_Copy")));
            this.InfoTreatment_Copy1 = ((System.Windows.Controls.Canvas)(this.FindName("InfoTreatment_Copy1")));
            this.InfoTreatment_Copy2 = ((System.Windows.Controls.Canvas)(this.FindName("InfoTreatment_Copy2")));
        }
    }
}
