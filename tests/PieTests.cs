/*
 * Checks PieChart, its slices and PieOverlay on a pie centred at (200, 200) with radius 100.
 * PluginInput presses, moves, releases, enters and leaves, and hit testing in host coordinates
 * shows which screen points a slice's Path covers. Slices are drawn in fund-type order from the
 * pie's left edge. Each rests 2 units out along the direction of its middle, so offsets are
 * checked as multiples of cos 45° or cos 30°. New funds, transfers and contribution changes all go
 * through one allocation popup: a slider in percent, then the confirm or cancel button.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;
using MiroVex.DataServices.DataSources;
using MiroVex.UI.Layouts;
using MiroVex.UI.Layouts.Controls;
using Xunit;

namespace UI.Tests
{
    public class PieTests
    {
        private static readonly Point Center = new Point(200, 200);

        /// <summary>
        /// Uses the enum name as the fund name, which is the name GetPieSlice is later given, for
        /// example "Domestic".
        /// </summary>
        private static EnrollmentFund Fund(FundTypes type) => new EnrollmentFund(type, type.ToString());

        /// <summary>Domestic, 10 of 40, from the left edge to the top; Bonds, 30 of 40, the rest.</summary>
        private static PieChart Chart(bool isStatic = false)
        {
            // Bonds is added first, yet Domestic takes the first quarter, so drawing follows fund
            // type rather than insertion order.
            var chart = new PieChart(Center, 100, isStatic, true);
            chart.AddSlice(30, 0.3, Fund(FundTypes.Bonds));
            chart.AddSlice(10, 0.1, Fund(FundTypes.Domestic));
            chart.DrawSlices();
            return chart;
        }

        /// <summary>
        /// A point counts as covered when host-coordinate hit testing there finds a Path inside the
        /// slice.
        /// </summary>
        private static bool Covers(UIElement slice, double x, double y) =>
            VisualTreeHelper.FindElementsInHostCoordinates(new Point(x, y), slice).OfType<Path>().Any();

        private static void Drag(UIElement fund, double fromX, double fromY, double toX, double toY)
        {
            PluginInput.Press(fund, fromX, fromY);
            PluginInput.Move(fund, toX, toY);
            PluginInput.Release(fund, toX, toY);
        }

        /// <summary>
        /// A release alone at (0, 0) is enough to work the buttons, so they act on mouse-up.
        /// </summary>
        private static void Click(PieChart chart, string button) => PluginInput.Release((UIElement)chart.FindName(button), 0, 0);

        private static string PopupLabel(PieChart chart) => ((TextBlock)chart.FindName("AllocationPopupLabel")).Text;

        private static Slider AllocationSlider(PieChart chart) => (Slider)chart.FindName("AllocationSlider");

        /// <summary>
        /// Lifting and lowering move this TranslateTransform, so its X shows how far out a slice
        /// sits.
        /// </summary>
        private static TranslateTransform Offset(UIElement slice) => (TranslateTransform)slice.RenderTransform;

        [Fact]
        public void SlicesAreDrawnInFundTypeOrderWithTheirShares()
        {
            PieChart chart = Chart();
            PieSlice domestic = chart.GetPieSlice("Domestic"), bonds = chart.GetPieSlice("Bonds");
            // (150, 150) is up and left of the centre, inside Domestic's quarter. (250, 150), up
            // and right, belongs to Bonds along with the lower half.
            Assert.True(Covers(domestic, 150, 150));
            Assert.False(Covers(domestic, 250, 150));
            Assert.True(Covers(bonds, 250, 150));
            Assert.True(Covers(bonds, 150, 250));
            Assert.False(Covers(bonds, 150, 150));
            // The value label is the fund's third child and shows the slice's share of the pie: 10
            // / 40 = 25%.
            Assert.Equal("25%", ((TextBlock)domestic.Fund.Children[2]).Text);
            // At rest Domestic sits 2 out along 45°, the up-left middle of its quarter, so X = −2
            // cos 45° = −√2.
            Assert.Equal(-Math.Sqrt(2), Offset(domestic).X, 6);
            Assert.Equal(40, chart.TotalPieAmount);
            // Totals sum the slices: amounts 30 + 10 = 40 and contributions 0.3 + 0.1 = 0.4.
            Assert.Equal(0.4, chart.TotalContributionPercent, 6);
        }

        [Fact]
        public void AFundDroppedOnTheEmptyPieIsAddedWithTheSliderShare()
        {
            var chart = new PieChart(Center, 100);
            bool hit = false;
            chart.MouseMove += (s, e) => hit = chart.HitTestHighlight(e);
            var changing = new List<double>();
            int changed = 0;
            chart.contributionChanging += (s, e) => changing.Add(((MiroVex.UI.Filters.CustomEventArgs)e).ContributionOffset);
            chart.contributionChanged += (s, e) => changed++;

            // HitTestHighlight reports whether the pointer is over the pie. It is false at (500,
            // 500), outside the radius, and true at (200, 180).
            PluginInput.Move(chart, 500, 500);
            Assert.False(hit);
            PluginInput.Move(chart, 200, 180);
            Assert.True(hit);
            EnrollmentFund fund = Fund(FundTypes.Other);
            // Adding a fund opens the popup labelled Set contribution; the fund becomes a slice
            // only once confirmed.
            chart.AddFund(fund);
            Assert.Equal(1, ((UIElement)chart.FindName("AllocationSliderCanvas")).Opacity);
            Assert.Equal("Set contribution", PopupLabel(chart));
            // Moving the slider raises contributionChanging with the negated fraction, so 40 gives
            // −0.4, and updates the percent label.
            AllocationSlider(chart).Value = 40;
            Assert.Equal(new[] { -0.4 }, changing);
            Assert.Equal("40%", ((TextBlock)chart.FindName("SliderLabel")).Text);
            Click(chart, "AllocationConfirmButton");

            // Confirming creates one slice holding the same fund object with contribution 0.4. It
            // raises contributionChanged twice, hides the popup and raises no further
            // contributionChanging.
            PieSlice slice = Assert.Single(chart.GetPieSliceList());
            Assert.Same(fund, slice.Fund);
            Assert.Equal(0.4, slice.SliceContribution, 6);
            Assert.Equal(2, changed);
            Assert.Equal(0, ((UIElement)chart.FindName("AllocationSliderCanvas")).Opacity);
            Assert.Single(changing);
        }

        [Fact]
        public void CancellingANewFundHandsItBack()
        {
            var chart = new PieChart(Center, 100);
            EnrollmentFund handedBack = null;
            // callAttachFund receives the funds the chart gives up. Cancel returns the new fund
            // through it and adds no slice.
            chart.callAttachFund = f => handedBack = f;
            chart.MouseMove += (s, e) => chart.HitTestHighlight(e);
            PluginInput.Move(chart, 200, 200);
            EnrollmentFund fund = Fund(FundTypes.Foreign);
            chart.AddFund(fund);
            Click(chart, "AllocationCancelButton");
            Assert.Same(fund, handedBack);
            Assert.Empty(chart.GetPieSliceList());
        }

        [Fact]
        public void ASliceDraggedOntoAnotherTransfersAShareOfItsAmount()
        {
            PieChart chart = Chart();
            PieSlice domestic = chart.GetPieSlice("Domestic"), bonds = chart.GetPieSlice("Bonds");
            int drags = 0;
            domestic.sliceDrag += (s, e) => drags++;

            // (136, 136) lies inside Domestic; pressing there raises the slice to Z-index 2 so it
            // draws above the others while dragged.
            PluginInput.Press(domestic.Fund, 136, 136);
            Assert.Equal(2, domestic.GetValue(Canvas.ZIndexProperty));
            PluginInput.Move(domestic.Fund, 250, 250);
            // The slice follows the pointer, so Left = 250 − 136 = 114, and Bonds beneath it takes
            // a highlight fill.
            Assert.Equal(114.0, domestic.GetValue(Canvas.LeftProperty));
            Assert.Equal(Utils.HexToColor("#FFFFE3A6"), ((SolidColorBrush)((Path)bonds.Children[0]).Fill).Color);
            PluginInput.Release(domestic.Fund, 250, 250);
            Assert.Equal(1, drags);
            // On release the slice snaps back to Left 0, sliceDrag fires once, and the popup opens
            // as Transfer funds.
            Assert.Equal(0.0, domestic.GetValue(Canvas.LeftProperty));
            Assert.Equal("Transfer funds", PopupLabel(chart));
            AllocationSlider(chart).Value = 50;
            Click(chart, "AllocationConfirmButton");
            // A 50% transfer moves half of Domestic's 10 to Bonds, giving 5 and 35 with the total
            // unchanged.
            Assert.Equal(5, domestic.SliceAmount, 6);
            Assert.Equal(35, bonds.SliceAmount, 6);
            // Domestic now spans 5 of 40, 45° up from the left edge. So (150, 185), about 17°
            // above that edge, is covered, while (170, 120), about 69° up, is not.
            Assert.True(Covers(domestic, 150, 185));
            Assert.False(Covers(domestic, 170, 120));

            // (117, 165) lies inside the smaller slice. Moving 60% of 5 transfers 3 and leaves 2;
            // both slices remain and the total stays 40.
            Drag(domestic.Fund, 117, 165, 250, 250);
            AllocationSlider(chart).Value = 60;
            Click(chart, "AllocationConfirmButton");
            Assert.Equal(2, domestic.SliceAmount, 6);
            Assert.Equal(2, chart.GetPieSliceList().Count);
            Assert.Equal(40, chart.TotalPieAmount, 6);

            Drag(domestic.Fund, 117, 165, 250, 250);
            // A 100% transfer empties Domestic, and the empty slice is removed, leaving only
            // Bonds.
            AllocationSlider(chart).Value = 100;
            Click(chart, "AllocationConfirmButton");
            Assert.Equal(new[] { bonds }, chart.GetPieSliceList());
        }

        [Fact]
        public void ASliceDraggedFarOffIsRemovedAndItsFundHandedBack()
        {
            PieChart chart = Chart();
            PieSlice domestic = chart.GetPieSlice("Domestic");
            EnrollmentFund handedBack = null;
            chart.callAttachFund = f => handedBack = f;
            PluginInput.Press(domestic.Fund, 136, 136);
            // Far from the pie the dragged slice turns gray. Releasing there removes it and
            // returns its fund through callAttachFund with ParentSlice cleared. Bonds then fills
            // the whole pie with a total of 30.
            PluginInput.Move(domestic.Fund, 600, 600);
            Assert.Equal(Colors.Gray, ((SolidColorBrush)((Path)domestic.Children[0]).Fill).Color);
            PluginInput.Release(domestic.Fund, 600, 600);
            Assert.Same(domestic.Fund, handedBack);
            Assert.Null(handedBack.ParentSlice);
            Assert.Single(chart.GetPieSliceList());
            Assert.Equal(30, chart.TotalPieAmount);
            Assert.True(Covers(chart.GetPieSlice("Bonds"), 150, 150));
        }

        [Fact]
        public void ASliceDroppedNearThePieChangesItsContribution()
        {
            // An allocation chart takes the fractions 0.3 and 0.1 as amounts and keeps its value
            // labels collapsed.
            var chart = new PieChart(Center, 100, false, true) { IsAllocationChart = true };
            chart.AddSlice(0.3, 0.3, Fund(FundTypes.Bonds));
            chart.AddSlice(0.1, 0.1, Fund(FundTypes.Domestic));
            chart.DrawSlices();
            PieSlice domestic = chart.GetPieSlice("Domestic");
            Assert.Equal(Visibility.Collapsed, domestic.Fund.Children[2].Visibility);

            // (120, 90) is about 136 from the centre: outside the radius but close, unlike the 566
            // of (600, 600). The drop opens Change contribution with the slider at 10, the current
            // 0.1.
            Drag(domestic.Fund, 136, 136, 120, 90);
            Assert.Equal("Change contribution", PopupLabel(chart));
            Assert.Equal(10, AllocationSlider(chart).Value, 6);
            AllocationSlider(chart).Value = 60;
            Click(chart, "AllocationConfirmButton");
            // Confirming 60 sets both contribution and amount to 0.6, making the totals 0.3 + 0.6
            // = 0.9. Domestic, now two thirds of the pie, covers the point straight above the
            // centre.
            Assert.Equal(0.6, domestic.SliceContribution, 6);
            Assert.Equal(0.6, domestic.SliceAmount, 6);
            Assert.Equal(0.9, chart.TotalPieAmount, 6);
            Assert.Equal(0.9, chart.TotalContributionPercent, 6);
            Assert.True(Covers(domestic, 200, 150));
        }

        [Fact]
        public void FundQueriesLiftingAndHiding()
        {
            PieChart chart = Chart();
            // A second Bonds slice added without redrawing still yields a distinct type list,
            // Bonds then Domestic, while GetFunds groups both Bonds slices under one key.
            chart.AddSlice(20, 0.2, Fund(FundTypes.Bonds));
            Assert.Equal(new[] { FundTypes.Bonds, FundTypes.Domestic }, chart.GetSliceFundTypes());
            Dictionary<FundTypes, List<PieSlice>> funds = chart.GetFunds();
            Assert.Equal(2, funds[FundTypes.Bonds].Count);
            Assert.Single(funds[FundTypes.Domestic]);
            Assert.True(chart.FundExists(FundTypes.Domestic));
            Assert.False(chart.FundExists(FundTypes.Other));

            chart.DrawSlices();
            PieSlice domestic = chart.GetPieSlice("Domestic");
            // Lifting adds 10 to the resting 2, putting the slice 12 out along its middle;
            // lowering returns it to 2.
            chart.LiftSlices(FundTypes.Domestic);
            // Domestic now takes 10 of 60, its label direction at 30 degrees above the left edge.
            Assert.Equal(-12 * Math.Cos(Math.PI / 6), Offset(domestic).X, 6);
            chart.LowerSlices(FundTypes.Domestic);
            Assert.Equal(-2 * Math.Cos(Math.PI / 6), Offset(domestic).X, 6);

            // Hiding icons collapses each slice's Fund element. Name labels are its second child
            // and value labels its third, and each has its own call.
            chart.HideFundIcons(true);
            chart.HideFundNameLabels(true);
            Assert.All(chart.GetPieSliceList(), s => Assert.Equal(Visibility.Collapsed, s.Fund.Visibility));
            Assert.Equal(Visibility.Collapsed, domestic.Fund.Children[1].Visibility);
            chart.HideFundValueLabels(true);
            Assert.Equal(Visibility.Collapsed, domestic.Fund.Children[2].Visibility);
        }

        [Fact]
        public void AStaticChartIgnoresTheMouse()
        {
            // A static chart ignores enter and drag: no sliceDrag, no Z-index raise, no removal
            // and no hover lift.
            PieChart chart = Chart(isStatic: true);
            PieSlice domestic = chart.GetPieSlice("Domestic");
            int drags = 0;
            domestic.sliceDrag += (s, e) => drags++;
            PluginInput.Enter(domestic.Fund);
            Drag(domestic.Fund, 136, 136, 600, 600);
            Assert.Equal(0, drags);
            Assert.Equal(0, domestic.GetValue(Canvas.ZIndexProperty));
            Assert.Equal(2, chart.GetPieSliceList().Count);
            Assert.Equal(-Math.Sqrt(2), Offset(domestic).X, 6);
        }

        [Fact]
        public void FundHoverLiftsAndLowersItsSlice()
        {
            PieChart chart = Chart();
            PieSlice domestic = chart.GetPieSlice("Domestic");
            // Hovering lifts the slice by 10 along 45°, which adds −10 cos 45° to the resting −√2;
            // leaving restores it.
            PluginInput.Enter(domestic.Fund);
            Assert.Equal(-Math.Sqrt(2) - 10 * Math.Cos(Math.PI / 4), Offset(domestic).X, 6);
            PluginInput.Leave(domestic.Fund);
            Assert.Equal(-Math.Sqrt(2), Offset(domestic).X, 6);
        }

        [Fact]
        public void PieOverlayLiftsOnlyAMissingFundOfTheDraggedType()
        {
            var overlay = new PieOverlay(Center, 100);
            overlay.AddSlice(30, 0.3, Fund(FundTypes.Bonds));
            overlay.AddSlice(10, 0.1, Fund(FundTypes.Domestic));
            overlay.DrawSlices();
            // Bonds comes first in the list and covers (250, 250), below and right of the centre.
            PieSlice bonds = overlay.GetPieSliceList()[0];
            Assert.True(Covers(bonds, 250, 250));
            Assert.True(overlay.FundExists(FundTypes.Bonds));
            Assert.False(overlay.FundExists(FundTypes.Other));

            FundTypes dragged = FundTypes.Bonds;
            bool hit = false;
            // The overlay highlights only when the slice under the pointer is marked MissingFund
            // and its type matches the dragged type.
            overlay.MouseMove += (s, e) => hit = overlay.HitTestHighlight(e, dragged);
            PluginInput.Move(overlay, 250, 250);
            Assert.False(hit);
            bonds.MissingFund = true;
            PluginInput.Move(overlay, 250, 250);
            Assert.True(hit);
            // On a match the fill's alpha becomes 0x55 and Bonds lifts to 12 along its 45° middle.
            // Switching the dragged type drops the highlight and returns Bonds to 2.
            Assert.Equal(0x55, ((SolidColorBrush)((Path)bonds.Children[0]).Fill).Color.A);
            Assert.Equal(12 * Math.Cos(Math.PI / 4), Offset(bonds).X, 6);
            dragged = FundTypes.Domestic;
            PluginInput.Move(overlay, 250, 250);
            Assert.False(hit);
            Assert.Equal(2 * Math.Cos(Math.PI / 4), Offset(bonds).X, 6);

            // ScaleOverlay(true) enlarges the overlay to 1.2, and false returns it to 1.
            overlay.ScaleOverlay(true);
            Assert.Equal(1.2, ((ScaleTransform)overlay.FindName("OverlayScaleTransform")).ScaleX, 6);
            overlay.ScaleOverlay(false);
            Assert.Equal(1, ((ScaleTransform)overlay.FindName("OverlayScaleTransform")).ScaleY, 6);
        }
    }
}
