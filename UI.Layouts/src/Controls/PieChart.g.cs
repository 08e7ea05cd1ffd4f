namespace MiroVex.UI.Layouts.Controls {
    
    
    public partial class PieChart : System.Windows.Controls.UserControl {
        
        internal System.Windows.Controls.Canvas PieChartCanvas;
        
        internal System.Windows.Controls.Canvas AllocationSliderCanvas;
        
        internal System.Windows.Controls.Canvas AllocationPopup;
        
        internal System.Windows.Controls.TextBlock AllocationPopupLabel;
        
        internal System.Windows.Controls.TextBlock SliderLabel;
        
        internal MiroVex.UI.Layouts.WrappedControls.Slider AllocationSlider;
        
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
            System.Windows.Application.LoadComponent(this, new System.Uri("/UI.Layouts;component/Controls/PieChart.xaml", System.UriKind.Relative));
            this.PieChartCanvas = ((System.Windows.Controls.Canvas)(this.FindName("PieChartCanvas")));
            this.AllocationSliderCanvas = ((System.Windows.Controls.Canvas)(this.FindName("AllocationSliderCanvas")));
            this.AllocationPopup = ((System.Windows.Controls.Canvas)(this.FindName("AllocationPopup")));
            this.AllocationPopupLabel = ((System.Windows.Controls.TextBlock)(this.FindName("AllocationPopupLabel")));
            this.SliderLabel = ((System.Windows.Controls.TextBlock)(this.FindName("SliderLabel")));
            this.AllocationSlider = ((MiroVex.UI.Layouts.WrappedControls.Slider)(this.FindName("AllocationSlider")));
        }
    }
}
