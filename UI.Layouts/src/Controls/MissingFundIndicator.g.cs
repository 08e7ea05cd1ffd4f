namespace MiroVex.UI.Layouts.Controls {
    
    
    public partial class MissingFundIndicator : System.Windows.Controls.UserControl {
        
        internal System.Windows.Media.Animation.Storyboard ShowToolTipAnim;
        
        internal System.Windows.Media.Animation.Storyboard HideToolTipAnim;
        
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
            System.Windows.Application.LoadComponent(this, new System.Uri("/UI.Layouts;component/Controls/MissingFundIndicator.xaml", System.UriKind.Relative));
            this.ShowToolTipAnim = ((System.Windows.Media.Animation.Storyboard)(this.FindName("ShowToolTipAnim")));
            this.HideToolTipAnim = ((System.Windows.Media.Animation.Storyboard)(this.FindName("HideToolTipAnim")));
        }
    }
}
