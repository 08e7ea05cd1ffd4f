/*
 * Shows a mortgage payoff timeline: an axis labelled every five years from the payment schedule's
 * start, and a draggable slider whose position maps to a payoff month and an estimated interest
 * saving. Setting Model draws the labels, places the slider at the account's projected completion
 * date and makes that date the baseline for savings. The mouse handlers turn drags into relative
 * moves through SetSlider. SetSlider clamps the move and asks the LineGraphLine child to accept
 * it, and only then moves the slider, rewrites the completion text and recomputes savings.
 * PositionToDate and DateToPosition convert between x positions and dates, both scaled by the axis
 * width and the schedule's total payments.
 */
using System;
using System.Collections.Generic;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows;
using System.Windows.Media.Animation;
using System.Windows.Shapes;
using MiroVex.DataServices.DataSources;
using MiroVex.UI.Layouts.WS;

namespace MiroVex.UI.Layouts.Controls
{
    public class LineGraph : UserControl, IGraphControl
    {
        internal Canvas LineGraphCanvas;
        internal TextBlock SavingsAmount;
        internal Canvas GraphLineCanvas;
        internal Path Axis;
        internal Path StartNotch;
        internal TextBlock BalanceLegend;
        internal Canvas SliderCanvas;
        internal Ellipse SliderThumb;
        internal TextBlock Complete;
        internal Run CompletedDate;
        private bool _contentLoaded;

        /// <summary>
        /// Runs once per instance because of _contentLoaded; it loads the markup and binds each
        /// named element to its field, so every later member relies on it having run, which both
        /// constructors ensure.
        /// </summary>
        public void InitializeComponent()
        {
            if (!_contentLoaded)
            {
                _contentLoaded = true;
                Application.LoadComponent(this, new Uri("/UI.Layouts;component/Controls/LineGraph.xaml",
                                                        UriKind.Relative));
                LineGraphCanvas = (Canvas)FindName("LineGraphCanvas");
                SavingsAmount = (TextBlock)FindName("SavingsAmount");
                GraphLineCanvas = (Canvas)FindName("GraphLineCanvas");
                Axis = (Path)FindName("Axis");
                StartNotch = (Path)FindName("StartNotch");
                BalanceLegend = (TextBlock)FindName("BalanceLegend");
                SliderCanvas = (Canvas)FindName("SliderCanvas");
                SliderThumb = (Ellipse)FindName("SliderThumb");
                Complete = (TextBlock)FindName("Complete");
                CompletedDate = (Run)FindName("CompletedDate");
            }
        }

        private Account model;
        /// <summary>
        /// The setter casts to MortgageAccount, so any other Account type makes it throw. The order
        /// matters: InitializeSlider works from the schedule the labels were drawn from, and
        /// UpdateSavings reads the slider position that InitializeSlider has just set.
        /// </summary>
        public Account Model
        {
            get { return model; }

            set
            {
                model = value;
                DrawAnumMarks((MortgageAccount)model);
                InitializeSlider();
                UpdateSavings();
            }
        }

        private bool isMouseOver = false;
        private bool isMouseDown = false;
        /// <summary>
        /// Canvas x of the axis start; positions given to PositionToDate and the year labels are
        /// offset by it, and DateToPosition results need it added back.
        /// </summary>
        private double initialOffset = 34.344;
        /// <summary>
        /// Mouse x at the last accepted slider move; drags are measured from here, and SetSlider
        /// resets it only when the track accepts a move, so rejected movement accumulates into the
        /// next delta.
        /// </summary>
        private double originMouseX;
        private double originMouseY;
        private double currentMouseX;
        private double currentMouseY;
        /// <summary>
        /// Last applied slider change in pixels after clamping, returned by GetLastSliderChange.
        /// </summary>
        private double delta;
        private TextBlock completed;
        /// <summary>
        /// Baseline payoff date that savings are measured against; SetSliderAbsolute and
        /// SetSliderPercent replace it.
        /// </summary>
        private DateTime initialCompletionDate = DateTime.Today;
        /// <summary>
        /// Labels added by DrawAnumMarks, kept so that the next call can take them off the canvas.
        /// </summary>
        private List<TextBlock> yearLabels = new List<TextBlock>();

