namespace MiroVex.UI.Filters {
    
    
    public partial class HorizontalRangeFilter : System.Windows.Controls.UserControl {
        
        internal System.Windows.Controls.Canvas HSliderZoomer1;
        
        internal System.Windows.Shapes.Path SliderBar;
        
        internal System.Windows.Shapes.Rectangle VisibleRegion;
        
        internal System.Windows.Shapes.Rectangle VisibleRegionOverlay;
        
        internal System.Windows.Controls.Canvas LeftSliderThumbCanvas;
        
        internal System.Windows.Controls.Canvas RightSliderThumbCanvas;
        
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
            System.Windows.Application.LoadComponent(this, new System.Uri("/UI.Filters;component/HorizontalRangeFilter.xaml", System.UriKind.Relative));
            this.HSliderZoomer1 = ((System.Windows.Controls.Canvas)(this.FindName("HSliderZoomer1")));
            this.SliderBar = ((System.Windows.Shapes.Path)(this.FindName("SliderBar")));
            this.VisibleRegion = ((System.Windows.Shapes.Rectangle)(this.FindName("VisibleRegion")));
            this.VisibleRegionOverlay = ((System.Windows.Shapes.Rectangle)(this.FindName("VisibleRegionOverlay")));
            this.LeftSliderThumbCanvas = ((System.Windows.Controls.Canvas)(this.FindName("LeftSliderThumbCanvas")));
            this.RightSliderThumbCanvas = ((System.Windows.Controls.Canvas)(this.FindName("RightSliderThumbCanvas")));
        }
    }
}
