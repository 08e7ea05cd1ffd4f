/*
 * Drives the PageTurn control through PluginHost and PluginInput. Each fact shows a control
 * holding three statement pages, Nov, Dec and Dec, then reads the clip points and transforms of
 * its named leaves to find where the fold lies. Every drag starts at the corner's rest point (310,
 * 400), so the end point alone decides whether a page turns, lays back or stays.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Interop;
using System.Windows.Media;
using MiroVex.UI.Layouts.Controls;
using MiroVex.UI.Layouts.WS;
using Xunit;

namespace UI.Tests
{
    public class PageTurnTests
    {
        /// <summary>
        /// PluginHost.Show puts the control on screen so its load-time layout runs before the
        /// asserts; maxNumPages defaults to 4.
        /// </summary>
        private static PageTurn Shown(int maxNumPages = 4)
        {
            var pages = new[] { "Nov", "Dec", "Dec" }.Select(m => new PageTurnPage { Statement = new Statement { Abbreviation = m } }).ToList();
            var turn = new PageTurn(maxNumPages, pages);
            PluginHost.Show(turn);
            return turn;
        }

        private static Canvas Leaf(PageTurn turn, string name) => (Canvas)turn.FindName(name);

        /// <summary>
        /// Reads a point of a leaf's clip geometry by its LineSegment name, for example
        /// page00Point1 inside leaf page000.
        /// </summary>
        private static Point ClipPoint(PageTurn turn, string leaf, string point) => ((LineSegment)Leaf(turn, leaf).FindName(point)).Point;

        private static void Drag(UIElement leaf, double toX, double toY)
        {
            PluginInput.Press(leaf, 310, 400);
            PluginInput.Move(leaf, toX, toY);
            PluginInput.Release(leaf, toX, toY);
        }

        /// <summary>A point of the fold shadow (x 0 to 20 across it, y down it) in its leaf's coordinates.</summary>
        private static Point ShadowPoint(Canvas leaf, string n, double x, double y)
        {
            double angle = ((RotateTransform)leaf.FindName("page" + n + "FoldShadowRotate")).Angle * Math.PI / 180;
            var translate = (TranslateTransform)leaf.FindName("page" + n + "FoldShadowTranslate");
            // Rotates (x, y) about the origin by the shadow's angle, then adds the shadow's
            // translation.
            return new Point(x * Math.Cos(angle) - y * Math.Sin(angle) + translate.X, x * Math.Sin(angle) + y * Math.Cos(angle) + translate.Y);
        }

        [Fact]
        public void OnceLoadedTheFirstFoldShows()
        {
            PageTurn turn = Shown();
            Assert.Equal(1, turn.NavigationManager.NextOddPage);
            // The corner rests at (310, 400): the fold line crosses the bottom edge at 310 and the
            // right edge at 400.
            Assert.Equal(310, ClipPoint(turn, "page000", "page00Point1").X, 6);
            Assert.Equal(400, ClipPoint(turn, "page000", "page00Point2").Y, 6);
            Assert.Equal(new Point(340, 0), ClipPoint(turn, "page000", "page00Point3"));
            // The back leaf page001 starts at the fold's x of 310, rotated 90 degrees, while
            // page002 beneath it shows its full corner at (340, 430).
            Assert.Equal(310, ((TranslateTransform)Leaf(turn, "page001").FindName("page01Translate")).X);
            Assert.Equal(90, ((RotateTransform)Leaf(turn, "page001").FindName("page01Rotate")).Angle, 6);
            Assert.Equal(new Point(30, 430), ClipPoint(turn, "page001", "page01Point1"));
            Assert.Equal(new Point(340, 430), ClipPoint(turn, "page002", "page02Point1"));
            Assert.IsType<PageTurnPageBack>(((Canvas)Leaf(turn, "page001").FindName("PagableStatement01")).Children[0]);
        }

        [Fact]
        public void ADragAcrossTurnsOnePage()
        {
            PageTurn turn = Shown();
            int changes = 0;
            turn.MonthChanged += (s, e) => changes++;
            // The first spread has no earlier month, so GetPreviousMonth gives an empty string
            // rather than null.
            Assert.Equal("Dec", turn.GetNextMonth());
            Assert.Equal("", turn.GetPreviousMonth());

            // Dragging from the rest point to x = −300 crosses the spine, which completes the turn
            // and raises MonthChanged once.
            Drag(Leaf(turn, "page001"), -300, 400);
            Assert.Equal(1, changes);
            Assert.Equal(3, turn.NavigationManager.NextOddPage);
            // After the turn page001 lies flat, translated by −340 and unrotated. page000's clip
            // collapses to x 0, and page002 now shows the next fold at 310.
            Assert.Equal(-340, ((TranslateTransform)Leaf(turn, "page001").FindName("page01Translate")).X);
            Assert.Equal(0, ((RotateTransform)Leaf(turn, "page001").FindName("page01Rotate")).Angle, 6);
            Assert.Equal(0, ClipPoint(turn, "page000", "page00Point2").X, 6);
            Assert.Equal(310, ClipPoint(turn, "page002", "page02Point1").X, 6);
            Assert.Equal("Nov", turn.GetPreviousMonth());
            // With three pages, the second spread has Nov behind it and nothing ahead.
            Assert.Equal("", turn.GetNextMonth());

            // The turned leaf's shadow lies along its fold, the spine; the next leaf's along its dog-ear.
            Assert.Equal(new Point(320, 0), ShadowPoint(Leaf(turn, "page001"), "01", 0, 0));
            Assert.Equal(new Point(340, 430), ShadowPoint(Leaf(turn, "page001"), "01", 20, 430));
            Point top = ClipPoint(turn, "page003", "page03Point2"), bottom = ClipPoint(turn, "page003", "page03Point1");
            // The fold of page003 runs from Point2 to Point1, and its length by Pythagoras is the
            // y at which the shadow's lower end is sampled.
            double fx = bottom.X - top.X, fy = bottom.Y - top.Y;
            Point shadowTop = ShadowPoint(Leaf(turn, "page003"), "03", 20, 0);
            Point shadowBottom = ShadowPoint(Leaf(turn, "page003"), "03", 20, Math.Sqrt(fx * fx + fy * fy));
            // The shadow's far edge, x = 20, must meet the fold at both ends.
            Assert.Equal(top.X, shadowTop.X, 6);
            Assert.Equal(top.Y, shadowTop.Y, 6);
            Assert.Equal(bottom.X, shadowBottom.X, 6);
            Assert.Equal(bottom.Y, shadowBottom.Y, 6);

            // A second drag on the same leaf raises no further MonthChanged.
            Drag(Leaf(turn, "page001"), -300, 400);
            Assert.Equal(1, changes);
        }

        [Fact]
        public void AnOddPageCountShowsItsFoldAndTurns()
        {
            PageTurn turn = Shown(5);
            Assert.Equal(310, ClipPoint(turn, "page000", "page00Point1").X, 6);
            // A drop at the rest point itself is not a turn: NextOddPage stays 1 until a drag
            // across the spine moves it to 3.
            Drag(Leaf(turn, "page001"), 310, 400);
            Assert.Equal(1, turn.NavigationManager.NextOddPage);
            Drag(Leaf(turn, "page001"), -300, 400);
            Assert.Equal(3, turn.NavigationManager.NextOddPage);
            Assert.Equal(310, ClipPoint(turn, "page002", "page02Point1").X, 6);
        }

        [Fact]
        public void AShortDragLaysThePageBack()
        {
            PageTurn turn = Shown();
            int changes = 0;
            turn.MonthChanged += (s, e) => changes++;
            PluginInput.Press(Leaf(turn, "page001"), 310, 400);
            PluginInput.Move(Leaf(turn, "page001"), 250, 350);
            // While the corner is held at (250, 350), the fold follows it to the left of its rest
            // x.
            Assert.True(ClipPoint(turn, "page000", "page00Point1").X < 310);
            PluginInput.Release(Leaf(turn, "page001"), 250, 350);
            // Released short of the spine, the page lays back: no event is raised, NextOddPage is
            // unchanged and the fold returns to 310.
            Assert.Equal(0, changes);
            Assert.Equal(1, turn.NavigationManager.NextOddPage);
            Assert.Equal(310, ClipPoint(turn, "page000", "page00Point1").X, 6);
        }

        [Fact]
        public void GetTwoDigitIntPadsSingleDigits()
        {
            PageTurn turn = Shown();
            Assert.Equal("07", turn.GetTwoDigitInt(7));
            Assert.Equal("12", turn.GetTwoDigitInt(12));
            // A single digit gets a leading zero and 12 is unchanged, while −3 comes back as "-3"
            // with no padding.
            Assert.Equal("-3", turn.GetTwoDigitInt(-3));
        }
    }
}
