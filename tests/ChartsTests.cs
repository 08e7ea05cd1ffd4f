/*
 * Exercises the chart controls BillGraph, LineGraph, LineGraphLine, RetirementLineChart and
 * CylinderSlider. Each test feeds a control data or simulated pointer input, then reads back named
 * parts through FindName or a template lookup. Positions are checked through the attached
 * Canvas.Left and Canvas.Top values, and texts through TextBlock and Run contents. Pointer input
 * goes through PluginInput as Press, then Move, then Release, so each drag sees its press before
 * its moves. The CylinderSlider tests first put the slider on a host canvas shown through
 * PluginHost.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Interop;
using System.Windows.Media;
using System.Windows.Shapes;
using MiroVex.DataServices.DataSources;
using MiroVex.UI.Layouts;
using MiroVex.UI.Layouts.Controls;
using MiroVex.UI.Layouts.Models;
using MiroVex.UI.Layouts.WS;
using Xunit;

namespace UI.Tests
{
    public class ChartsTests
    {
        /// <summary>
        /// Top and Left read the attached Canvas coordinates, where these controls place their
        /// parts. Taking object lets FindName results go straight in without a cast at each call.
        /// </summary>
        private static double Top(object element) => (double)((DependencyObject)element).GetValue(Canvas.TopProperty);
        private static double Left(object element) => (double)((DependencyObject)element).GetValue(Canvas.LeftProperty);
        /// <summary>
        /// The cast requires the named element to be a TextBlock, so a Run or any other element
        /// type fails here instead of giving text.
        /// </summary>
        private static string Text(FrameworkElement scope, string name) => ((TextBlock)scope.FindName(name)).Text;

        [Fact]
        public void BillGraphScalesFlagsAndLabelsTheLastTenPayments()
        {
            var graph = new BillGraph();
            var start = new DateTime(2008, 1, 15);
            // Twelve payments one month apart. Only the last ten, amounts[2] to amounts[11], are
            // expected on the bars, so both 999s drop out. Those ten are eight 100s, a 40 and a
            // 200: max 200, sum 1040, average 104.
            double[] amounts = { 999, 999, 100, 100, 100, 100, 100, 100, 100, 100, 40, 200 };
            graph.SetGraph(amounts.Select((a, i) => new BillPayment(a, start.AddMonths(i))).ToList(), "Power Co");

            Assert.Equal("Power Co", Text(graph, "PayeeName"));
            var bar = (Rectangle)graph.FindName("Bar0");
            // The full bar height of 170 goes to the maximum. The 100 of 200 is 85 high and tops
            // at 170 - 85 = 85. The 200 bar tops at 0, and the 40 bar tops at 170 - 34 = 136.
            Assert.Equal(85, bar.Height);
            Assert.Equal(85, Top(bar));
            Assert.Equal(0, Top(graph.FindName("Bar9")));
            Assert.Equal(136, Top(graph.FindName("Bar8")));
            // The 40 and 200 bars are expected red, and the 100 bars blue.
            Assert.Equal(Utils.HexToColor("#FFD00000"), ((GradientStop)graph.FindName("Bar8Gradient2")).Color);
            Assert.Equal(Utils.HexToColor("#FFD00000"), ((GradientStop)graph.FindName("Bar9Gradient2")).Color);
            Assert.Equal(Utils.HexToColor("#FF0000D0"), ((GradientStop)graph.FindName("Bar0Gradient2")).Color);
            // Date_0 labels the first of the ten shown payments, which is the third one passed in.
            Assert.Equal(start.AddMonths(2).ToShortDateString(), Text(graph, "Date_0"));
            Assert.Equal("Max: $200.00", Text(graph, "MaxAmount"));
            Assert.Equal("Min: $0.00", Text(graph, "MinAmount"));
            Assert.Equal("Average: $104.00", Text(graph, "AvgAmount"));
            Assert.Equal(156.6, Top(graph.FindName("AvgAmount")), 6);

            // With ten equal payments each one is the maximum, so Bar9 gets the full 170 and stays
            // blue.
            graph.SetGraph(Enumerable.Range(0, 10).Select(i => new BillPayment(100, start)).ToList(), "Power Co");
            Assert.Equal(Utils.HexToColor("#FF0000D0"), ((GradientStop)graph.FindName("Bar9Gradient2")).Color);
            Assert.Equal(170, ((Rectangle)graph.FindName("Bar9")).Height);

            // With three payments the bars fill from the right. Slots 7 to 9 hold them, slot 6
            // stays empty with no date, and the average is 300 / 3 = 100, taken over three
            // payments, not ten.
            graph.SetGraph(new[] { 50d, 100, 150 }.Select((a, i) => new BillPayment(a, start.AddMonths(i))).ToList(), "Gas Co");
            Assert.Equal(0, ((Rectangle)graph.FindName("Bar6")).Height);
            Assert.Equal("", Text(graph, "Date_6"));
            Assert.Equal(start.ToShortDateString(), Text(graph, "Date_7"));
            Assert.Equal("Average: $100.00", Text(graph, "AvgAmount"));
        }

        [Fact]
        public void BillGraphCloseButtonRaisesClosePopup()
        {
            var graph = new BillGraph();
            int closed = 0;
            graph.closePopup += (s, e) => closed++;
            // Releasing the mouse over CloseBut at (460, 20) is expected to raise closePopup
            // exactly once.
            PluginInput.Release((UIElement)graph.FindName("CloseBut"), 460, 20);
            Assert.Equal(1, closed);
        }

        /// <summary>
        /// 360 monthly payments from June 2005 end in May 2035, the projected completion date, so
        /// the graph starts with no savings.
        /// </summary>
        private static MortgageAccount Mortgage() => new MortgageAccount
        {
            NextPaymentInterest = 1025.5,
            ProjectedPaymentCompleteDate = new DateTime(2035, 5, 1),
            PaymentSchedule = new AmortizationSchedule { StartDate = new DateTime(2005, 6, 1), TotalPayments = 360 },
        };

        [Fact]
        public void LineGraphDragsTheCompletionDateAndShowsTheSavings()
        {
            var graph = new LineGraph();
            graph.Model = Mortgage();
            var canvas = (Canvas)graph.FindName("LineGraphCanvas");
            // The year labels are the unnamed TextBlocks on the canvas, one every five years from
            // the schedule's start month through 2035.
            var years = canvas.Children.OfType<TextBlock>().Where(t => t.Name == "").Select(t => t.Text).ToList();
            Assert.Equal(new[] { "June 2005", "June 2010", "June 2015", "June 2020", "June 2025", "June 2030", "June 2035" }, years);
            Assert.Equal("May 2035", ((Run)graph.FindName("CompletedDate")).Text);
            Assert.Equal("$0.00", Text(graph, "SavingsAmount"));
            Assert.Equal("Balance (" + System.Globalization.CultureInfo.CurrentCulture.NumberFormat.CurrencySymbol + ")", Text(graph, "BalanceLegend"));

            int changes = 0;
            graph.SliderChanged += (s, e) => changes++;
            var slider = (UIElement)graph.FindName("SliderCanvas");
            // Pressing at x 900 and moving to 800 drags the slider 100 pixels left.
            // GetLastSliderChange reports that -100, the completion date moves to November 2031,
            // and $21,527.00 is saved.
            PluginInput.Press(slider, 900, 100);
            PluginInput.Move(slider, 800, 100);
            Assert.Equal("November 2031", ((Run)graph.FindName("CompletedDate")).Text);
            Assert.Equal("$21,527.00", Text(graph, "SavingsAmount"));
            Assert.Equal(-100, graph.GetLastSliderChange(), 6);
            // Dragging far past either end pins the slider's Left at 171.344 and 886.344, a
            // 715-pixel track. Three SliderChanged events are expected over the whole drag.
            PluginInput.Move(slider, -1000, 100);
            Assert.Equal(171.344, Left(slider), 6);
            PluginInput.Move(slider, 2000, 100);
            PluginInput.Release(slider, 2000, 100);
            Assert.Equal(886.344, Left(slider), 6);
            Assert.Equal(3, changes);

            // SetSliderPercent(0.5) moves StartNotch and brings the savings back to $0.00.
            graph.SetSliderPercent(0.5);
            Assert.Equal(522.044, Left(graph.FindName("StartNotch")), 6);
            Assert.Equal("$0.00", Text(graph, "SavingsAmount"));

            MortgageAccount later = Mortgage();
            later.PaymentSchedule.StartDate = new DateTime(2007, 1, 1);
            graph.Model = later;
            // A schedule starting January 2007 still yields exactly seven unnamed labels, so the
            // labels are replaced when the model changes, not appended.
            Assert.Equal(7, canvas.Children.OfType<TextBlock>().Count(t => t.Name == ""));
            Assert.Equal("January 2007", canvas.Children.OfType<TextBlock>().First(t => t.Name == "").Text);
        }

        [Fact]
        public void LineGraphLineTrackRules()
        {
            var line = new LineGraphLine();
            var track = (Path)line.FindName("EstimatedTrack");
            // SetTrack(250) gives width 150 and SetTrack(50, true) gives width -50, both 100 below
            // the value passed. AlterTrack refuses a step that would take the width from 150 below
            // 0. SetTrack(50) is refused unless its second argument is true.
            Assert.True(line.SetTrack(250));
            Assert.Equal(150, track.Width);
            Assert.False(line.AlterTrack(-151));
            Assert.True(line.AlterTrack(-150));
            Assert.Equal(0, track.Width);
            Assert.False(line.SetTrack(50));
            Assert.True(line.SetTrack(50, true));
            Assert.Equal(-50, track.Width);
        }

        private static RetirementPlan ShortPlan()
        {
            // LayoutsTests.Plan supplies the base plan. Essential expenses of 100000 a year are
            // expected to show the shortfall area and the insufficient-assets balloon.
            RetirementPlan plan = LayoutsTests.Plan();
            plan.AnnualEssentialExpenses = 100000;
            return plan;
        }

        [Fact]
        public void RetirementLineChartDrawsThePlanAndItsShortfall()
        {
            RetirementPlan plan = ShortPlan();
            var chart = new RetirementLineChart(plan);
            var canvas = (Canvas)chart.FindName("LineChartCanvas");
            // The template's own children are counted first, so the later assertions count only
            // what RecalculatePlan adds.
            int before = canvas.Children.Count;
            plan.RecalculatePlan();

            // The plan adds 25 × 3 + 24 × 3 children. The ellipses come three per age step, so
            // index 3k starts step k and sits at Left 2 + k / 25 × 400. Step 24 is therefore at
            // 386.
            Assert.Equal(before + 25 * 3 + 24 * 3, canvas.Children.Count);
            List<Ellipse> points = canvas.Children.OfType<Ellipse>().ToList();
            Assert.Equal(2, Left(points[0]));
            Assert.Equal(2 + 24 / 25.0 * 400, Left(points[72]), 6);
            // The first income point: 826,181.30 of 2,640,000 up the 258.499 high axis.
            Assert.Equal(-2 + 258.499 - 826181.3 / 2640000 * 258.499, Top(points[0]), 2);
            var areas = canvas.Children.OfType<Polygon>().ToList();
            // The first filled area has 27 points and the shortfall area 28.
            Assert.Equal(27, areas[0].Points.Count);
            Assert.Equal(28, areas[1].Points.Count);
            var balloon = (UIElement)chart.FindName("InsufficientAssetsBalloon");
            Assert.Equal(1, balloon.Opacity);
            // The balloon is shown and lines up with the third ellipse of step 17.
            Assert.Equal(Left(points[17 * 3 + 2]), Left(balloon));
            // The axes run from age 65 to 90 and from $0.00 to $2,640,000.00.
            Assert.Equal("65", Text(chart, "ChartAgeMinLabel"));
            Assert.Equal("90", Text(chart, "ChartAgeMaxLabel"));
            Assert.Equal("$2,640,000.00", Text(chart, "ChartAmountMaxLabel"));
            Assert.Equal("$0.00", Text(chart, "ChartAmountMinLabel"));

            plan.AnnualEssentialExpenses = 30000;
            plan.RecalculatePlan();
            // Lowering expenses to 30000 leaves the child count unchanged, so a redraw replaces
            // the old drawing. The balloon hides and the shortfall polygon is left with no points.
            Assert.Equal(before + 25 * 3 + 24 * 3, canvas.Children.Count);
            Assert.Equal(0, balloon.Opacity);
            Assert.Empty(canvas.Children.OfType<Polygon>().ToList()[1].Points);

            // Even a plan ending at age 65 redraws with the same number of children.
            plan.PlanToAge = 65;
            plan.RecalculatePlan();
            Assert.Equal(before + 25 * 3 + 24 * 3, canvas.Children.Count);
        }

        private static CylinderSlider ShownSlider()
        {
            // Payments run from 250 to 1000, with the low value at 400 and the current value at
            // 600.
            var slider = new CylinderSlider { MaxPayment = 1000, MinPayment = 250, LowValue = 400, CurrentValue = 600 };
            var host = new Canvas();
            host.Children.Add(slider);
            PluginHost.Show(host);
            return slider;
        }

        /// <summary>
        /// GetTemplateChild is protected on Control, so it is reached by reflection. This lets a
        /// named template part be compared with the slider's matching property.
        /// </summary>
        private static FrameworkElement Part(CylinderSlider slider, string name) =>
            (FrameworkElement)typeof(Control).GetMethod("GetTemplateChild", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(slider, new object[] { name });

        [Fact]
        public void CylinderSliderPlacesCylindersAndLabelsFromItsValues()
        {
            CylinderSlider slider = ShownSlider();
            // The expected tops fit a scale of 0.2 pixels per dollar with $0 at 250. The 250
            // minimum line sits at 200 and the 400 low-value line at 170. The max label and the
            // thumb sit 8 above the lines for 1000 (at 50) and 600 (at 130).
            Assert.Equal(122, Top(slider.VerticalSlider));
            Assert.Equal(80, Top(slider.PrincipalTop));
            Assert.Equal(100, Top(slider.PrincipalBarrel));
            Assert.Equal(40, slider.PrincipalBarrel.Height);
            Assert.Equal(120, Top(slider.InterestTop));
            Assert.Equal(70, slider.InterestBarrel.Height);
            Assert.Equal(200, Top(slider.SliderMinLine));
            Assert.Equal(170, Top(slider.LowValueLine));
            Assert.Equal(42, Top(slider.SliderMaxLabel));
            Assert.Equal("$1,000", slider.SliderMaxLabel.Text);
            Assert.Equal("Minimum $250", slider.SliderMinLabel.Text);
            Assert.Equal("$600", slider.CurrentValueLabel.Text);
            Assert.Equal("$0", slider.ZeroLabel.Text);
            Assert.Same(slider.ThumbBrush, slider.SliderThumb.Fill);
            Assert.Same(Part(slider, "Horizontal"), slider.HorizontalBar);
            Assert.Equal(1, slider.LowValueLabel.Opacity);

            // At 420, just above the low value of 400, the low-value label is expected hidden
            // while the minimum label stays shown.
            slider.CurrentValue = 420;
            Assert.Equal(0, slider.LowValueLabel.Opacity);
            Assert.Equal(1, slider.SliderMinLabel.Opacity);

            // MinPayment 500 moves the minimum line to 250 - 100 = 150. The thumb rises to 142,
            // the 500 position, even though CurrentValue was 420.
            slider.MinPayment = 500;
            Assert.Equal(150, Top(slider.SliderMinLine));
            Assert.Equal(142, Top(slider.VerticalSlider));
            // LowValue 200 puts its line at 250 - 40 = 210.
            slider.LowValue = 200;
            Assert.Equal(210, Top(slider.LowValueLine));
            Assert.Equal(160, Top(slider.PrincipalBase));
            slider.Title = "Payment";
            // A null Title is expected to show as an empty string, not keep the previous
            // "Payment".
            slider.Title = null;
            Assert.Equal("", slider.TitleLabel.Text);
        }

        [Fact]
        public void CylinderSliderDragStopsAtTheMinimumLineAndTheTop()
        {
            CylinderSlider slider = ShownSlider();
            int changes = 0;
            slider.CurrentValueChanged += (s, e) => changes++;
            // Pressing at y 130 and moving to 150 drags 20 pixels down. At 0.2 pixels per dollar
            // that takes 600 down by 100 to 500, with the thumb at 142.
            PluginInput.Press(slider.VerticalSlider, 160, 130);
            PluginInput.Move(slider.VerticalSlider, 160, 150);
            Assert.Equal(500, slider.CurrentValue, 6);
            Assert.Equal(142, Top(slider.VerticalSlider));
            // Dragging below the minimum line stops at 250 with the thumb at 192. Dragging past
            // the top stops at 1000 with the thumb at 42. Three CurrentValueChanged events are
            // expected.
            PluginInput.Move(slider.VerticalSlider, 160, 400);
            Assert.Equal(250, slider.CurrentValue, 6);
            Assert.Equal(192, Top(slider.VerticalSlider));
            PluginInput.Move(slider.VerticalSlider, 160, -500);
            PluginInput.Release(slider.VerticalSlider, 160, -500);
            Assert.Equal(1000, slider.CurrentValue, 6);
            Assert.Equal(42, Top(slider.VerticalSlider));
            Assert.Equal(3, changes);
        }
    }
}
