/*
 * Drives HorizontalRangeFilter's thumbs and band, MouseManager's slider, drag, step and hover
 * handlers, EntitySearcher's history autocomplete and SearchHistory's change events. All input is
 * simulated through PluginInput. Each drag is a press, a move and a release, in that order, and
 * moves outside a press are expected to be ignored. Range reports arrive as (start, size, total),
 * with start and size as fractions of the 400-pixel total.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Interop;
using System.Windows.Media;
using System.Windows.Shapes;
using MiroVex.UI.Filters;
using SilverlightFX.UserInterface;
using Xunit;

namespace UI.Tests
{
    public class FiltersTests
    {
        /// <summary>
        /// Drags run horizontally along y 15, so only the x values matter.
        /// </summary>
        private static void Drag(UIElement element, double fromX, double toX)
        {
            PluginInput.Press(element, fromX, 15);
            PluginInput.Move(element, toX, 15);
            PluginInput.Release(element, toX, 15);
        }

        private static double Left(object element) => (double)((UIElement)element).GetValue(Canvas.LeftProperty);

        [Fact]
        public void RangeFilterThumbsAndBandReportTheSelection()
        {
            var filter = new HorizontalRangeFilter();
            PluginHost.Show(filter);
            var reports = new List<double[]>();
            filter.OnRangeSlideValueChanged += (start, size, total) => reports.Add(new[] { start, size, total });
            var left = (UIElement)filter.FindName("LeftSliderThumbCanvas");
            var right = (UIElement)filter.FindName("RightSliderThumbCanvas");
            var band = (Rectangle)filter.FindName("VisibleRegion");
            var overlay = (UIElement)filter.FindName("VisibleRegionOverlay");

            // Start is 0.2375 = 95 / 400 because the left thumb's Left of 95 sits 5 pixels left of
            // the band at 100. Size is 0.25 = 100 / 400, the band's width.
            Drag(left, 0, 100);
            Drag(right, 400, 200);
            Assert.Equal(new[] { 0.2375, 0.25, 400 }, reports[^1]);
            Assert.Equal(100, band.Width);
            Assert.Equal(100, Left(band));

            // Dragging the band 500 to the right moves both thumbs only 100, to 195 and 295,
            // giving a start of 195 / 400 = 0.4875.
            Drag(overlay, 150, 650);
            Assert.Equal(195, Left(left));
            Assert.Equal(295, Left(right));
            Assert.Equal(new[] { 0.4875, 0.25, 400 }, reports[^1]);

            // Dragging the band far left stops it at 0 with the left thumb at -5, giving a start
            // of -5 / 400 = -0.0125.
            Drag(overlay, 250, -400);
            Assert.Equal(0, Left(band));
            Assert.Equal(-5, Left(left));
            Assert.Equal(new[] { -0.0125, 0.25, 400 }, reports[^1]);
        }

        [Fact]
        public void RangeFilterThumbsStayOnTheBarAndApart()
        {
            var filter = new HorizontalRangeFilter();
            var left = (UIElement)filter.FindName("LeftSliderThumbCanvas");
            var right = (UIElement)filter.FindName("RightSliderThumbCanvas");

            // The thumbs' Left stays between -5 and 395. The left thumb stops 10 short of the
            // right one at 385, leaving a 10-wide band. Dragging the right thumb left then leaves
            // it at 395.
            Drag(right, 400, 900);
            Assert.Equal(395, Left(right));
            Drag(left, 0, -300);
            Assert.Equal(-5, Left(left));
            Drag(left, 0, 1000);
            Assert.Equal(385, Left(left));
            Assert.Equal(10, ((Rectangle)filter.FindName("VisibleRegion")).Width);
            Drag(right, 400, 0);
            Assert.Equal(395, Left(right));
        }

        /// <summary>
        /// Builds a 200-wide bar with a 10 by 10 thumb at (50, 20) and wires MouseManager's slider
        /// handlers onto the thumb, with range 0 to 200 and 10.
        /// </summary>
        private static (Canvas bar, Canvas thumb, MouseManager manager) Slider(string orientation)
        {
            var bar = new Canvas { Width = 200 };
            var thumb = new Canvas { Width = 10, Height = 10 };
            thumb.SetValue(Canvas.LeftProperty, 50.0);
            thumb.SetValue(Canvas.TopProperty, 20.0);
            bar.Children.Add(thumb);
            var manager = new MouseManager(orientation, 0, 200, 10);
            thumb.MouseLeftButtonDown += manager.SliderMouseDown;
            thumb.MouseMove += manager.SliderMouseMove;
            thumb.MouseLeftButtonUp += manager.SliderMouseUp;
            return (bar, thumb, manager);
        }

        [Fact]
        public void MouseManagerSliderMovesAreClampedToTheBar()
        {
            var (bar, thumb, manager) = Slider("horizontal");
            var values = new List<double>();
            manager.sliderMove += (s, e) => values.Add(e.SliderThumbValue);

            // A move before any press reports nothing. The press at x 55 grabs 5 pixels into the
            // thumb, so a move to 85 reports 80 and its y of 90 is ignored. Moves to 500 and -500
            // report 195 and -5, the 0 to 200 range shifted left by 5. Moves after the release
            // report nothing.
            PluginInput.Move(thumb, 80, 0);
            Assert.Empty(values);
            PluginInput.Press(thumb, 55, 25);
            PluginInput.Move(bar, 85, 90);
            PluginInput.Move(bar, 500, 25);
            PluginInput.Move(bar, -500, 25);
            PluginInput.Release(bar, -500, 25);
            PluginInput.Move(thumb, 80, 25);
            Assert.Equal(new[] { 80.0, 195, -5 }, values);
        }

        [Fact]
        public void MouseManagerVerticalSliderFollowsTheYAxis()
        {
            var (_, thumb, manager) = Slider("vertical");
            double value = 0;
            manager.sliderMove += (s, e) => value = e.SliderThumbValue;

            // The press grabs 5 below the thumb's top of 20, so moving to y 65 reports 60 and x is
            // ignored.
            PluginInput.Press(thumb, 55, 25);
            PluginInput.Move(thumb, 0, 65);
            Assert.Equal(60, value);
        }

        [Fact]
        public void MouseManagerDragsFollowThePointerUnclamped()
        {
            var thumb = new Canvas();
            thumb.SetValue(Canvas.LeftProperty, 10.0);
            thumb.SetValue(Canvas.TopProperty, 20.0);
            var manager = new MouseManager();
            thumb.MouseLeftButtonDown += manager.DragMouseDown;
            thumb.MouseMove += manager.DragMouseMove;
            thumb.MouseLeftButtonUp += manager.DragMouseUp;
            var events = new List<string>();
            CustomEventArgs moved = null;
            manager.dragMouseDown += (s, e) => events.Add("down");
            manager.dragMove += (s, e, m) => { moved = e; events.Add("move"); };
            manager.dragMouseUp += (s, e) => events.Add("up");

            // The press grabs (5, 5) from (10, 20). Moving to (1015, -75) gives DragX 1010 and
            // DragY -80 with no clamping, while currentMouseX and currentMouseY keep the raw
            // pointer. The move after the release adds no event.
            PluginInput.Press(thumb, 15, 25);
            PluginInput.Move(thumb, 1015, -75);
            PluginInput.Release(thumb, 1015, -75);
            PluginInput.Move(thumb, 0, 0);

            Assert.Equal(new[] { "down", "move", "up" }, events);
            Assert.Equal(1010, moved.DragX);
            Assert.Equal(-80, moved.DragY);
            Assert.Equal(1015, moved.currentMouseX);
            Assert.Equal(-75, moved.currentMouseY);
        }

        [Fact]
        public void MouseManagerStepsAndHover()
        {
            var manager = new MouseManager();
            var steps = new List<bool>();
            manager.changeStep += (s, e) => steps.Add(e.NextStep);
            var next = new Canvas();
            var back = new Canvas();
            next.MouseLeftButtonUp += manager.OnMouseClickNext;
            back.MouseLeftButtonUp += manager.OnMouseClickBack;
            next.MouseEnter += manager.OnMouseEnterHand;
            next.MouseLeave += manager.OnMouseLeaveArrow;
            back.MouseEnter += manager.OnMouseEnterLift;
            back.MouseLeave += manager.OnMouseLeaveLower;

            // Next is expected to report NextStep true and Back false.
            PluginInput.Release(next, 0, 0);
            PluginInput.Release(back, 0, 0);
            Assert.Equal(new[] { true, false }, steps);

            // Next swaps the cursor between Hand and Arrow. Back lifts 4 pixels through a
            // TranslateTransform on enter and returns to 0 on leave.
            PluginInput.Enter(next);
            Assert.Same(Cursors.Hand, next.Cursor);
            PluginInput.Leave(next);
            Assert.Same(Cursors.Arrow, next.Cursor);
            PluginInput.Enter(back);
            Assert.Equal(-4, ((TranslateTransform)back.RenderTransform).Y);
            PluginInput.Leave(back);
            Assert.Equal(0, ((TranslateTransform)back.RenderTransform).Y);
        }

        [Fact]
        public void EntitySearcherPutsTheChosenHistoryEntryInTheSearchBox()
        {
            var searcher = new EntitySearcher();
            // The history lives in the searcher's resources. Typing "sm" offers only Smith, and
            // choosing Smith puts it in the search box.
            var history = (SearchHistory)searcher.Resources["SearchHistory"];
            history.Add("Smith");
            history.Add("Jones");
            var box = (TextBox)searcher.FindName("txtSearch");
            PluginInput.Type(box, "sm");
            var autoComplete = AutoComplete.GetBehavior(box);

            Assert.Equal(new object[] { "Smith" }, autoComplete.Offered);
            autoComplete.Choose("Smith");
            Assert.Equal("Smith", box.Text);
            Assert.IsType<SearchResultClassifier>(searcher.FindName("SearchResultQuickAccess"));
        }

        [Fact]
        public void SearchResultClassifierLoadsItsView()
        {
            Assert.IsType<Canvas>(new SearchResultClassifier().Content);
        }

        [Fact]
        public void SearchHistoryNotifiesOnChange()
        {
            var history = new SearchHistory();
            int changes = 0;
            // Add and Remove are each expected to raise CollectionChanged once.
            history.CollectionChanged += (s, e) => changes++;
            history.Add("Smith");
            history.Remove("Smith");
            Assert.Equal(2, changes);
        }
    }
}
