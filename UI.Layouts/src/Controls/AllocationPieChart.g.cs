#pragma warning disable 1591

namespace MiroVex.UI.Layouts.Controls {
    using System;
    using System.Windows;
    using System.Windows.Automation;
    using System.Windows.Automation.Peers;
    using System.Windows.Automation.Provider;
    using System.Windows.Controls;
    using System.Windows.Controls.Primitives;
    using System.Windows.Ink;
    using System.Windows.Markup;
    using System.Windows.Media.Animation;
    using System.Windows.Resources;
    using System.Windows.Shapes;
    
    
    public class AllocationPieChart : System.Windows.Controls.UserControl {
        
        internal System.Windows.Controls.Canvas Root;
        
        internal System.Windows.Shapes.Ellipse turq_1;
        
        internal System.Windows.Shapes.Path red_2;
        
        internal System.Windows.Shapes.Path yellow_3;
        
        internal System.Windows.Shapes.Path green_4;
        
        internal System.Windows.Shapes.Path blue_5;
        
        internal System.Windows.Controls.Canvas Foreign;
        
        internal System.Windows.Shapes.Rectangle chart_colour_2_Sm_Copy1;
        
        internal System.Windows.Controls.Canvas Bonds;
        
        internal System.Windows.Shapes.Rectangle chart_colour_2_Sm_Copy2;
        
        internal System.Windows.Controls.Canvas ShortTerm;
        
        internal System.Windows.Shapes.Rectangle chart_colour_2_Sm_Copy3;
        
        internal System.Windows.Controls.Canvas Other;
        
        internal System.Windows.Shapes.Rectangle chart_colour_2_Sm_Copy4;
        
        internal System.Windows.Controls.Canvas Domestic;
        
        internal System.Windows.Shapes.Rectangle chart_colour_2_Sm_Copy;
        
        private bool _contentLoaded;
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void InitializeComponent() {
            if (_contentLoaded) {
                return;
            }
            _contentLoaded = true;
            System.Windows.Application.LoadComponent(this, new System.Uri("/UI.Layouts;component/Controls/AllocationPieChart.xaml", System.UriKind.Relative));
            this.Root = ((System.Windows.Controls.Canvas)(this.FindName("Root")));
            this.turq_1 = ((System.Windows.Shapes.Ellipse)(this.FindName("turq_1")));
            this.red_2 = ((System.Windows.Shapes.Path)(this.FindName("red_2")));
            this.yellow_3 = ((System.Windows.Shapes.Path)(this.FindName("yellow_3")));
            this.green_4 = ((System.Windows.Shapes.Path)(this.FindName("green_4")));
            this.blue_5 = ((System.Windows.Shapes.Path)(this.FindName("blue_5")));
            this.Foreign = ((System.Windows.Controls.Canvas)(this.FindName("Foreign")));
            this.chart_colour_2_Sm_Copy1 = ((System.Windows.Shapes.Rectangle)(this.FindName("chart_colour_2_Sm_Copy1")));
            this.Bonds = ((System.Windows.Controls.Canvas)(this.FindName("Bonds")));
            this.chart_colour_2_Sm_Copy2 = ((System.Windows.Shapes.Rectangle)(this.FindName("chart_colour_2_Sm_Copy2")));
            this.ShortTerm = ((System.Windows.Controls.Canvas)(this.FindName("ShortTerm")));
            this.chart_colour_2_Sm_Copy3 = ((System.Windows.Shapes.Rectangle)(this.FindName("chart_colour_2_Sm_Copy3")));
            this.Other = ((System.Windows.Controls.Canvas)(this.FindName("Other")));
            this.chart_colour_2_Sm_Copy4 = ((System.Windows.Shapes.Rectangle)(this.FindName("chart_colour_2_Sm_Copy4")));
            this.Domestic = ((System.Windows.Controls.Canvas)(this.FindName("Domestic")));
            this.chart_colour_2_Sm_Copy = ((System.Windows.Shapes.Rectangle)(this.FindName("chart_colour_2_Sm_Copy")));
        }
        
        public AllocationPieChart() {
            InitializeComponent();
        }
    }
}

#pragma warning restore 1591
