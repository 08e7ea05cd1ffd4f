/*
 * Checks how FaveAspectContainer pins Aspect objects onto slots spaced evenly around an elliptical
 * ring. The tests cover nearest-slot placement, hit tests against the ring, insertion that shifts
 * later aspects along, and growth past five aspects and shrinking back. They also cover moving an
 * aspect between discs, the drop-spot shadows and the Scale animation. Every placement assertion
 * compares against SlotLeft and SlotTop, so a change to the ring's geometry must be mirrored in
 * those two helpers.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interop;
using System.Windows.Media;
using System.Windows.Shapes;
using MiroVex.UI.Layouts.Controls;
using Xunit;

namespace UI.Tests
{
    public class FavouritesTests
    {
        // A disc at (100, 50): slot i of n sits at angle 2 pi i / n + 1.5 on a ring of radii 150 / 1.1 by
        // 85 / 1.1 about (275, 108.98); drops are matched against the ring of radii 150 / 1.1 by 85.
        private static double SlotLeft(int i, int n = 5) => 275 + 150 / 1.1 * Math.Cos(2 * Math.PI * i / n + 1.5);
        private static double SlotTop(int i, int n = 5) => 110 - 50 / 0.98 + 50 + 85 / 1.1 * Math.Sin(2 * Math.PI * i / n + 1.5);

        /// <summary>
        /// Each aspect gets the same title and three detail lines; only its starting position
        /// differs.
        /// </summary>
        private static Aspect NewAspect(double left = 0, double top = 0) => new Aspect("Title", "one", "two", "three") { Left = left, Top = top };

        /// <summary>
        /// Positions are compared to six decimal places against a five-slot ring unless another
        /// slot count is given.
        /// </summary>
        private static void AssertAt(Aspect a, int slot, int n = 5)
        {
            Assert.Equal(SlotLeft(slot, n), a.Left, 6);
            Assert.Equal(SlotTop(slot, n), a.Top, 6);
        }

        [Fact]
        public void AddToNearestPinsAnAspectToTheNearestSlot()
        {
            var disc = new FaveAspectContainer(100, 50);
            // The point (190, 40) is nearest slot 2. Pinning sets Owner and isFavourite, a ZOrder
            // of SlotTop(2) - 50 rounded, text sizes 8 and 9, and a third-detail opacity of 100.
            Aspect a = NewAspect(190, 40);
            Assert.True(disc.AddToNearest(a));
            AssertAt(a, 2);
            Assert.Same(disc, a.Owner);
            Assert.True(a.isFavourite);
            Assert.Equal(Convert.ToInt32(SlotTop(2) - 50), a.ZOrder);
            Assert.Equal(8, a.DetailTextSize);
            Assert.Equal(9, a.TitleTextSize);
            Assert.Equal(100, a.DetailText3Opacity, 6);
        }

        [Fact]
        public void HitTestOnASlotOnTheDiscAndOffIt()
        {
            var disc = new FaveAspectContainer(100, 50);
            // The point (285, 194) lies close to slot 0 at about (284.6, 186.1). The point (280,
            // 110) is near the disc centre, yet it also takes slot 0 and pushes the first aspect
            // on to slot 1.
            Aspect onSlot = NewAspect(285, 194);
            Assert.True(disc.HitTest(onSlot));
            AssertAt(onSlot, 0);

            Aspect onDisc = NewAspect(280, 110);
            Assert.True(disc.HitTest(onDisc));
            AssertAt(onDisc, 0);
            AssertAt(onSlot, 1);

            // A point far off the disc misses. A second hit test of an aspect already on the disc
            // is also expected to return false.
            Assert.False(disc.HitTest(NewAspect(700, 700)));
            onDisc.Left = 280;
            onDisc.Top = 110;
            Assert.False(disc.HitTest(onDisc));
        }

        [Fact]
        public void AddingIntoAnOccupiedSlotShiftsTheOthersAlong()
        {
            var disc = new FaveAspectContainer(100, 50);
            Aspect[] aspects = { NewAspect(), NewAspect(), NewAspect() };
            for (int i = 0; i < 3; i++)
                disc.AddAspect(aspects[i], i);
            Aspect added = NewAspect();
            // Inserting at the occupied slot 1 moves the aspects in slots 1 and 2 on to slots 2
            // and 3.
            disc.AddAspect(added, 1);
            AssertAt(aspects[0], 0);
            AssertAt(added, 1);
            AssertAt(aspects[1], 2);
            AssertAt(aspects[2], 3);
        }

        [Fact]
        public void TheDiscGrowsPastFiveAndShrinksOnARemoval()
        {
            var disc = new FaveAspectContainer(100, 50);
            var scale = (ScaleTransform)disc.FindName("ScaleFaveAspectContainer");
            Aspect[] aspects = Enumerable.Range(0, 7).Select(i => NewAspect()).ToArray();
            for (int i = 0; i < 6; i++)
                disc.AddAspect(aspects[i], i);
            // The sixth aspect scales the disc and its ScaleTransform to 1.1, and the ring radius
            // becomes 170 / 1.1.
            Assert.Equal(1.1, disc.Scale, 6);
            Assert.Equal(1.1, scale.ScaleX, 6);
            Assert.Equal(275 + 170 / 1.1 * Math.Cos(1.5), aspects[0].Left, 6);

            disc.AddAspect(aspects[6], 6);
            // With seven aspects the disc is full, so both nearest-slot placement and hit tests
            // refuse.
            Assert.False(disc.AddToNearest(NewAspect(190, 40)));
            Assert.False(disc.HitTest(NewAspect(285, 194)));

            // Removing by instance clears Owner and isFavourite. Removing by index 1 then takes
            // out aspects[1]. The five left bring the scale back to 1.0 and are repacked in order
            // into slots 0 to 4.
            disc.RemoveAspect(aspects[2]);
            Assert.Null(aspects[2].Owner);
            Assert.False(aspects[2].isFavourite);
            disc.RemoveAspect(1);
            Assert.Equal(1.0, disc.Scale, 6);
            AssertAt(aspects[0], 0);
            AssertAt(aspects[3], 1);
            AssertAt(aspects[6], 4);
        }

        [Fact]
        public void RemoveAddAspectMovesAnAspectFromAnotherDisc()
        {
            var first = new FaveAspectContainer(100, 50);
            var second = new FaveAspectContainer(600, 50);
            Aspect a = NewAspect();
            first.AddAspect(a, 0);
            second.RemoveAddAspect(a, 0);
            Assert.Same(second, a.Owner);
            // The second disc sits 500 to the right, so the moved aspect lands 500 right of slot
            // 0's position and changes owner.
            Assert.Equal(SlotLeft(0) + 500, a.Left, 6);
        }

        [Fact]
        public void ShowSpotsPlacesTheShadowsAndHideSpotsHidesThem()
        {
            var disc = new FaveAspectContainer(100, 50);
            var root = (Canvas)disc.FindName("LayoutRoot");
            var shadows = root.Children.OfType<Rectangle>().ToList();
            // ShowSpots(null) places five 200-wide shadow rectangles on a ring of radius 150 /
            // 0.8. The sixth rectangle keeps its unset NaN width.
            disc.ShowSpots(null);
            Assert.Equal(200, shadows[4].Width);
            Assert.Equal(150 / 0.8 * Math.Cos(2 * Math.PI * 4 / 5 + 1.5) + 175 - 80, (double)shadows[4].GetValue(Canvas.LeftProperty), 6);
            Assert.IsType<RadialGradientBrush>(shadows[0].Fill);
            Assert.True(double.IsNaN(shadows[5].Width));
            disc.HideSpots();
            Assert.All(shadows, s => Assert.Equal(0, s.Opacity));
        }

        [Fact]
        public void ScaleIsSetDirectlyBeforeLoadingAndAnimatedAfter()
        {
            var disc = new FaveAspectContainer(100, 50);
            var scale = (ScaleTransform)disc.FindName("ScaleFaveAspectContainer");
            // Before the disc is shown, Scale writes straight to the transform and the key frame
            // keeps its value of 1. Once shown, Scale also sets the key frames, and the transform
            // already reads 0.8 when the setter returns.
            disc.Scale = 1.5;
            Assert.Equal(1.5, scale.ScaleY);
            Assert.Equal(1, ((System.Windows.Media.Animation.SplineDoubleKeyFrame)disc.FindName("DiscResizeKeyFrameX")).Value);

            PluginHost.Show(disc);
            disc.Scale = 0.8;
            Assert.Equal(0.8, ((System.Windows.Media.Animation.SplineDoubleKeyFrame)disc.FindName("DiscResizeKeyFrameY")).Value);
            Assert.Equal(0.8, scale.ScaleX);
            Assert.Equal(0.8, scale.ScaleY);
        }
    }
}
