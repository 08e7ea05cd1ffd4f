/*
 * Draws a pie chart of PieSlice controls on a canvas centred on a given point, and lifts a slice
 * when the mouse is over it. AddSlice first collects the slices, keeping running totals and giving
 * each slice its list index as Id. DrawSlices then builds every wedge in one pass: it goes through
 * fund types in numeric order and, within a type, takes slices in the order they were added. Each
 * wedge starts where the previous one ended, beginning at the leftmost point of the circle and
 * running clockwise. HitTestHighlight resets every slice and lifts the first matching one under
 * the pointer.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Shapes;
using MiroVex.DataServices.DataSources;
using MiroVex.UI.Layouts.Models;

namespace MiroVex.UI.Layouts.Controls
{
    public class PieOverlay : UserControl
    {
        internal Canvas PieOverlayCanvas;
        internal Storyboard GrowOverlay;
        internal Storyboard ShrinkOverlay;
        internal ScaleTransform OverlayScaleTransform;
        private bool _contentLoaded;

        private readonly MouseManager mouseEventManager;
        private double currentAngle;
        private double totalDegrees;
        private double radius;
        private double centerX;
        private double centerY;
        private List<PieSlice> pieSliceList;

        private double totalPieAmount;
        private double totalContributionPercent;

        private string invStyleName;

        private bool isOverlapSlice;
        private int overlapSliceId;

        public void InitializeComponent()
        {
            if (!_contentLoaded)
            {
                _contentLoaded = true;
                Application.LoadComponent(this, new Uri("/UI.Layouts;component/Controls/PieOverlay.xaml",
                                                        UriKind.Relative));
                PieOverlayCanvas = (Canvas) FindName("PieOverlayCanvas");
                GrowOverlay = (Storyboard) FindName("GrowOverlay");
                ShrinkOverlay = (Storyboard) FindName("ShrinkOverlay");
                OverlayScaleTransform = (ScaleTransform) FindName("OverlayScaleTransform");
            }
        }

        /// <summary>
        /// Centring the scale transform on the pie keeps any scaling through it anchored at the pie
        /// centre.
        /// </summary>
        public PieOverlay(Point center, double overlayRadius)
        {
            InitializeComponent();
            mouseEventManager = new MouseManager();
            pieSliceList = new List<PieSlice>();

            centerX = center.X;
            centerY = center.Y;
            radius = overlayRadius;
            currentAngle = 0;
            totalDegrees = 360;
            OverlayScaleTransform.CenterX = centerX;
            OverlayScaleTransform.CenterY = centerY;
        }

        /// <summary>
        /// Builds one wedge: a line from the centre to the previous end point, a clockwise arc to
        /// the new end point, and a line back. Percentages become angles as percent × 0.02π, so 100
        /// is a full turn; with x = centre − r·cos and y = centre − r·sin, angle 0 is the leftmost
        /// point and a quarter turn is the top. Returns the arc's end point for the next wedge.
        /// </summary>
        private Point CreateSlicePath(PieSlice s, double piePercent, double lastPercent, Point last)
        {
            // Arcs covering half the circle or more must be flagged as the large arc, or the
            // shorter way round would be drawn.
            bool largeArc = piePercent >= 50;

            //The angle of the start of the arc...
            double startAngle = lastPercent*0.02*Math.PI;

            //The angle of the end of the arc...
            lastPercent += piePercent;
            double endAngle = lastPercent*0.02*Math.PI;

            //Use the angle to calculate the position of the end of the arc...
            double eX = centerX - radius*Math.Cos(endAngle);
            double eY = centerY - radius*Math.Sin(endAngle);
            PathFigure seg1pf = new PathFigure();
            seg1pf.StartPoint = new Point(centerX, centerY);

            LineSegment ls1 = new LineSegment();
            LineSegment ls2 = new LineSegment();
            ls1.Point = new Point(last.X, last.Y);
            ls2.Point = new Point(centerX, centerY);

            //Setup the arc...
            ArcSegment arc = new ArcSegment();
            arc.Size = new Size(radius, radius);
            arc.RotationAngle = 0;
            arc.IsLargeArc = largeArc;
            arc.SweepDirection = SweepDirection.Clockwise;
            // An arc whose end point equals its start point draws nothing, so a full-circle slice
            // has its end nudged slightly.
            if (piePercent >= 100)
            {
                // un-bug arc path for 100% slice
                eY += 0.01;
            }
            arc.Point = new Point(eX, eY);

            seg1pf.Segments = new PathSegmentCollection();
            seg1pf.Segments.Add(ls1);
            seg1pf.Segments.Add(arc);
            seg1pf.Segments.Add(ls2);

            PathGeometry path = new PathGeometry();
            path.Figures = new PathFigureCollection();
            path.Figures.Add(seg1pf);

            // Labels sit at the wedge's middle angle: a 25% wedge starting at 0 ends at the top
            // and puts its centre text at 45°, 90% of the radius out; the legend point is 10% out
            // and is given relative to the centre.
            double average = startAngle + piePercent*.01*Math.PI;
            double centerTextY = centerY - radius*0.90*Math.Sin(average);
            double centerTextX = centerX - radius*0.90*Math.Cos(average);
            double legendTextY = centerY - radius*0.1*Math.Sin(average);
            double legendTextX = centerX - radius*0.1*Math.Cos(average);

            Point centerTextPoint = new Point(centerTextX, centerTextY);

            Point legendTextPoint = new Point(legendTextX - centerX, legendTextY - centerY);

            if (piePercent >= 100)
            {
                s.SetSlice(path, centerTextPoint, legendTextPoint, 0, new Point(centerX, centerY));
            }
            else
            {
                s.SetSlice(path, centerTextPoint, legendTextPoint, 2, new Point(centerX, centerY));
            }
            // Point is a struct, so this changes only the local copy; the caller receives the new
            // point through the return value.
            last.X = eX;
            last.Y = eY;

            return last;
        }

        public void LowerAllSlices()
        {
            for (int i = 0; i < pieSliceList.Count; i++)
                pieSliceList[i].LowerSlice();
        }

        public void ScaleOverlay(bool grow)
        {
            if (grow)
            {
                GrowOverlay.Begin();
            }
            else
            {
                ShrinkOverlay.Begin();
            }
        }

        /// <summary>
        /// Returns the live list itself, so changes made by callers affect this overlay.
        /// </summary>
        public List<PieSlice> GetPieSliceList()
        {
            return pieSliceList;
        }

        public string InvStyleName
        {
            get { return invStyleName; }
            set { invStyleName = value; }
        }

        public bool FundExists(FundTypes fundType)
        {
            for (int i = 0; i < pieSliceList.Count; i++)
                if (fundType == pieSliceList[i].Fund.FundType)
                    return true;
            return false;
        }

        public void HideFundIcons(bool hide)
        {
            for (int i = 0; i < pieSliceList.Count; i++)
                pieSliceList[i].HideFundIcon(hide);
        }

        /// <summary>
        /// Every existing slice's TotalPieAmount is updated before the new slice is made, so all
        /// slices carry the same total; Id is the slice's index in the list.
        /// </summary>
        public void AddSlice(double amount, double percent, EnrollmentFund fund)
        {
            totalPieAmount += amount;
            totalContributionPercent += percent;

            foreach (PieSlice s in pieSliceList)
                s.TotalPieAmount = totalPieAmount;

            var slice = new PieSlice(amount, totalPieAmount, percent, fund);
            slice.Id = pieSliceList.Count;
            slice.SliceContribution = percent;
            pieSliceList.Add(slice);
            PieOverlayCanvas.Children.Add(slice);
            slice.RemoveAllHandlers();
        }

        /// <summary>
        /// Slices whose fund type falls outside 0 to numFundTypes − 1 are not drawn. Wedges are
        /// shares of the summed amounts: slices of 50, 30 and 20 give 50%, 30% and 20% wedges,
        /// whatever contribution percents were passed to AddSlice.
        /// </summary>
        public void DrawSlices()
        {
            Point last = new Point(centerX - radius, centerY);
            double totalAmount = totalPieAmount;
            double lastPercent = 0.0d;
            for (int z = 0; z < EnrollmentFund.numFundTypes; z++)
                for (int i = 0; i < pieSliceList.Count; i++)
                {
                    PieSlice ps = pieSliceList[i];
                    if ((int) ps.Fund.FundType == z)
                    {
                        double piePercent = 100.0d*ps.SliceAmount/totalAmount;
                        last = CreateSlicePath(ps, piePercent, lastPercent, last);
                        lastPercent += piePercent;
                    }
                }
        }

        /// <summary>
        /// Every slice is reset and lowered first, so this call leaves at most one lifted. Each
        /// slice's path is hit-tested at the pointer's root position, and the first hit path that
        /// belongs to a slice of the requested fund type marked MissingFund is lifted.
        /// overlapSliceId then holds the index of the slice whose path was being tested. Returns
        /// false when no such slice is under the pointer.
        /// </summary>
        public bool HitTestHighlight(MouseEventArgs e, FundTypes fundType)
        {
            isOverlapSlice = false;

            foreach (PieSlice p in pieSliceList)
            {
                p.ResetColor();
                p.LowerSlice();
                p.SetOpaqueColor();
            }

            double positionX, positionY;
            for (int i = 0; i < pieSliceList.Count; i++)
            {
                positionX = e.GetPosition(null).X;
                positionY = e.GetPosition(null).Y;
                Path slice = pieSliceList[i].slicePath;
                // Perform the hit test against a given portion of the visual object tree.

                var hitResults = VisualTreeHelper.FindElementsInHostCoordinates(new Point(positionX, positionY), slice)
                                 as
                                 List<UIElement>;

                foreach (var hit in hitResults)
                {
                    if (hit.GetType() == typeof (Path))
                        for (int j = 0; j < pieSliceList.Count; j++)
                            if (((Path) hit).Equals(pieSliceList[j].slicePath) &&
                                pieSliceList[j].Fund.FundType == fundType && pieSliceList[j].MissingFund)
                            {
                                pieSliceList[j].LiftSlice();
                                isOverlapSlice = true;
                                overlapSliceId = i;
                                return true;
                            }
                }
            }
            return false;
        }

        public void ColorSlicesOpaque()
        {
            for (int i = 0; i < pieSliceList.Count; i++)
                pieSliceList[i].SetOpaqueColor();
        }
    }
}
