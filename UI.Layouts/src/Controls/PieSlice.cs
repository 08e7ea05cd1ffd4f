using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;
using MiroVex.DataServices.DataSources;
using MiroVex.UI.Layouts.Models;

namespace MiroVex.UI.Layouts.Controls
{
    /// <summary>
    /// One slice of a pie: the path of its share of the circle and its fund, which is the handle the
    /// slice is dragged by. Pressing the fund raises pieSliceMouseDown, dragging it moves the slice
    /// and raises sliceDrag with the mouse args, and the release puts it back and raises
    /// pieSliceMouseUp; the fund is the sender of both.
    /// </summary>
    public class PieSlice : Canvas
    {
        private static readonly string[] fundColors = { "#FF3CC0C0", "#FFD00000", "#FFF5B800", "#FF009933", "#FF1B60AC" };

        internal Path slicePath;
        private EnrollmentFund fund;
        private readonly MouseManager mouseEventManager = new MouseManager();
        private Point labelPosition;
        private Point restingOffset;
        private Point liftOffset;

        public event EventHandler sliceDrag;
        public event EventHandler pieSliceMouseDown;
        public event MouseEventHandler pieSliceMouseUp;

        public PieSlice(double amount, double totalPieAmount, double percent, EnrollmentFund fund)
        {
            SliceAmount = amount;
            TotalPieAmount = totalPieAmount;
            SliceContribution = percent;
            slicePath = new Path();
            Children.Add(slicePath);
            this.fund = fund;
            fund.ParentSlice = this;
            Children.Add(fund);
            ResetColor();

            mouseEventManager.mouseDown += OnFundMouseDown;
            mouseEventManager.dragMove += OnFundDragMove;
            mouseEventManager.mouseUp += OnFundMouseUp;
            fund.MouseLeftButtonDown += mouseEventManager.PieSliceMouseDown;
            fund.MouseMove += mouseEventManager.DragMouseMove;
            fund.MouseLeftButtonUp += mouseEventManager.PieSliceMouseUp;
            fund.MouseEnter += mouseEventManager.PieSliceMouseEnter;
            fund.MouseLeave += mouseEventManager.PieSliceMouseLeave;
        }

        public int Id { get; set; }

        public double SliceAmount { get; set; }

        public double TotalPieAmount { get; set; }

        public double SliceContribution { get; set; }

        /// <summary>
        /// Set by the screen on a slice whose fund the user has not chosen yet.
        /// </summary>
        public bool MissingFund { get; set; }

        public EnrollmentFund Fund
        {
            get { return fund; }
        }

        internal static Color FundColor(FundTypes fundType)
        {
            return Utils.HexToColor(fundColors[(int)fundType]);
        }

        /// <summary>
        /// Draws the slice: its geometry, its fund centred on the label position with its share, and
        /// its resting place pushed out from the centre by the spacing, along the label direction.
        /// Lifting moves it further out by the label's centre offset.
        /// </summary>
        public void SetSlice(PathGeometry geometry, Point labelPosition, Point labelCenterOffset, double spacing, Point center)
        {
            slicePath.Data = geometry;
            this.labelPosition = labelPosition;
            double dx = labelPosition.X - center.X, dy = labelPosition.Y - center.Y;
            double length = Math.Sqrt(dx * dx + dy * dy);
            restingOffset = length == 0 ? new Point() : new Point(dx / length * spacing, dy / length * spacing);
            liftOffset = new Point(restingOffset.X + labelCenterOffset.X, restingOffset.Y + labelCenterOffset.Y);
            if (TotalPieAmount > 0)
                fund.ValueText = Math.Round(100 * SliceAmount / TotalPieAmount) + "%";
            ResetFundPosition();
            LowerSlice();
        }

        public void LiftSlice()
        {
            RenderTransform = new TranslateTransform { X = liftOffset.X, Y = liftOffset.Y };
        }

        public void LowerSlice()
        {
            RenderTransform = new TranslateTransform { X = restingOffset.X, Y = restingOffset.Y };
        }

        public void ResetColor()
        {
            slicePath.Fill = new SolidColorBrush(FundColor(fund.FundType));
        }

        public void SetHighlightColor()
        {
            slicePath.Fill = new SolidColorBrush(Utils.HexToColor("#FFFFE3A6"));
        }

        /// <summary>
        /// The fund's colour, see-through.
        /// </summary>
        public void SetOpaqueColor()
        {
            Color color = FundColor(fund.FundType);
            color.A = 0x55;
            slicePath.Fill = new SolidColorBrush(color);
        }

        /// <summary>
        /// Grey: the slice will leave the pie when it is dropped.
        /// </summary>
        public void SetOffColor()
        {
            slicePath.Fill = new SolidColorBrush(Colors.Gray);
        }

        public void HideFundIcon(bool hide)
        {
            fund.Visibility = hide ? Visibility.Collapsed : Visibility.Visible;
        }

        /// <summary>
        /// Puts the dragged slice back and its fund on the label position.
        /// </summary>
        public void ResetFundPosition()
        {
            SetValue(Canvas.LeftProperty, 0.0);
            SetValue(Canvas.TopProperty, 0.0);
            fund.SetValue(Canvas.LeftProperty, labelPosition.X - EnrollmentFund.Size / 2);
            fund.SetValue(Canvas.TopProperty, labelPosition.Y - EnrollmentFund.Size / 2);
        }

        /// <summary>
        /// Takes the fund off the slice, with its handlers, so it can go back to where it came from.
        /// </summary>
        public EnrollmentFund DetachFund()
        {
            RemoveAllHandlers();
            Children.Remove(fund);
            fund.ParentSlice = null;
            return fund;
        }

        /// <summary>
        /// Stops the slice from answering the mouse, as on a static chart.
        /// </summary>
        public void RemoveAllHandlers()
        {
            fund.MouseLeftButtonDown -= mouseEventManager.PieSliceMouseDown;
            fund.MouseMove -= mouseEventManager.DragMouseMove;
            fund.MouseLeftButtonUp -= mouseEventManager.PieSliceMouseUp;
            fund.MouseEnter -= mouseEventManager.PieSliceMouseEnter;
            fund.MouseLeave -= mouseEventManager.PieSliceMouseLeave;
        }

        private void OnFundMouseDown(object sender, EventArgs e)
        {
            if (pieSliceMouseDown != null)
                pieSliceMouseDown(sender, e);
        }

        /// <summary>
        /// The fund's dragged position less its place on the slice is how far the slice has moved.
        /// </summary>
        private void OnFundDragMove(object sender, Models.CustomEventArgs eventArgs, MouseEventArgs mouseArgs)
        {
            SetValue(Canvas.LeftProperty, eventArgs.DragX - (double)fund.GetValue(Canvas.LeftProperty));
            SetValue(Canvas.TopProperty, eventArgs.DragY - (double)fund.GetValue(Canvas.TopProperty));
            if (sliceDrag != null)
                sliceDrag(this, mouseArgs);
        }

        private void OnFundMouseUp(object sender, MouseEventArgs e)
        {
            if (pieSliceMouseUp != null)
                pieSliceMouseUp(sender, e);
        }
    }
}
