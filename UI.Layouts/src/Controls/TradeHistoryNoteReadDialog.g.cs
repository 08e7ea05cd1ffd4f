namespace MiroVex.UI.Layouts.Controls {
    
    
    public partial class TradeHistoryNoteReadDialog : System.Windows.Controls.UserControl {
        
        internal System.Windows.Controls.TextBlock ReadNoteDate;
        
        internal System.Windows.Controls.TextBlock ReadNoteText;
        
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
            System.Windows.Application.LoadComponent(this, new System.Uri("/UI.Layouts;component/Controls/TradeHistoryNoteReadDialog.xaml", System.UriKind.Relative));
            this.ReadNoteDate = ((System.Windows.Controls.TextBlock)(this.FindName("ReadNoteDate")));
            this.ReadNoteText = ((System.Windows.Controls.TextBlock)(this.FindName("ReadNoteText")));
        }
    }
}