        public LineGraph()
        {
            InitializeComponent();

            // The resource string is a format pattern whose placeholder receives the current
            // culture's currency symbol.
            BalanceLegend.Text = string.Format(Resources["Res_BalanceLegend"].ToString(), System.Threading.Thread.CurrentThread.CurrentCulture.NumberFormat.CurrencySymbol);

            //Sets model to null
            model = null;
            completed = (TextBlock)LineGraphCanvas.FindName("Complete");
            // The graph line is created in code and named "LineGraph"; SetSlider and
            // SetSliderAbsolute look it up by that name and, if the lookup gives null, leave the
            // slider where it is.
            LineGraphLine newLine = new LineGraphLine();
            newLine.SetValue(LineGraphLine.NameProperty, "LineGraph");
            ((Canvas)LineGraphCanvas.FindName("GraphLineCanvas")).Children.Add(newLine);
        }

        /// <summary>
        /// Sets the model field directly, so only the year labels are drawn; unlike the Model
        /// setter, it neither places the slider nor computes savings.
        /// </summary>
        public LineGraph(Account model)
            : this()
        {
            this.model = model;
            DrawAnumMarks((MortgageAccount)model);
        }

        /// <summary>
        /// Places the slider at the account's projected payoff date: DateToPosition gives an x
        /// relative to the axis start, and initialOffset turns it into a canvas position for
        /// SetSliderAbsolute.
        /// </summary>
        private void InitializeSlider()
        {
            double sliderPos = (double)SliderCanvas.GetValue(Canvas.LeftProperty);
            Path axis = (Path)this.LineGraphCanvas.FindName("Axis");
            DateTime completeDate = ((MortgageAccount)model).ProjectedPaymentCompleteDate;

            double updatePos = DateToPosition(completeDate, axis.Width,
                ((MortgageAccount)model).PaymentSchedule.TotalPayments,
                ((MortgageAccount)model).PaymentSchedule.StartDate);

            //Account for the stop at the beginning and the end of the axis; the middle point is what we're really looking for
            SetSliderAbsolute(updatePos + initialOffset);
        }

        /// <summary>
        /// Compares the date under the slider with the baseline date: only an earlier date yields
        /// savings, and a later or equal date shows zero.
        /// </summary>
        private void UpdateSavings()
        {
            Path axis = (Path)this.LineGraphCanvas.FindName("Axis");
            double sliderPos = (double)SliderCanvas.GetValue(Canvas.LeftProperty);
            DateTime completeDate = initialCompletionDate;
            DateTime updated = PositionToDate(sliderPos, axis.Width,
                ((MortgageAccount)model).PaymentSchedule.TotalPayments,
                ((MortgageAccount)model).PaymentSchedule.StartDate);

            double monthlyInterest = ((MortgageAccount)model).NextPaymentInterest;

            double numMonths = 0.0;
            double savings = 0.0;

            if (updated < completeDate)
            {
                // Days become months at 365 days a year, so 730 days give 24 months; with 500 of
                // next-payment interest, the shown saving is 24 × 500 / 2 = 6000.
                numMonths = (((completeDate - updated).Days) / 365.0) * 12.0;

                // use return/2
                savings = Math.Round(numMonths * monthlyInterest / 2.0);
            }

            TextBlock text = (TextBlock)this.LineGraphCanvas.FindName("SavingsAmount");
            text.Text = Converters.FormmaterExtension.ToCurrency(savings);
        }

