using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;
using MiroVex.DataServices.DataSources;

namespace MiroVex.UI.Layouts.Controls
{
    /// <summary>
    /// A fund of the allocation pie: its icon with a name and a value label. On a slice it is the
    /// handle that the slice is dragged by.
    /// </summary>
    public class EnrollmentFund : Canvas
    {
        /// <summary>
        /// The number of fund kinds, so FundTypes values run from 0 to numFundTypes - 1.
        /// </summary>
        public static readonly int numFundTypes = Enum.GetValues(typeof(FundTypes)).Length;

        /// <summary>
        /// The fund's size; it is centred on the label position of its slice.
        /// </summary>
        internal const double Size = 30;

        private readonly FundTypes fundType;
        private readonly string fundName;
        private readonly TextBlock nameLabel;
        private readonly TextBlock valueLabel;

        public EnrollmentFund(FundTypes fundType, string fundName)
        {
            this.fundType = fundType;
            this.fundName = fundName;
            Width = Size;
            Height = Size;
            Ellipse icon = new Ellipse { Width = Size, Height = Size, Fill = new SolidColorBrush(PieSlice.FundColor(fundType)), Stroke = new SolidColorBrush(Colors.White) };
            nameLabel = new TextBlock { Text = fundName, FontSize = 9 };
            nameLabel.SetValue(Canvas.TopProperty, Size);
            valueLabel = new TextBlock { FontSize = 9 };
            valueLabel.SetValue(Canvas.TopProperty, Size + 12);
            Children.Add(icon);
            Children.Add(nameLabel);
            Children.Add(valueLabel);
        }

        public FundTypes FundType
        {
            get { return fundType; }
        }

        public string FundName
        {
            get { return fundName; }
        }

        /// <summary>
        /// The slice that carries this fund; null while the fund is on no slice.
        /// </summary>
        public PieSlice ParentSlice { get; set; }

        /// <summary>
        /// The fund's share of the pie as the value label shows it.
        /// </summary>
        internal string ValueText
        {
            get { return valueLabel.Text; }
            set { valueLabel.Text = value; }
        }

        public void HideFundNameLabel(bool hide)
        {
            nameLabel.Visibility = hide ? Visibility.Collapsed : Visibility.Visible;
        }

        public void HideFundValueLabel(bool hide)
        {
            valueLabel.Visibility = hide ? Visibility.Collapsed : Visibility.Visible;
        }
    }
}
