namespace MiroVex.UI.Layouts.Controls {
    
    
    public partial class FaveAspectContainer : System.Windows.Controls.UserControl {
        
        internal System.Windows.Controls.Canvas LayoutRoot;
        
        internal System.Windows.Media.ScaleTransform ScaleFaveAspectContainer;
        
        internal System.Windows.Media.Animation.Storyboard DiscResize;
        
        internal System.Windows.Media.Animation.SplineDoubleKeyFrame DiscResizeKeyFrameX;
        
        internal System.Windows.Media.Animation.SplineDoubleKeyFrame DiscResizeKeyFrameY;
        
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
            System.Windows.Application.LoadComponent(this, new System.Uri("/UI.Layouts;component/Controls/FaveAspectContainer.xaml", System.UriKind.Relative));
            this.LayoutRoot = ((System.Windows.Controls.Canvas)(this.FindName("LayoutRoot")));
            this.ScaleFaveAspectContainer = ((System.Windows.Media.ScaleTransform)(this.FindName("ScaleFaveAspectContainer")));
            this.DiscResize = ((System.Windows.Media.Animation.Storyboard)(this.FindName("DiscResize")));
            this.DiscResizeKeyFrameX = ((System.Windows.Media.Animation.SplineDoubleKeyFrame)(this.FindName("DiscResizeKeyFrameX")));
            this.DiscResizeKeyFrameY = ((System.Windows.Media.Animation.SplineDoubleKeyFrame)(this.FindName("DiscResizeKeyFrameY")));
        }
    }
}