        /// <summary>
        /// Draws one label per five years along the axis; a null model leaves the canvas untouched.
        /// </summary>
        private void DrawAnumMarks(MortgageAccount model)
        {
            if (model != null)
            {
                // The labels of an earlier model are taken down first.
                yearLabels.ForEach(label => this.LineGraphCanvas.Children.Remove(label));
                yearLabels.Clear();
                Path axis = (Path)LineGraphCanvas.FindName("Axis");
                double startX = (double)axis.GetValue(Canvas.LeftProperty);
                double axisLength = (double)axis.GetValue(Canvas.WidthProperty);
                int totalPayments = model.PaymentSchedule.TotalPayments;
                int yearsPerLabel = 5;

                // Example: 360 payments are 30 years, so there are 6 label intervals; the axis is
                // split into 6 and the loop runs i = 0 through 6, giving 7 labels. A 27-year
                // schedule gives 5.4 intervals and labels for i = 0 through 5, the last one short
                // of the axis end.
                double numLabels = ((double)totalPayments / 12) / Convert.ToDouble(yearsPerLabel);
                double labelOffset = axisLength / numLabels;
                double pos;
                DateTime dateMarker = model.PaymentSchedule.StartDate;
                TextBlock text;

                for (int i = 0; i <= numLabels; i++)
                {
                    pos = initialOffset + (i * labelOffset);
                    text = new TextBlock();
                    text.Height = 23.873;
                    text.FontSize = 8;
                    text.TextWrapping = TextWrapping.Wrap;
                    text.Width = 23.322;
                    text.SetValue(Canvas.TopProperty, 131.627);
                    text.SetValue(Canvas.LeftProperty, pos);
                    // Each label shows the full month name and four-digit year of the start date
                    // plus 5·i years.
                    text.Text = string.Format("{0:MMMM} {1:yyyy}", dateMarker.AddYears(i * yearsPerLabel), dateMarker.AddYears(i * yearsPerLabel));
                    this.LineGraphCanvas.Children.Add(text);
                    yearLabels.Add(text);
                }
            }
        }

        //Mouse Motion
        protected void CanvasMouseEnter(object sender, EventArgs args)
        {
            ((Canvas)sender).Cursor = System.Windows.Input.Cursors.Hand;
        }

        protected void CanvasMouseLeave(object sender, EventArgs args)
        {
            ((Canvas)sender).Cursor = System.Windows.Input.Cursors.Arrow;
        }

        /// <summary>
        /// Begins a drag: records the pointer position relative to the root and captures the mouse,
        /// so moves and the button release still reach this canvas after the pointer leaves it.
        /// </summary>
        public void CanvasMouseLeftButtonDown(object sender, EventArgs args)
        {
            isMouseDown = true;
            Canvas temp = (Canvas)sender;
            originMouseX = ((MouseEventArgs)args).GetPosition(null).X;
            originMouseY = ((MouseEventArgs)args).GetPosition(null).Y;
            temp.CaptureMouse();
        }

        public void CanvasMouseLeftButtonUp(object sender, EventArgs args)
        {
            Canvas temp = (Canvas)sender;
            temp.ReleaseMouseCapture();
            isMouseDown = false;
        }

        /// <summary>
        /// Each move while the button is down is applied as a delta from originMouseX;
        /// SliderChanged fires on every such move, whether or not SetSlider accepted it.
        /// </summary>
        public void CanvasMouseMove(object sender, MouseEventArgs args)
        {
            if (isMouseDown == true)
            {
                currentMouseX = args.GetPosition(null).X;
                currentMouseY = args.GetPosition(null).Y;

                double mouseDelta = currentMouseX - originMouseX;
                SetSlider(mouseDelta);
                OnSliderChanged(new EventArgs());
            }
        }

        /// <summary>
        /// Maps a canvas x to a month, with the axis width spanning all payments. Example: with 360
        /// payments over a 300-pixel axis, pos = initialOffset + 150 gives 180 months, so the
        /// result is the start date plus 15 years.
        /// </summary>
        private DateTime PositionToDate(double pos, double width, int numberOfPayments, DateTime startDate)
        {
            //Max is numberOfPayments - based on total Years
            //Position is (width/numberOfPayments)*month

            double months = (numberOfPayments * (pos - initialOffset)) / width;
            // Convert.ToInt32 rounds to the nearest whole month, with ties going to the even
            // number.
            int roundedMonths = Convert.ToInt32(months);
            return startDate.AddMonths(roundedMonths);
        }

