/*
 * Draws an interactive pie of fund slices and turns drag-and-drop on them into allocation actions.
 * AddSlice and the AddFund overloads keep running totals of amount and contribution, and
 * DrawSlices lays every slice out as a path sized by its amount and grouped by fund type. During a
 * drag, CheckSlicePosition records in shared fields whether the pointer is off the pie, near it or
 * over another slice, and the mouse-up handler reads those fields to detach the fund or open the
 * allocation popup. The confirm handler applies the slider fraction by the mode held in the popup
 * label, and listeners hear of it through two events and callAttachFund.
 */
namespace MiroVex.UI.Layouts.Controls
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Documents;
    using System.Windows.Ink;
    using System.Windows.Input;
    using System.Windows.Media;
    using System.Windows.Media.Animation;
    using System.Windows.Shapes;
    using MiroVex.DataServices.DataSources;
    using MiroVex.UI.Layouts.WrappedControls;
    using MiroVex.UI.Layouts.Models;

    public partial class PieChart : UserControl
    {
        /// <summary>
        /// The values index allocationActionText, so their order must match the order of the
        /// resource strings loaded in the constructor; the popup label's text then tells the
        /// confirm and cancel handlers which action is pending.
        /// </summary>
        private enum AllocationAction
        {
            NewContributionAmount,
            TransferFunds,
            ModifyContributionAmount,
        }

        private List<PieSlice> pieSliceList;
        private MouseManager mouseEventManager;
        /// <summary>
        /// Signature of callAttachFund, which receives a fund taken off the pie: either the fund
        /// detached from a slice dropped far outside it, or the fund whose new-slice popup was
        /// cancelled.
        /// </summary>
        public delegate void fundDetached(EnrollmentFund fund);
        public fundDetached callAttachFund;
        private double radius;
        private double centerX;
        private double centerY;
        private double currentAngle;
        private double totalDegrees;
        /// <summary>
        /// Sum of every slice's SliceAmount; AddSlice and RemoveSlice copy it to every slice, and
        /// DrawSlices divides each amount by it.
        /// </summary>
        private double totalPieAmount;
        /// <summary>
        /// Running sum of slice contributions (contributions set through the popup are slider
        /// fractions of one); the TotalContributionPercent getter overwrites it with a fresh sum.
        /// </summary>
        private double totalContributionPercent;
        /// <summary>
        /// Drag state written by CheckSlicePosition and HitTestHighlight and read by the mouse-up,
        /// AddFund and popup handlers; overlapSliceId is an index into pieSliceList, or -1 for the
        /// empty placeholder circle.
        /// </summary>
        private bool isSliceOff;
        private bool isOverlapSlice;
        private int overlapSliceId;
        /// <summary>
        /// Dashed outline shown while the pie has no slices; it also serves as the drop target for
        /// the first fund.
        /// </summary>
        private Ellipse firstPie;
        /// <summary>
        /// Shadow drawn 30 pixels below the pie, shown at half opacity only while slices exist.
        /// </summary>
        private Ellipse pieShadow;
        private readonly string[] allocationActionText;
        /// <summary>
        /// Slice the popup acts on; null while a new fund is being added, which makes the slider
        /// handler use a prior contribution of zero.
        /// </summary>
        private PieSlice currentPieSlice;
        /// <summary>
        /// Fund waiting for the confirm or cancel of a new-contribution popup.
        /// </summary>
        private EnrollmentFund currentFund;
        private bool isStaticPieChart;
        private bool fundTransferAllowed;
        private bool isAllocationChart;
        private double contributionAmount = 1000.0;
        private bool chartActionsAllowed = true;

        /// <summary>
        /// Chains to the two-argument constructor first, so the controls and placeholder circle
        /// exist before the flags are set; with the two-argument form both flags stay false, so
        /// transfers are not allowed.
        /// </summary>
        public PieChart(Point center, double pieRadius, bool isStaticChart, bool allowFundTransfer) : this(center, pieRadius)
        {
            this.isStaticPieChart = isStaticChart;
            this.fundTransferAllowed = allowFundTransfer;
        }

        public PieChart(Point center, double pieRadius)
        {
            this.InitializeComponent();
            // Order must follow AllocationAction, since the enum values are used as indexes into
            // this array.
            allocationActionText = new string[] { (string)Resources["Res_SetContribution"], (string)Resources["Res_TransferFunds"], (string)Resources["Res_ChangeContribution"] };
            this.mouseEventManager = new MouseManager();
            pieSliceList = new List<PieSlice>();
            this.centerX = center.X;
            this.centerY = center.Y;
            this.radius = pieRadius;
            this.currentAngle = 0;
            this.totalDegrees = 360;
            this.AllocationSlider.Minimum = 0.0;
            this.AllocationSlider.Maximum = 100.0;
            // Centers the popup on the pie's center using its declared size.
            this.AllocationPopup.SetValue(Canvas.LeftProperty, this.centerX - this.AllocationPopup.Width / 2);
            this.AllocationPopup.SetValue(Canvas.TopProperty, this.centerY - this.AllocationPopup.Height / 2);
            // The slider popup is hidden through opacity rather than removal;
            // OnAllocationSliderMoving tests this opacity to know whether the popup is open.
            this.AllocationSliderCanvas.Opacity = 0.0;
            CreateInitialPie();
        }

        public double Radius
        {
            get { return radius; }
            set { radius = value; }
        }

        public bool IsAllocationChart
        {
            get { return isAllocationChart; }
            set { isAllocationChart = value; }
        }

        public double TotalPieAmount
        {
            get { return totalPieAmount; }
            set { }
        }

        /// <summary>
        /// Linear scan that returns true at the first slice of the given fund type.
        /// </summary>
        public bool FundExists(FundTypes fundType)
        {
            for (int index = 0; index < pieSliceList.Count; index++)
            {
                if (fundType == pieSliceList[index].Fund.FundType)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Returns the live list, not a copy; adding or removing through it skips the totals,
        /// events and canvas updates that AddSlice and RemoveSlice perform.
        /// </summary>
        public List<PieSlice> GetPieSliceList()
        {
            return pieSliceList;
        }

        /// <summary>
        /// Returns the first slice whose fund name matches exactly, or null when none does.
        /// </summary>
        public PieSlice GetPieSlice(string fundName)
        {
            for (int index = 0; index < this.pieSliceList.Count; index++)
            {
                if (fundName == pieSliceList[index].Fund.FundName)
                    return pieSliceList[index];
            }
            return null;
        }

        /// <summary>
        /// The getter rebuilds the sum from the slices on each read and stores it, so a value given
        /// to the setter or accumulated in the field lasts only until the next read.
        /// </summary>
        public double TotalContributionPercent
        {
            get
            {
                totalContributionPercent = 0;
                for (int index = 0; index < pieSliceList.Count; index++)
                {
                    totalContributionPercent += pieSliceList[index].SliceContribution;
                }
                return totalContributionPercent;
            }
            set
            {
                totalContributionPercent = value;
            }
        }

        /// <summary>
        /// Registers a new slice without drawing it; callers follow with DrawSlices to build its
        /// geometry. The totals are raised before the slice is built, so its constructor and every
        /// existing slice see the new total amount.
        /// </summary>
        public void AddSlice(double amount, double percent, EnrollmentFund fund)
        {
            totalPieAmount += amount;
            totalContributionPercent += percent;

            if (contributionChanged != null)
                contributionChanged(this, new EventArgs());

            // For the first slice the dashed placeholder is hidden and the shadow shown; later
            // slices only need the existing ones told the new total.
            if (pieSliceList.Count == 0)
            {
                firstPie.Opacity = 0.0;
                pieShadow.Opacity = 0.5;
            }
            else
            {
                foreach (PieSlice slice in pieSliceList)
                {
                    slice.TotalPieAmount = totalPieAmount;
                }
            }
            
            PieSlice tempPieSlice = new PieSlice(amount, totalPieAmount, percent, fund);

            tempPieSlice.sliceDrag += new EventHandler(OnSliceDrag);
            tempPieSlice.pieSliceMouseDown += new EventHandler(OnPieSliceMouseDown);
            tempPieSlice.pieSliceMouseUp += new MouseEventHandler(OnPieSliceMouseUp);
            // Id is the slice's list position at the time it is added.
            tempPieSlice.Id = pieSliceList.Count;
            tempPieSlice.SliceContribution = percent;

            // Allocation charts hide the fund's value label on each new slice.
            if (isAllocationChart)
                tempPieSlice.Fund.HideFundValueLabel(true);

            pieSliceList.Add(tempPieSlice);
            PieChartCanvas.Children.Add(tempPieSlice);

            if (isStaticPieChart)
                tempPieSlice.RemoveAllHandlers();
        }

        /// <summary>
        /// Removes the slice from the list and canvas where present, subtracts its amount and
        /// contribution from the totals, raises contributionChanged and pushes the new total to the
        /// remaining slices; it does not redraw, so callers follow with DrawSlices. Emptying the
        /// pie restores the dashed placeholder and hides the shadow.
        /// </summary>
        public void RemoveSlice(PieSlice slice)
        {
            if (pieSliceList.Contains(slice))
                pieSliceList.Remove(slice);

            if (PieChartCanvas.Children.Contains(slice))
                PieChartCanvas.Children.Remove(slice);

            totalPieAmount -= slice.SliceAmount;
            totalContributionPercent -= slice.SliceContribution;

            if (contributionChanged != null)
                contributionChanged(this, new EventArgs());

            foreach (PieSlice pie in pieSliceList)
            {
                pie.TotalPieAmount = totalPieAmount;
            }
            
            if (pieSliceList.Count == 0)
            {
                pieShadow.Opacity = 0.0;
                firstPie.Opacity = 1.0;
                // Resets the placeholder's look, since HitTestHighlight may have left it with the
                // highlight stroke.
                firstPie.Fill = new SolidColorBrush(Colors.Transparent);
                firstPie.Stroke = new SolidColorBrush(Colors.LightGray);
                firstPie.StrokeThickness = 3;
            }
        }

        /// <summary>
        /// Takes the slice off the list and canvas only; unlike RemoveSlice it leaves both totals,
        /// the other slices' totals and the placeholder as they are and raises no event.
        /// </summary>
        public void RebalanceRemoveSlice(PieSlice slice)
        {
            pieSliceList.Remove(slice);
            PieChartCanvas.Children.Remove(slice);
        }

        /// <summary>
        /// Rebuilds every slice's geometry from the current amounts. Slices are visited by fund
        /// type value from 0 up to EnrollmentFund.numFundTypes - 1, and in list order within a
        /// type, so a slice whose type falls outside that range is not drawn.
        /// </summary>
        public void DrawSlices()
        {
            // Drawing starts at the circle's leftmost point, which CreateSlicePath treats as angle
            // zero; each slice's end point becomes the next slice's start point.
            Point lastPoint = new Point(centerX - radius, centerY);
            double totalSlicePercent = totalPieAmount;
            double currentPercent = 0.0;

            // Reorder slices in list by fund type so that contiguous
            // slices are combined adjacently
            for (int index = 0; index < EnrollmentFund.numFundTypes; index++)
            {
                for (int sliceIndex = 0; sliceIndex < pieSliceList.Count; sliceIndex++)
                {
                    PieSlice slice = pieSliceList[sliceIndex];
                    if ((int)slice.Fund.FundType == index)
                    {
                        // Standardize amount to 100%
                        double pieSlicePercent;
                        // Example: amounts 300 and 700 give 30 and 70 percent. With a zero total
                        // every slice is drawn as a full circle.
                        if (totalSlicePercent > 0)
                            pieSlicePercent = (100.0 * slice.SliceAmount) / totalSlicePercent;
                        else
                            pieSlicePercent = 100.0;

                        lastPoint = CreateSlicePath(slice, pieSlicePercent, currentPercent, lastPoint);
                        // currentPercent is where the next slice begins, so slices of 30 and 70
                        // percent end at 100.
                        currentPercent += pieSlicePercent;
                        
                    }
                }
            }
        }

        /// <summary>
        /// Highlights whatever lies under the pointer when a fund is dragged onto the chart and
        /// records it in isOverlapSlice and overlapSliceId for AddFund(fund) to read, so it must
        /// run before that call. Every slice is reset and lowered first, so only the current hit
        /// stays highlighted.
        /// </summary>
        public bool HitTestHighlight(MouseEventArgs e)
        {
            isOverlapSlice = false;

            foreach (var slice in pieSliceList)
            {
                slice.ResetColor();
                slice.LowerSlice();
            }
            
            // This is a full pie slice, so it requires special testing method
            if (pieSliceList.Count == 0)
            {
                // With no slices, the placeholder is tested against its bounding square in its own
                // coordinates, so a point in a corner just outside the circle still counts as a
                // hit.
                double x = e.GetPosition(firstPie).X;
                double y = e.GetPosition(firstPie).Y;

                if (x > 0.0 && x < radius * 2 &&
                    y > 0.0 && y < radius * 2)
                {
                    firstPie.Stroke = new SolidColorBrush(Utils.HexToColor("#FF1B60AC"));
                    firstPie.StrokeThickness = 4;
                    isOverlapSlice = true;
                    overlapSliceId = -1; // - value stands for initial pie slice
                    return true;
                }
                else
                {
                    firstPie.Stroke = new SolidColorBrush(Colors.LightGray);
                    firstPie.StrokeThickness = 3;
                }
            }
            
            for (int index = 0; index < pieSliceList.Count; index++)
            {
                // Slice paths are tested in host coordinates, hence the position relative to the
                // root (null).
                double x = e.GetPosition(null).X;
                double y = e.GetPosition(null).Y;
                
                Path slicePath = pieSliceList[index].slicePath;
                // Finds elements under the point within this slice's subtree; the first Path found
                // ends the search, with the matching slice highlighted and lifted and this loop's
                // index recorded as the overlap.
                IEnumerable<UIElement> results = VisualTreeHelper.FindElementsInHostCoordinates(new Point(x, y), slicePath) as List<UIElement>;
                foreach (UIElement element in results)
                {
                    if (element.GetType() == typeof(Path))
                    {
                        for (int hitIndex = 0; hitIndex < pieSliceList.Count; hitIndex++)
                        {
                            if (((Path)element).Equals(pieSliceList[hitIndex].slicePath))
                            {
                                pieSliceList[hitIndex].SetHighlightColor();
                                pieSliceList[hitIndex].LiftSlice();
                                break;
                            }
                        }

                        isOverlapSlice = true;
                        overlapSliceId = index;
                        return true;
                    }
                }
            }   
            return false;
        }

        /// <summary>
        /// Opens the popup in new-contribution mode only when the preceding HitTestHighlight found
        /// a target; the slice itself is created later by the confirm handler, and a cancel hands
        /// the fund back through callAttachFund.
        /// </summary>
        public void AddFund(EnrollmentFund fund)
        {
            if (isOverlapSlice)
            {
                isOverlapSlice = false;
                currentFund = fund;
                currentPieSlice = null;

                AllocationSliderCanvas.Opacity = 1;
                AllocationSliderCanvas.SetValue(Canvas.ZIndexProperty, 3);
                AllocationPopupLabel.Text = allocationActionText[(int)AllocationAction.NewContributionAmount];
            }
        }

        /// <summary>
        /// Adds and draws a slice at once without the popup, sized at a tenth of the current total
        /// amount: with a total of 500 the slice gets 50. On an empty pie the total is 0, so the
        /// amount is 0 and DrawSlices draws the slice as a full circle.
        /// </summary>
        public void AddFund(EnrollmentFund fund, double contributionPercent)
        {
            isOverlapSlice = false;
            AddSlice(TotalPieAmount * 0.1, contributionPercent, fund);
            DrawSlices();
        }

        public void HideFundIcons(bool hide)
        {
            for (int index = 0; index < pieSliceList.Count; index++)
            {
                pieSliceList[index].HideFundIcon(hide);
            }
        }

        public void HideFundNameLabels(bool hide)
        {
            for (int index = 0; index < pieSliceList.Count; index++)
            {
                pieSliceList[index].Fund.HideFundNameLabel(hide);
            }
        }

        public void HideFundValueLabels(bool hide)
        {
            for (int index = 0; index < pieSliceList.Count; index++)
            {
                pieSliceList[index].Fund.HideFundValueLabel(hide);
            }
        }

        /// <summary>
        /// Distinct fund types, in the order their first slice appears in the list.
        /// </summary>
        public FundTypes[] GetSliceFundTypes()
        {
            List<FundTypes> fundTypeList = new List<FundTypes>();
            for (int index = 0; index < pieSliceList.Count; index++)
            {
                FundTypes thisFundType = pieSliceList[index].Fund.FundType;
                if (!fundTypeList.Contains(thisFundType))
                    fundTypeList.Add(thisFundType);
            }
            return fundTypeList.ToArray();
        }

        public void LiftSlices(FundTypes fundType)
        {
            for (int index = 0; index < pieSliceList.Count; index++)
            {
                if (pieSliceList[index].Fund.FundType == fundType)
                    pieSliceList[index].LiftSlice();
            }
        }

        public void LowerSlices(FundTypes fundType)
        {
            for (int index = 0; index < pieSliceList.Count; index++)
            {
                if (pieSliceList[index].Fund.FundType == fundType)
                    pieSliceList[index].LowerSlice();
            }
        }

        /// <summary>
        /// Groups slices by fund type, keeping list order inside each group. The array indexed by
        /// the type's integer value holds the same list objects as the dictionary, so a type value
        /// outside 0 to EnrollmentFund.numFundTypes - 1 throws IndexOutOfRangeException.
        /// </summary>
        public Dictionary<FundTypes, List<PieSlice>> GetFunds()
        {
            Dictionary<FundTypes, List<PieSlice>> fundSlices = new Dictionary<FundTypes,List<PieSlice>>();
            List<PieSlice>[] Funds = new List<PieSlice>[EnrollmentFund.numFundTypes];

            for (int index = 0; index < pieSliceList.Count; index++)
            {
                EnrollmentFund fund = pieSliceList[index].Fund;
                FundTypes type = fund.FundType;
                if (!fundSlices.ContainsKey(type))
                {
                    Funds[(int)type] = new List<PieSlice>();
                    fundSlices.Add(type, Funds[(int)type]);
                }
                Funds[(int)type].Add(pieSliceList[index]);
            }

            return fundSlices;
        }

        public void ColorSlicesOpaque()
        {
            for (int index = 0; index < pieSliceList.Count; index++)
            {
                pieSliceList[index].SetOpaqueColor();
            }
        }

        /// <summary>
        /// Builds one slice's wedge as: start at the center, line to the previous end point,
        /// clockwise arc, line back to the center; it returns the arc's end point for the next
        /// slice. Percentages map to radians as percent × 0.02π and points are center minus radius
        /// times (cos, sin), so 0 percent is the leftmost point and 25 percent is the top.
        /// </summary>
        private Point CreateSlicePath(PieSlice s, double piePercent, double lastPercent, Point last)
        {
            // Arcs of half the circle or more need the large-arc flag, otherwise the shorter way
            // round would be drawn.
            bool isLargeArc = piePercent >= 50;
            double startRadians = lastPercent * .02 * Math.PI;
            lastPercent += piePercent;
            double endRadians = lastPercent * .02 * Math.PI;
            double endPointX = centerX - radius * Math.Cos(endRadians);
            double endPointY = centerY - radius * Math.Sin(endRadians);
            PathFigure pieSlice = new PathFigure();
            pieSlice.StartPoint = new Point(centerX, centerY);
            LineSegment seg1 = new LineSegment();
            LineSegment seg2 = new LineSegment();
            seg1.Point = new Point(last.X, last.Y);
            seg2.Point = new Point(centerX, centerY);
            ArcSegment seg = new ArcSegment();
            seg.Size = new Size(radius, radius);
            seg.RotationAngle = 0;
            seg.IsLargeArc = isLargeArc;
            seg.SweepDirection = SweepDirection.Clockwise;

            // A slice that rounds to 100 percent ends where it began; nudging the end point keeps
            // the arc's endpoints distinct, since an arc with identical endpoints renders nothing.
            if (Math.Round(piePercent) >= 100)
            endPointY += .01;

            seg.Point = new Point(endPointX, endPointY);
            pieSlice.Segments = new PathSegmentCollection();
            pieSlice.Segments.Add(seg1);
            pieSlice.Segments.Add(seg);
            pieSlice.Segments.Add(seg2);
            PathGeometry pathGeometry = new PathGeometry();
            pathGeometry.Figures = new PathFigureCollection();
            pathGeometry.Figures.Add(pieSlice);

            // halfRadians is the slice's middle angle, start plus half the sweep (percent ×
            // 0.01π). The label sits at 90 percent of the radius along it, and the offset is a
            // vector of a tenth of the radius in the same direction, measured from the center.
            double halfRadians = startRadians + (piePercent * .01) * Math.PI;
            double labelPosX = centerX - (radius * .90) * Math.Cos(halfRadians);
            double labelPosY = centerY - (radius * .90) * Math.Sin(halfRadians);
            double labelOffsetX = centerX - (radius * .10) * Math.Cos(halfRadians);
            double labelOffsetY = centerY - (radius * .10) * Math.Sin(halfRadians);
            Point labelPosition = new Point(labelPosX, labelPosY);
            Point labelCenterOffset = new Point(labelOffsetX - centerX, labelOffsetY - centerY);

            // A full-circle slice passes 0 instead of 2 as the fourth argument of SetSlice.
            if (piePercent >= 100)
                s.SetSlice(pathGeometry, labelPosition, labelCenterOffset, 0, new Point(centerX, centerY));
            else
                s.SetSlice(pathGeometry, labelPosition, labelCenterOffset, 2, new Point(centerX, centerY));

            last.X = endPointX;
            last.Y = endPointY;
            return last;
        }

        /// <summary>
        /// Creates the dashed outline and its shadow once per chart; the shadow is added first so
        /// the outline draws over it, and it stays invisible until AddSlice shows it.
        /// </summary>
        private void CreateInitialPie()
        {
            firstPie = new Ellipse();
            firstPie.Width = radius * 2;
            firstPie.Height = radius * 2;
            firstPie.Fill = new SolidColorBrush(Colors.Transparent);
            firstPie.Stroke = new SolidColorBrush(Colors.LightGray);
            firstPie.StrokeThickness = 3;
            DoubleCollection dashArray = new DoubleCollection();
            dashArray.Add(3);
            dashArray.Add(3);
            firstPie.StrokeDashArray = dashArray;
            firstPie.StrokeDashCap = PenLineCap.Round;

            firstPie.SetValue(Canvas.LeftProperty, centerX - radius);
            firstPie.SetValue(Canvas.TopProperty, centerY - radius);

            pieShadow = new Ellipse();
            pieShadow.Width = radius * 2;
            pieShadow.Height = radius * 2;
            pieShadow.Fill = CreateShadowBrush();
            pieShadow.SetValue(Canvas.LeftProperty, centerX - radius);
            pieShadow.SetValue(Canvas.TopProperty, centerY - radius + 30);
            pieShadow.Opacity = 0.0;

            PieChartCanvas.Children.Add(pieShadow);
            PieChartCanvas.Children.Add(firstPie);
        }

        private RadialGradientBrush CreateShadowBrush()
        {
            RadialGradientBrush gradientBrush = new RadialGradientBrush();
            GradientStop start = new GradientStop();
            GradientStop mid = new GradientStop();
            GradientStop end = new GradientStop();
            start.Color = Utils.HexToColor("#AF000000");
            start.Offset = 0.72;
            mid.Color = Utils.HexToColor("#00000000");
            mid.Offset = 2;
            mid.Color = Colors.Transparent;
            end.Offset = 1;
            gradientBrush.GradientStops.Add(start);
            gradientBrush.GradientStops.Add(mid);
            gradientBrush.GradientStops.Add(end);
            return gradientBrush;
        }

        /// <summary>
        /// Classifies the dragged slice's pointer position for the mouse-up handler. Both flags are
        /// cleared first, so a chart with actions disallowed reports neither state; otherwise
        /// colors are reset and the distance from the pie is tested as a square around the center,
        /// not a circle.
        /// </summary>
        private void CheckSlicePosition(object sender, MouseEventArgs args)
        {
            isOverlapSlice = false;
            isSliceOff = false;

            if (!this.ChartActionsAllowed)
                return;

            foreach (PieSlice slice in pieSliceList)
            {
                slice.ResetColor();
            }
            
            double x = args.GetPosition(this).X;
            double y = args.GetPosition(this).Y;

            // Example with center x 200 and radius 100: x above 440 or below -40 is off the pie, x
            // above 330 up to 440 is near it without allowing a contribution change, and anything
            // within 30 pixels of the circle's box allows one.
            if (x > (centerX + radius + 140) ||
                x < (centerX - radius - 140) ||
                y > (centerY + radius + 140) ||
                y < (centerY - radius - 140))
            {
                ((PieSlice)sender).SetOffColor();
                // Marks the fund for detaching on release; the overlap test below is skipped, so a
                // drop this far out never counts as a transfer.
                isSliceOff = true;
            }
            else if (x > (centerX + radius + 30) ||
                x < (centerX - radius - 30) ||
                y > (centerY + radius + 30) ||
                y < (centerY - radius - 30))
            {
                canModifyContribution = false;
            }
            else
            {
                canModifyContribution = true;
            }

            if (!isSliceOff)
            {
                // Every other slice under the pointer is checked and this loop does not stop at
                // the first match, so when several paths match, the last one found sets
                // overlapSliceId. The dragged slice's own path is skipped.
                for (int index = 0; index < pieSliceList.Count; index++)
                {
                    x = args.GetPosition(null).X;
                    y = args.GetPosition(null).Y;
                    Path slicePath = pieSliceList[index].slicePath;
                    IEnumerable<UIElement> results = VisualTreeHelper.FindElementsInHostCoordinates(new Point(x, y), slicePath) as List<UIElement>;
                    foreach (UIElement element in results)
                    {
                        if (element.GetType() == typeof(Path))
                        {
                            if (!element.Equals(((PieSlice)sender).slicePath))
                            {
                                for (int hitIndex = 0; hitIndex < pieSliceList.Count; hitIndex++)
                                {
                                    if (((Path)element).Equals(pieSliceList[hitIndex].slicePath))
                                    {
                                        if (fundTransferAllowed)
                                            pieSliceList[hitIndex].SetHighlightColor();

                                        // The overlap is recorded even when transfers are off, and
                                        // in OnPieSliceMouseUp that suppresses both detaching and
                                        // contribution changes for this drop.
                                        isOverlapSlice = true;
                                        overlapSliceId = hitIndex;
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Set by CheckSlicePosition; left unchanged when the slice is dragged off the pie, where
        /// the off state takes precedence in OnPieSliceMouseUp.
        /// </summary>
        private bool canModifyContribution = true;

        /// <summary>
        /// Drag events from slices arrive as plain EventArgs and are cast to MouseEventArgs, so a
        /// slice must raise them with mouse arguments.
        /// </summary>
        private void OnSliceDrag(object sender, EventArgs e)
        {
            MouseEventArgs args = (MouseEventArgs)e;
            CheckSlicePosition(sender, args);
        }

        /// <summary>
        /// The sender is the slice's EnrollmentFund, not the PieSlice. The z-order goes back to 1
        /// before the permission check, so a slice raised by OnPieSliceMouseDown drops back even
        /// when chart actions are off. The final position is then classified again, and one outcome
        /// runs in priority order: transfer popup, detach, or contribution popup.
        /// </summary>
        private void OnPieSliceMouseUp(object sender, MouseEventArgs e)
        {
            currentPieSlice = ((EnrollmentFund)sender).ParentSlice;
            currentPieSlice.SetValue(Canvas.ZIndexProperty, 1);

            if (!this.ChartActionsAllowed)
                return;

            CheckSlicePosition(currentPieSlice, e);

            if (isOverlapSlice)
            {
                if (fundTransferAllowed)
                {
                    isOverlapSlice = false;
                    AllocationSliderCanvas.Opacity = 1;
                    AllocationSliderCanvas.SetValue(Canvas.ZIndexProperty, 3);
                    AllocationPopupLabel.Text = allocationActionText[(int)AllocationAction.TransferFunds];
                }
            }
            else if (isSliceOff)
            {
                isSliceOff = false;
                // The fund is detached before RemoveSlice so it can be passed to callAttachFund
                // after the pie is redrawn without it.
                EnrollmentFund tempFund = currentPieSlice.DetachFund();
                RemoveSlice(currentPieSlice);
                DrawSlices();
                if (callAttachFund != null)
                    callAttachFund(tempFund);
            }
            else if(canModifyContribution)
            {
                // If the popup is still hidden here, OnAllocationSliderMoving raises no
                // contributionChanging for this preset. Example: a contribution of 0.25 sets the
                // slider to 25 and the label to 25 percent.
                this.AllocationSlider.Value = (currentPieSlice.SliceContribution * 100.0);
                double percent = AllocationSlider.Percent;
                SliderLabel.Text = Math.Round(percent * 100).ToString() + System.Threading.Thread.CurrentThread.CurrentCulture.NumberFormat.PercentSymbol;
               
                double sliderPosition;
                // The label follows the thumb: slider left plus fraction × width, shifted left by
                // up to 10 pixels as the fraction nears 1. With left 20, width 200 and 0.25 the
                // label goes to 67.5.
                sliderPosition = (double)AllocationSlider.GetValue(Canvas.LeftProperty) + percent * AllocationSlider.Width;
                SliderLabel.SetValue(Canvas.LeftProperty, sliderPosition + (-10 * percent));

                AllocationSliderCanvas.Opacity = 1;
                AllocationSliderCanvas.SetValue(Canvas.ZIndexProperty, 10);
                AllocationPopupLabel.Text = allocationActionText[(int)AllocationAction.ModifyContributionAmount];
            }
        }

        /// <summary>
        /// Raises the pressed slice above the others (z-index 2) while it is dragged; mouse-up
        /// returns it to 1.
        /// </summary>
        private void OnPieSliceMouseDown(object sender, EventArgs e)
        {
            PieSlice slice = ((EnrollmentFund)sender).ParentSlice;
            slice.SetValue(Canvas.ZIndexProperty, 2);
        }

        /// <summary>
        /// Applies the slider fraction according to the popup label's current text, which the code
        /// that opened the popup set; the branches compare text in order, so the three resource
        /// strings must differ.
        /// </summary>
        private void OnAllocationConfirmButtonClick(object sender, EventArgs e)
        {
            AllocationSliderCanvas.Opacity = 0;
            AllocationSliderCanvas.SetValue(Canvas.ZIndexProperty, 0);
            double percent = AllocationSlider.Percent;

            // overlapSliceId is -1 after a drop on the empty placeholder, and a removal may have
            // shortened the list since it was recorded, so the index is range-checked.
            if (overlapSliceId != -1 && overlapSliceId < pieSliceList.Count && overlapSliceId >= 0)
            {
                pieSliceList[overlapSliceId].ResetColor();
                pieSliceList[overlapSliceId].LowerSlice();
            }

            if (AllocationPopupLabel.Text == allocationActionText[(int)AllocationAction.NewContributionAmount])
            {
                // A new slice uses the fraction as both its amount and its contribution.
                AddSlice(percent, percent, currentFund);
                DrawSlices();

                if (contributionChanged != null)
                    contributionChanged(this, new EventArgs());
            }
            else if (AllocationPopupLabel.Text == allocationActionText[(int)AllocationAction.TransferFunds])
            {
                // Move amount from current to over lapping slice, and then 
                // readjust current pie slice.
                pieSliceList[overlapSliceId].SliceAmount += (percent * currentPieSlice.SliceAmount);
                // Both lines read the dragged slice's amount before it changes: with 400 and a
                // fraction of 0.25, the target gains 100 and this slice keeps 300, so the total
                // amount is unchanged.
                currentPieSlice.SliceAmount -= (percent * currentPieSlice.SliceAmount);

                // Moving everything leaves the dragged slice with zero amount, so it is removed;
                // because its amount is zero, the total amount does not change.
                if (percent == 1)
                {
                    RemoveSlice(currentPieSlice);
                }
                DrawSlices();
            }
            else if (AllocationPopupLabel.Text == allocationActionText[(int)AllocationAction.ModifyContributionAmount])
            {
                // Swaps the old contribution for the new one in the running total: going from 0.2
                // to 0.35 raises it by 0.15.
                double oldContribution = currentPieSlice.SliceContribution;
                totalContributionPercent -= oldContribution;
                currentPieSlice.SliceContribution = percent;
                totalContributionPercent += percent;

                if (contributionChanged != null)
                    contributionChanged(this, new EventArgs());

                // On an allocation chart a slice's amount equals its contribution, so the total
                // amount shifts by the same difference and the pie is redrawn.
                if (IsAllocationChart)
                {
                    totalPieAmount -= oldContribution;
                    totalPieAmount += percent;
                    currentPieSlice.SliceAmount = percent;
                    DrawSlices();
                }
            }

            // The popup is already hidden, so if this reset runs the slider-moving handler, the
            // zero opacity keeps it from raising contributionChanging; the label then returns to
            // the slider's left edge.
            AllocationSlider.Value = 0;
            percent = AllocationSlider.Percent;
            SliderLabel.Text = Math.Round(percent * 100).ToString() + System.Threading.Thread.CurrentThread.CurrentCulture.NumberFormat.PercentSymbol;
            double sliderPosition = (double)AllocationSlider.GetValue(Canvas.LeftProperty) + percent * AllocationSlider.Width;
            SliderLabel.SetValue(Canvas.LeftProperty, sliderPosition + (-10 * percent));
        }

        /// <summary>
        /// Closes the popup without changing any slice; a cancelled new-fund drop hands the fund
        /// back through callAttachFund, and contributionChanged is raised even though no value
        /// changed.
        /// </summary>
        private void OnAllocationCancelButtonClick(object sender, EventArgs e)
        {
            AllocationSliderCanvas.Opacity = 0;
            AllocationSliderCanvas.SetValue(Canvas.ZIndexProperty, 0);

            if (AllocationPopupLabel.Text == allocationActionText[(int)AllocationAction.NewContributionAmount] && callAttachFund != null)
            {
                callAttachFund(currentFund);
            }

            // Unlike the confirm handler, this only recolors the overlapped slice and does not
            // lower it.
            if (overlapSliceId < pieSliceList.Count && overlapSliceId >= 0)
            {
                pieSliceList[overlapSliceId].ResetColor();
            }

            if (contributionChanged != null)
                contributionChanged(this, new EventArgs());
            
            AllocationSlider.Value = 0;
            double percent = AllocationSlider.Percent;
            SliderLabel.Text = Math.Round(percent * 100).ToString() + System.Threading.Thread.CurrentThread.CurrentCulture.NumberFormat.PercentSymbol;
            double sliderPosition = (double)AllocationSlider.GetValue(Canvas.LeftProperty) + percent * AllocationSlider.Width;
            SliderLabel.SetValue(Canvas.LeftProperty, sliderPosition + (-10 * percent));
        }

        public event EventHandler contributionChanged;
        public event EventHandler contributionChanging;

        /// <summary>
        /// When false, drags do not classify positions and releases trigger no drop action; only
        /// the z-order is restored on release.
        /// </summary>
        public bool ChartActionsAllowed
        {
            get { return chartActionsAllowed; }
            set { chartActionsAllowed = value; }
        }

        /// <summary>
        /// While the popup is open, each slider move is reported as ContributionOffset = prior −
        /// new, where prior is the slice's contribution or 0 for a new fund; moving a 0.3
        /// contribution to 0.45 sends −0.15. The label is updated whether or not the popup is open.
        /// </summary>
        private void OnAllocationSliderMoving(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            double priorContribution = 0;
            double newContribution = this.AllocationSlider.Percent;

            if (this.contributionChanging != null && this.AllocationSliderCanvas.Opacity != 0.0)
            {
                if (this.currentPieSlice != null)
                    priorContribution = currentPieSlice.SliceContribution;

                CustomEventArgs ceArgs = new CustomEventArgs();
                ceArgs.ContributionOffset = (priorContribution - newContribution);
                this.contributionChanging(this, ceArgs);
            }

           SliderLabel.Text = Math.Round(newContribution * 100).ToString() + System.Threading.Thread.CurrentThread.CurrentCulture.NumberFormat.PercentSymbol;
           double sliderPosition;

           sliderPosition = (double)AllocationSlider.GetValue(Canvas.LeftProperty) + newContribution * AllocationSlider.Width;
           SliderLabel.SetValue(Canvas.LeftProperty, sliderPosition + (-10 * newContribution));
        }
    }
}
