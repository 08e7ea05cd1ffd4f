namespace UI.Grid {
    
    
    public partial class EntityGridView : System.Windows.Controls.UserControl {
        
        internal System.Windows.Controls.Grid LayoutRoot;
        
        internal UI.Grid.DataNavigator naviControl1;
        
        internal System.Windows.Controls.DataGrid dgOrgs;
        
        internal UI.Grid.DataNavigator naviControl2;
        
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
            System.Windows.Application.LoadComponent(this, new System.Uri("/UI.Grid;component/EntityGridView.xaml", System.UriKind.Relative));
            this.LayoutRoot = ((System.Windows.Controls.Grid)(this.FindName("LayoutRoot")));
            this.naviControl1 = ((UI.Grid.DataNavigator)(this.FindName("naviControl1")));
            this.dgOrgs = ((System.Windows.Controls.DataGrid)(this.FindName("dgOrgs")));
            this.naviControl2 = ((UI.Grid.DataNavigator)(this.FindName("naviControl2")));
        }
    }
}