        /// <summary>
        /// Maps a date to an x relative to the axis start (initialOffset not included) by the share
        /// of the whole schedule's days that has elapsed; a date halfway through gives width / 2,
        /// and a date before the start gives a negative x.
        /// </summary>
        private double DateToPosition(DateTime date, double width, int numberOfPayments, DateTime startDate)
        {
            TimeSpan timeSpan1 = date - startDate;
            TimeSpan timeSpan2 = startDate.AddMonths(numberOfPayments) - startDate;

            double numDays1 = timeSpan1.Days;
            double numDays2 = timeSpan2.Days;

            double ratio = numDays1 / numDays2;

            return width * ratio;
        }

        public double GetLastSliderChange()
        {
            return delta;
        }

        /// <summary>
        /// Moves the slider by a relative pixel delta. The target is clamped between a minimum 143
        /// pixels right of the axis start and a maximum at the axis end, both less half the thumb
        /// width. Delta is shrunk to match, so the stored delta is the move actually made. Nothing
        /// moves unless the graph line accepts the same delta.
        /// </summary>
        public void SetSlider(double delta)
        {
            double sliderThumbWidth = (double)SliderThumb.GetValue(Ellipse.WidthProperty);
            double minimum = (double)Axis.GetValue(Canvas.LeftProperty) - sliderThumbWidth / 2;
            //Moves the minimum to the right by 5 years
            minimum += 143;

            double maximum = (double)Axis.GetValue(Canvas.LeftProperty) + Axis.Width - sliderThumbWidth / 2;
            double updateSliderPos = (double)SliderCanvas.GetValue(Canvas.LeftProperty) + delta;

            if (updateSliderPos > maximum)
            {
                updateSliderPos = maximum;
                delta = maximum - (double)SliderCanvas.GetValue(Canvas.LeftProperty);
            }
            if (updateSliderPos < minimum)
            {
                updateSliderPos = minimum;
                delta = minimum - (double)SliderCanvas.GetValue(Canvas.LeftProperty);
            }

            this.delta = delta;

            LineGraphLine line = (LineGraphLine)this.LineGraphCanvas.FindName("LineGraph");

            double oldSliderPos = (double)SliderCanvas.GetValue(Canvas.LeftProperty);
            bool valid = false;

            if (line != null)
            {
                valid = line.AlterTrack(delta);
            }

            if (valid == true)
            {
                SliderCanvas.SetValue(Canvas.LeftProperty, updateSliderPos);

                originMouseX = currentMouseX;
                originMouseY = currentMouseY;

                // After clamping, oldSliderPos + delta equals updateSliderPos, so the date shown
                // matches the new slider position.
                DateTime nextCompletionDate = PositionToDate(oldSliderPos + delta, Axis.Width,
                ((MortgageAccount)model).PaymentSchedule.TotalPayments,
                ((MortgageAccount)model).PaymentSchedule.StartDate);

                Run r = (Run)SliderCanvas.FindName("CompletedDate");
                r.Text = string.Format("{0:MMMM} {0:yyyy}", nextCompletionDate);

                UpdateSavings();
            }
        }

        /// <summary>
        /// Puts the slider at a canvas x after asking the graph line to set its track to that
        /// point, taken relative to the axis start less half the thumb height. When this is
        /// accepted, the date at pos becomes the new baseline, so the UpdateSavings call that
        /// follows finds the slider date equal to it and shows zero savings.
        /// </summary>
        public void SetSliderAbsolute(double pos)
        {
            LineGraphLine line = (LineGraphLine)this.LineGraphCanvas.FindName("LineGraph");
            double oldSliderPos = (double)SliderCanvas.GetValue(Canvas.LeftProperty);
            bool valid = false;

            if (line != null)
            {
                valid = line.SetTrack(pos - initialOffset - SliderThumb.Height / 2, true);
            }

            if (valid == true)
            {
                SliderCanvas.SetValue(Canvas.LeftProperty, pos);

                originMouseX = currentMouseX;
                originMouseY = currentMouseY;

                Path axis = (Path)this.LineGraphCanvas.FindName("Axis");
                DateTime nextCompletionDate = PositionToDate(pos, axis.Width,
                ((MortgageAccount)model).PaymentSchedule.TotalPayments,
                ((MortgageAccount)model).PaymentSchedule.StartDate);

                Run r = (Run)SliderCanvas.FindName("CompletedDate");
                r.Text = string.Format("{0:MMMM} {0:yyyy}", nextCompletionDate);

                initialCompletionDate = nextCompletionDate;

                UpdateSavings();
            }
        }

