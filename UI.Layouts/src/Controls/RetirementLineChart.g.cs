namespace MiroVex.UI.Layouts.Controls {
    
    
    public partial class RetirementLineChart : System.Windows.Controls.UserControl {
        
        internal System.Windows.Controls.Canvas LineChartCanvas;
        
        internal System.Windows.Shapes.Path yAxis;
        
        internal System.Windows.Shapes.Path xAxis;
        
        internal System.Windows.Controls.TextBlock ChartAgeMaxLabel;
        
        internal System.Windows.Controls.TextBlock ChartAgeMinLabel;
        
        internal System.Windows.Controls.TextBlock ChartAmountMinLabel;
        
        internal System.Windows.Controls.TextBlock ChartAmountMaxLabel;
        
        internal System.Windows.Controls.Canvas TotalExpensesLabel;
        
        internal System.Windows.Controls.Canvas IncomeLabel;
        
        internal System.Windows.Controls.Canvas EssentialExpensesLabel;
        
        internal System.Windows.Controls.Canvas InsufficientAssetsBalloon;
        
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
            System.Windows.Application.LoadComponent(this, new System.Uri("/UI.Layouts;component/Controls/RetirementLineChart.xaml", System.UriKind.Relative));
            this.LineChartCanvas = ((System.Windows.Controls.Canvas)(this.FindName("LineChartCanvas")));
            this.yAxis = ((System.Windows.Shapes.Path)(this.FindName("yAxis")));
            this.xAxis = ((System.Windows.Shapes.Path)(this.FindName("xAxis")));
            this.ChartAgeMaxLabel = ((System.Windows.Controls.TextBlock)(this.FindName("ChartAgeMaxLabel")));
            this.ChartAgeMinLabel = ((System.Windows.Controls.TextBlock)(this.FindName("ChartAgeMinLabel")));
            this.ChartAmountMinLabel = ((System.Windows.Controls.TextBlock)(this.FindName("ChartAmountMinLabel")));
            this.ChartAmountMaxLabel = ((System.Windows.Controls.TextBlock)(this.FindName("ChartAmountMaxLabel")));
            this.TotalExpensesLabel = ((System.Windows.Controls.Canvas)(this.FindName("TotalExpensesLabel")));
            this.IncomeLabel = ((System.Windows.Controls.Canvas)(this.FindName("IncomeLabel")));
            this.EssentialExpensesLabel = ((System.Windows.Controls.Canvas)(this.FindName("EssentialExpensesLabel")));
            this.InsufficientAssetsBalloon = ((System.Windows.Controls.Canvas)(this.FindName("InsufficientAssetsBalloon")));
        }
    }
}
