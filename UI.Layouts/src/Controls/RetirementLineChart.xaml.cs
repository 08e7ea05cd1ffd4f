/*
 * Draws a retirement plan on a canvas as three line series: income, discretionary expenses and
 * essential expenses, with one point per year. Each time the plan raises planChange, OnPlanChange
 * removes the previous points and lines, reads the plan's arrays and scale, maps every value to
 * canvas coordinates and joins consecutive years with lines. The income points also form a filled
 * polygon under the income line. FindProblemAreas then reads the stored point positions back to
 * shade the years where essential expenses lie above income and to place a warning balloon. The
 * two area polygons are created once, and only their points are replaced on each redraw.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Shapes;
using MiroVex.UI.Layouts.Converters;
using MiroVex.UI.Layouts.Models;

namespace MiroVex.UI.Layouts.Controls
{
    public partial class RetirementLineChart : UserControl
    {
        /// <summary>
        /// Set from the plan's arrays on each redraw. Index i holds the value for year i of the
        /// plan's range.
        /// </summary>
        private double[] income;
        private double[] essentialExpenses;
        private double[] discretionaryExpenses;

        /// <summary>
        /// The points are zero-size ellipses that only mark positions. Their Canvas.Left and
        /// Canvas.Top values are read back later to draw lines, place labels and find problem
        /// areas. The line arrays leave index 0 empty, because a line only starts at the second
        /// point.
        /// </summary>
        private Ellipse[] incomePoints;
        private Line[] incomeLines;
        private Polygon incomeArea;

        private Ellipse[] essentialExpensesPoints;
        private Line[] essentialExpensesLines;

        /// <summary>
        /// Shades the years in which the essential-expenses line is drawn above the income line.
        /// </summary>
        private Polygon problemArea;

        private Ellipse[] discretionaryExpensesPoints;
        private Line[] discretionaryExpensesLines;

        /// <summary>
        /// Only yMinValue and yMaxValue enter the coordinate math. The horizontal position of a
        /// point comes from its year index, not from the age bounds.
        /// </summary>
        private int yearsRange;
        private int yMinValue;
        private int yMaxValue;
        private int xMinValue;
        private int xMaxValue;

        private RetirementPlan retirementPlan;

        public RetirementLineChart(RetirementPlan plan)
        {
            InitializeComponent();

            // The resource must hold a boxed double, or the cast throws.
            ChartAmountMinLabel.Text = ((double)Resources["Res_ChartAmountMinLabel"]).ToCurrency();
            
            // Both area polygons are added before any series, and a later Canvas child draws on
            // top of an earlier one with the same ZIndex. So the lines stay visible over the
            // areas, and problemArea covers incomeArea where they overlap.
            incomeArea = new Polygon();
            LinearGradientBrush aBrush = new LinearGradientBrush
            {
                EndPoint = new Point(-0.133, -0.143),
                StartPoint = new Point(1.1, 0.998)
            };
            GradientStop aGradient = new GradientStop {Offset = 0, Color = Utils.HexToColor("#FF009933")};
            aBrush.GradientStops.Add(aGradient);
            aGradient = new GradientStop {Offset = 1, Color = Utils.HexToColor("#555AFF52")};
            aBrush.GradientStops.Add(aGradient);
            incomeArea.Fill = aBrush;

            LineChartCanvas.Children.Add(incomeArea);

            problemArea = new Polygon();
            aBrush = new LinearGradientBrush
            {
                EndPoint = new Point(-0.133, -0.143),
                StartPoint = new Point(1.1, 0.998)
            };
            aGradient = new GradientStop { Offset = 0, Color = Utils.HexToColor("#FFF5B800") };
            aBrush.GradientStops.Add(aGradient);
            aGradient = new GradientStop { Offset = 1, Color = Utils.HexToColor("#55FFE38F") };
            aBrush.GradientStops.Add(aGradient);
            problemArea.Fill = aBrush;

            LineChartCanvas.Children.Add(problemArea);

            this.retirementPlan = plan;
            // Nothing is drawn until the plan raises planChange.
            retirementPlan.planChange += OnPlanChange;
        }

        /// <summary>
        /// Presizes the arrays for rangeYears. The next OnPlanChange replaces them with the plan's
        /// own arrays and resets xMaxValue.
        /// </summary>
        public RetirementLineChart(int rangeYears, RetirementPlan plan) 
            : this(plan)
        {
            this.income = new double[rangeYears];
            this.essentialExpenses = new double[rangeYears];
            this.discretionaryExpenses = new double[rangeYears];
            this.xMaxValue = rangeYears;
           
        }

        public double[] Income
        {
            get { return income; }
            set { income = value; }
        }

        public double[] EssentialExpenses
        {
            get { return essentialExpenses; }
            set { essentialExpenses = value; }
        }

        public double[] DiscretionaryExpenses
        {
            get { return discretionaryExpenses; }
            set { discretionaryExpenses = value; }
        }

        public int YearsRange
        {
            get { return yearsRange; }
            set { yearsRange = value; }
        }

        /// <summary>
        /// Rebuilds the chart. For each year it computes one x coordinate and then a y coordinate
        /// for each series. It joins every point to the previous year's point of the same series,
        /// and then places the labels and problem areas from the last points.
        /// </summary>
        private void OnPlanChange(object sender, EventArgs e)
        {
            int range = retirementPlan.PlanRange;

            // Returning on a zero range keeps the previous drawing. It also prevents the later
            // range - 1 indexing from reading index -1.
            if (range == 0) { return; }
            CleanChart();

            // Each array must have at least range elements, or the loop below throws.
            essentialExpenses = retirementPlan.EssentialExpensesArray;
            discretionaryExpenses = retirementPlan.DiscretionaryExpensesArray ;
            income = retirementPlan.IncomeArray ;

          
            essentialExpensesPoints = new Ellipse[range];
            essentialExpensesLines = new Line[range];

            discretionaryExpensesPoints = new Ellipse[range];
            discretionaryExpensesLines = new Line[range];

            incomePoints = new Ellipse[range];
            incomeLines = new Line[range];

            double minChartValueX = ((double)xAxis.GetValue(Canvas.LeftProperty)) + 2;
            double minChartValueY = ((double)yAxis.GetValue(Canvas.TopProperty)) - 2;

            xMaxValue = retirementPlan.PlanToAge;
            xMinValue = retirementPlan.RetirementAge;
            yMinValue = 0;
            // The rounded maximum becomes the top of the y axis. A value at this maximum is drawn
            // at the axis top.
            yMaxValue = Convert.ToInt32(retirementPlan.MaxDollarValue);

            double aXRelativeValue;
            double aYRelativeValue;

            double aXRealValue;
            double aYRealValue;

            Ellipse aPoint;
            Line aLine;

            PointCollection points = new PointCollection();
            // The polygon starts and ends at the fixed vertical coordinate 258.499, so it closes
            // with one horizontal edge under the income line.
            points.Add(new Point(0, 258.499));

            #region Draw LineCharts

            for (int i = 0; i < range; i++)
            {
                // Example: with range 10, year 5 gives 0.5 and sits halfway along the x axis. The
                // last year gives 0.9, so no point reaches the right end of the axis.
                aXRelativeValue = i / (Convert.ToDouble(range));
                aXRealValue = minChartValueX + (aXRelativeValue * xAxis.Width);

                #region Income

                // Example: with yMaxValue 100000 and an income of 25000, the relative value is
                // 0.25 and the top is minChartValueY + 0.75 × height. Larger values therefore have
                // smaller tops and appear higher on screen.
                aYRelativeValue = (income[i] - yMinValue) / (yMaxValue - yMinValue);
                aYRealValue = minChartValueY + yAxis.Height - (aYRelativeValue * yAxis.Height);
                aPoint = new Ellipse();
                // A zero size keeps the marker invisible while still holding the coordinates that
                // the lines and later lookups read.
                aPoint.Height = 0;
                aPoint.Width = 0;
                aPoint.SetValue(Canvas.LeftProperty, aXRealValue);
                aPoint.SetValue(Canvas.TopProperty, aYRealValue);
                aPoint.Fill = new SolidColorBrush(Colors.Green);
                incomePoints[i] = aPoint;
                LineChartCanvas.Children.Add(aPoint);

                // Year 0 has no predecessor, so only years 1 and later get a line back to the
                // previous point.
                if (i != 0)
                {
                    aLine = new Line();
                    aLine.X1 = (double)incomePoints[i - 1].GetValue(Canvas.LeftProperty);
                    aLine.Y1 = (double)incomePoints[i - 1].GetValue(Canvas.TopProperty);
                    aLine.X2 = aXRealValue;
                    aLine.Y2 = aYRealValue;
                    aLine.Stroke = new SolidColorBrush(Colors.Green);
                    aLine.StrokeThickness = 2;
                    LineChartCanvas.Children.Add(aLine);
                    incomeLines[i] = aLine;
                }

                // Each income point becomes a vertex of the shaded area, in year order.
                points.Add(new Point(aXRealValue, aYRealValue));

                #endregion
                #region Total Expenses

                aYRelativeValue = (discretionaryExpenses[i] - yMinValue) / (yMaxValue - yMinValue);
                aYRealValue = minChartValueY + yAxis.Height - (aYRelativeValue * yAxis.Height);
                aPoint = new Ellipse();
                aPoint.Height = 0;
                aPoint.Width = 0;
                aPoint.SetValue(Canvas.LeftProperty, aXRealValue);
                aPoint.SetValue(Canvas.TopProperty, aYRealValue);
                aPoint.Fill = new SolidColorBrush(Utils.HexToColor("#FFFCD4D8"));
                discretionaryExpensesPoints[i] = aPoint;
                LineChartCanvas.Children.Add(aPoint);

                if (i != 0)
                {
                    aLine = new Line();
                    aLine.X1 = (double)discretionaryExpensesPoints[i - 1].GetValue(Canvas.LeftProperty);
                    aLine.Y1 = (double)discretionaryExpensesPoints[i - 1].GetValue(Canvas.TopProperty);
                    aLine.X2 = aXRealValue;
                    aLine.Y2 = aYRealValue;
                    aLine.Stroke = new SolidColorBrush(Utils.HexToColor("#FFFCD4D8"));
                    aLine.StrokeThickness = 2;
                    LineChartCanvas.Children.Add(aLine);
                    discretionaryExpensesLines[i] = aLine;
                }
             
                #endregion
                #region Essential Expenses
                aYRelativeValue = (essentialExpenses[i] - yMinValue) / (yMaxValue - yMinValue);
                aYRealValue = minChartValueY + yAxis.Height - (aYRelativeValue * yAxis.Height);
                aPoint = new Ellipse();
                aPoint.Height = 0;
                aPoint.Width = 0;
                aPoint.SetValue(Canvas.LeftProperty, aXRealValue);
                aPoint.SetValue(Canvas.TopProperty, aYRealValue);
                aPoint.Fill = new SolidColorBrush(Utils.HexToColor("#FFF2142B"));
                essentialExpensesPoints[i] = aPoint;
                LineChartCanvas.Children.Add(aPoint);

                if (i != 0)
                {
                    aLine = new Line();
                    aLine.X1 = (double)essentialExpensesPoints[i - 1].GetValue(Canvas.LeftProperty);
                    aLine.Y1 = (double)essentialExpensesPoints[i - 1].GetValue(Canvas.TopProperty);
                    aLine.X2 = aXRealValue;
                    aLine.Y2 = aYRealValue;
                    aLine.Stroke = new SolidColorBrush(Utils.HexToColor("#FFF2142B"));
                    aLine.StrokeThickness = 2;
                    LineChartCanvas.Children.Add(aLine);
                    essentialExpensesLines[i] = aLine;
                }

                #endregion
            }

            // Drops straight down from the last income point to the baseline, which closes the
            // polygon.
            points.Add(new Point((double)incomePoints[range - 1].GetValue(Canvas.LeftProperty), 258.499));

            #endregion

            #region SetUp Interactivity
            SetIncomeArea(points);
            // Each label is lifted above the last point of its series by a fixed offset.
            IncomeLabel.SetValue(Canvas.TopProperty, (double) incomePoints[range - 1].GetValue(Canvas.TopProperty) - 12.747);
            EssentialExpensesLabel.SetValue(Canvas.TopProperty, (double)essentialExpensesPoints[range - 1].GetValue(Canvas.TopProperty) - 20.493);
            TotalExpensesLabel.SetValue(Canvas.TopProperty, (double) discretionaryExpensesPoints[range - 1].GetValue(Canvas.TopProperty) - 12.747);
            // Must run after the loop, because it reads the marker positions that the loop has
            // just set.
            FindProblemAreas();
            #endregion
            #region Linear Marker

            // The right edge of the drawn data is the x position of the last year. The age label
            // and the series labels are aligned to it.
            double aMarkerX = (double)incomePoints[range - 1].GetValue(Canvas.LeftProperty);

            ChartAgeMinLabel.Text = retirementPlan.RetirementAge.ToString();
            ChartAgeMaxLabel.Text = retirementPlan.PlanToAge.ToString();
            ChartAgeMaxLabel.SetValue(Canvas.LeftProperty, aMarkerX);

            ChartAmountMaxLabel.Text = Convert.ToInt32(retirementPlan.MaxDollarValue).ToCurrency();

            EssentialExpensesLabel.SetValue(Canvas.LeftProperty, aMarkerX + 5);
            TotalExpensesLabel.SetValue(Canvas.LeftProperty, aMarkerX + 5);
            IncomeLabel.SetValue(Canvas.LeftProperty, aMarkerX + 5);

            #endregion
        }

        /// <summary>
        /// On the first redraw no points exist yet, so the method returns at once. The area
        /// polygons are not removed; their points are overwritten instead.
        /// </summary>
        private void CleanChart()
        {
            if (incomePoints == null) { return; }
            for (int i = 0; i < incomePoints.Length; i++)
            {
                LineChartCanvas.Children.Remove(incomePoints[i]);
                LineChartCanvas.Children.Remove(incomeLines[i]);

                LineChartCanvas.Children.Remove(essentialExpensesPoints[i]);
                LineChartCanvas.Children.Remove(essentialExpensesLines[i]);

                LineChartCanvas.Children.Remove(discretionaryExpensesPoints[i]);
                LineChartCanvas.Children.Remove(discretionaryExpensesLines[i]);
            }
        }

        private void SetIncomeArea(PointCollection points)
        {
            incomeArea.Points = points;
             

        }

        /// <summary>
        /// Walks the years in order. While the essential-expense point is above the income point,
        /// it appends the expense points. When a year no longer meets that condition, it appends
        /// the income points from that year back to the stretch's start, which closes the outline.
        /// Example: expenses above income in years 3 to 5 gives expense points 3, 4, 5 and then
        /// income points 6, 5, 4, 3.
        /// </summary>
        private void FindProblemAreas()
        {
            PointCollection points = new PointCollection();

            double aXValue = 0;
            double aYValue = 0;

            double aYValueIncome = 0;

            int aStartArea = -1;
            int aEndArea = -1;
            bool startTriangle = false;

            // The balloon stays hidden unless a shortfall stretch is found.
            InsufficientAssetsBalloon.Opacity = 0;

            for (int i = 0; i < essentialExpensesPoints.Length; i++)
            {
                aXValue = (double)essentialExpensesPoints[i].GetValue(Canvas.LeftProperty);

                aYValue = (double)essentialExpensesPoints[i].GetValue(Canvas.TopProperty);

                aYValueIncome = (double)incomePoints[i].GetValue(Canvas.TopProperty);

                // A smaller top means a higher value, so this test means the essential expenses
                // exceed income in this year.
                if (aYValue < aYValueIncome)
                {
                    if (!startTriangle)
                    {
                        // A later stretch is reached from the first point and left back to it
                        // along the same line, so no year between the stretches is shaded.
                        if (aStartArea != -1)
                        {
                            points.Add(points[0]);
                            points.Add(new Point((double)incomePoints[i].GetValue(Canvas.LeftProperty), aYValueIncome));
                        }
                        aStartArea = i;
                        startTriangle = true;
                    }
                    points.Add(new Point(aXValue, aYValue));
                }
                else
                {
                    if (startTriangle)
                    {

                        startTriangle = false;
                        aEndArea = i;

                        double aIncomeXValue;
                        double aIncomeYValue;
                        // The reverse walk runs back along the income line from the year that
                        // ended the stretch, so the expense and income edges form one closed
                        // outline.
                        for (int j = aEndArea; j >= aStartArea ; j--)
                        {
                            aIncomeXValue = (double) incomePoints[j].GetValue(Canvas.LeftProperty);
                            aIncomeYValue = (double) incomePoints[j].GetValue(Canvas.TopProperty);
                            points.Add(new Point(aIncomeXValue, aIncomeYValue));



                        }

                    }
                }

            }

            // aYValue and aYValueIncome still hold the last year's values. If that year is still
            // short, the open stretch is closed from the last year back to its start.
            if (aYValue < aYValueIncome)
            {
                startTriangle = false;
                 aEndArea =  essentialExpensesPoints.Length - 1;
                        double aIncomeXValue;
                        double aIncomeYValue;
                        for (int j = aEndArea; j >= aStartArea ; j--)
                        {
                            aIncomeXValue = (double) incomePoints[j].GetValue(Canvas.LeftProperty);
                            aIncomeYValue = (double) incomePoints[j].GetValue(Canvas.TopProperty);
                            points.Add(new Point(aIncomeXValue, aIncomeYValue));
                        }
                        
            }

            // Every shortfall stretch is appended to one point collection, so several stretches
            // become a single polygon whose joining lines are retraced and shade nothing.
            problemArea.Points = points;

            if (aStartArea != -1)
            {
                InsufficientAssetsBalloon.Opacity = 1;
                // Only the last stretch found sets aStartArea and aEndArea, so the balloon marks
                // that one. Example: a start of 3 and an end of 9 give middle 6.
                int middle = aStartArea + (aEndArea - aStartArea) / 2;
                
                InsufficientAssetsBalloon.SetValue(Canvas.LeftProperty, (double) essentialExpensesPoints[middle].GetValue(Canvas.LeftProperty));
                // The balloon sits just below the essential-expense point of the middle year.
                InsufficientAssetsBalloon.SetValue(Canvas.TopProperty, (double)essentialExpensesPoints[middle].GetValue(Canvas.TopProperty) + 5);

            }

        }


    }
}
