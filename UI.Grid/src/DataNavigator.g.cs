namespace UI.Grid {
    
    
    public partial class DataNavigator : System.Windows.Controls.UserControl {
        
        internal System.Windows.Controls.HyperlinkButton linkFirst;
        
        internal System.Windows.Controls.HyperlinkButton linkPrev;
        
        internal System.Windows.Controls.TextBox txtCurrent;
        
        internal System.Windows.Controls.HyperlinkButton linkNext;
        
        internal System.Windows.Controls.HyperlinkButton linkLast;
        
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
            System.Windows.Application.LoadComponent(this, new System.Uri("/UI.Grid;component/DataNavigator.xaml", System.UriKind.Relative));
            this.linkFirst = ((System.Windows.Controls.HyperlinkButton)(this.FindName("linkFirst")));
            this.linkPrev = ((System.Windows.Controls.HyperlinkButton)(this.FindName("linkPrev")));
            this.txtCurrent = ((System.Windows.Controls.TextBox)(this.FindName("txtCurrent")));
            this.linkNext = ((System.Windows.Controls.HyperlinkButton)(this.FindName("linkNext")));
            this.linkLast = ((System.Windows.Controls.HyperlinkButton)(this.FindName("linkLast")));
        }
    }
}
