namespace MiroVex.UI.Layouts.Controls {
    
    
    public partial class TradeHistoryNoteEditDialog : System.Windows.Controls.UserControl {
        
        internal System.Windows.Controls.TextBox EditNoteTextBox;
        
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
            System.Windows.Application.LoadComponent(this, new System.Uri("/UI.Layouts;component/Controls/TradeHistoryNoteEditDialog.xaml", System.UriKind.Relative));
            this.EditNoteTextBox = ((System.Windows.Controls.TextBox)(this.FindName("EditNoteTextBox")));
        }
    }
}