        //Timeline Event Handler
        public event SliderChangedEventHandler SliderChanged;

        /// <summary>
        /// Raises SliderChanged with this control as sender; nothing happens when no handler is
        /// attached.
        /// </summary>
        public void OnSliderChanged(EventArgs e)
        {
            if (SliderChanged != null)
                SliderChanged(this, e);
        }

        /// <summary>
        /// Distance from the minimum used by SetSlider to the centre of the slider canvas; Math.Abs
        /// keeps it non-negative even when the slider sits left of that minimum.
        /// </summary>
        public double GetCurrentPosition()
        {
            double sliderThumbWidth = (double)SliderThumb.GetValue(FrameworkElement.WidthProperty);
            double minimum = (double)Axis.GetValue(Canvas.LeftProperty) - sliderThumbWidth / 2;
            //Moves the minimum to the right by 5 years
            minimum += 143;

            double actual = Math.Abs(minimum - ((double)SliderCanvas.GetValue(Canvas.LeftProperty) + SliderCanvas.Width/2));

            return actual;
        }

        /// <summary>
        /// Length of the range that SetSlider allows, which works out to Axis.Width minus 143.
        /// </summary>
        public double GetSliderLength()
        {
            double sliderThumbWidth = (double)SliderThumb.GetValue(FrameworkElement.WidthProperty);
            double start = (double)Axis.GetValue(Canvas.LeftProperty) - sliderThumbWidth / 2;

            double end = (double)Axis.GetValue(Canvas.LeftProperty) + Axis.Width - sliderThumbWidth / 2;

            start += 143;

            return end - start;
        }

        /// <summary>
        /// Positions the slider by a fraction measured back from the right end: 0 targets the
        /// maximum and 1 the minimum; with a 200-pixel range, 0.25 targets 50 pixels left of the
        /// end. The slider, start notch and baseline date all derive from that target, and the
        /// baseline is set last, so the final savings are measured from it.
        /// </summary>
        public void SetSliderPercent(double percent)
        {
            double sliderThumbWidth = (double)SliderThumb.GetValue(FrameworkElement.WidthProperty);
            double end = (double)Axis.GetValue(Canvas.LeftProperty) + Axis.Width - sliderThumbWidth / 2;

            double offset = percent * this.GetSliderLength();
            double newPercentPos = end - offset;

            // SetSlider takes a relative move, so the current left edge is subtracted; the target
            // left edge is newPercentPos less the thumb width and 0.8, still subject to clamping
            // and to the graph line's approval.
            this.SetSlider(newPercentPos - ((double)SliderCanvas.GetValue(Canvas.LeftProperty) + sliderThumbWidth + .8));

            // update start notch as well (default 0.0 == now!)
            Path notch = (Path)LineGraphCanvas.FindName("StartNotch");
            notch.SetValue(Canvas.LeftProperty, newPercentPos - (sliderThumbWidth/2) - 0.8);

            DateTime nextCompletionDate = PositionToDate(newPercentPos - sliderThumbWidth - 0.8, Axis.Width,
                ((MortgageAccount) model).PaymentSchedule.TotalPayments,
                ((MortgageAccount) model).PaymentSchedule.StartDate);

            // Later drags report savings relative to this baseline rather than the projected
            // payoff date.
            initialCompletionDate = nextCompletionDate;

            UpdateSavings();
        }
    }
}
