namespace MiroVex.UI.Layouts.Controls {
    
    
    public partial class StatementSummary : System.Windows.Controls.UserControl {
        
        internal System.Windows.Media.Animation.Storyboard SummaryFlyout;
        
        internal System.Windows.Media.Animation.Storyboard SummaryFlyback;
        
        internal System.Windows.Controls.Canvas Root;
        
        internal System.Windows.Controls.TextBlock CurrentBalanceValue;
        
        internal System.Windows.Controls.TextBlock CreditAvailable;
        
        internal System.Windows.Controls.TextBlock OverlimitAmount;
        
        internal System.Windows.Controls.TextBlock LastStatementBalance;
        
        internal System.Windows.Controls.TextBlock MinimumPayment;
        
        internal System.Windows.Controls.TextBlock LastPayment;
        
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
            System.Windows.Application.LoadComponent(this, new System.Uri("/UI.Layouts;component/Controls/StatementSummary.xaml", System.UriKind.Relative));
            this.SummaryFlyout = ((System.Windows.Media.Animation.Storyboard)(this.FindName("SummaryFlyout")));
            this.SummaryFlyback = ((System.Windows.Media.Animation.Storyboard)(this.FindName("SummaryFlyback")));
            this.Root = ((System.Windows.Controls.Canvas)(this.FindName("Root")));
            this.CurrentBalanceValue = ((System.Windows.Controls.TextBlock)(this.FindName("CurrentBalanceValue")));
            this.CreditAvailable = ((System.Windows.Controls.TextBlock)(this.FindName("CreditAvailable")));
            this.OverlimitAmount = ((System.Windows.Controls.TextBlock)(this.FindName("OverlimitAmount")));
            this.LastStatementBalance = ((System.Windows.Controls.TextBlock)(this.FindName("LastStatementBalance")));
            this.MinimumPayment = ((System.Windows.Controls.TextBlock)(this.FindName("MinimumPayment")));
            this.LastPayment = ((System.Windows.Controls.TextBlock)(this.FindName("LastPayment")));
        }
    }
}
