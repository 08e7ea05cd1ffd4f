namespace MiroVex.UI.Filters {
    
    
    public partial class EntitySearcher : System.Windows.Controls.UserControl {
        
        internal System.Windows.Controls.TextBlock txtEntityType;
        
        internal System.Windows.Controls.ComboBox cboFields;
        
        internal System.Windows.Controls.TextBox txtSearch;
        
        internal MiroVex.UI.Filters.SearchResultClassifier SearchResultQuickAccess;
        
        internal System.Windows.Controls.ContentPresenter Value2;
        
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
            System.Windows.Application.LoadComponent(this, new System.Uri("/UI.Filters;component/EntitySearcher.xaml", System.UriKind.Relative));
            this.txtEntityType = ((System.Windows.Controls.TextBlock)(this.FindName("txtEntityType")));
            this.cboFields = ((System.Windows.Controls.ComboBox)(this.FindName("cboFields")));
            this.txtSearch = ((System.Windows.Controls.TextBox)(this.FindName("txtSearch")));
            this.SearchResultQuickAccess = ((MiroVex.UI.Filters.SearchResultClassifier)(this.FindName("SearchResultQuickAccess")));
            this.Value2 = ((System.Windows.Controls.ContentPresenter)(this.FindName("Value2")));
        }
    }
}
