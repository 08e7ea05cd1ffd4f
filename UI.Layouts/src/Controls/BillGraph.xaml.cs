/*
 * Draws a ten-bar chart of a payee's most recent bill payments. Each bar is scaled against the
 * largest amount. Bars more than 35% away from the average are recolored. Each bar gets a date
 * label, and the chart shows the maximum, zero and average. The bars, their three gradient stops
 * and the date labels are found in the markup by built names (Bar0 to Bar9, Bar{i}Gradient0 to 2,
 * Date_0 to 9), so every one of them must exist. A close-button handler passes its mouse event on
 * to subscribers of closePopup.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Shapes;
using MiroVex.UI.Layouts.Converters;
using MiroVex.DataServices.DataSources;

namespace MiroVex.UI.Layouts.Controls
{
    public partial class BillGraph : UserControl
    {
        /// <summary>
        /// Added only to the average label's top, shifting it from the bar coordinates that run
        /// from 0 to max.
        /// </summary>
        private const double graphTop = 75;
        /// <summary>
        /// Height in pixels of the tallest bar, and also the shared bottom edge that all bars grow
        /// up from.
        /// </summary>
        private const double max = 170;
        private const int numBars = 10;
        /// <summary>
        /// With an average of 100, bars above 135 or below 65 are flagged.
        /// </summary>
        private const double flagPaymentPercent = 0.35;

        public BillGraph()
        {
            InitializeComponent();
        }

        public void SetGraph(List<BillPayment> history, string payeeName)
        {

            PayeeName.SetValue(TextBlock.TextProperty, payeeName);

            double[] amounts = new double[numBars];
            double totalAmount = 0;
            double maxAmount = 0;
            double avgAmount = 0;
            // Fewer than ten payments fill only the last bars.
            int numPayments = Math.Min(numBars, history.Count);

            //get amounts from bill payments
            for (int i = numBars - numPayments; i < numBars; i++)
            {
                // Takes the last ten payments in list order, oldest first at bar 0. A shorter
                // history leaves the first bars empty.
                amounts[i] = history[history.Count - (numBars - i)].getPaymentAmount();
                if (amounts[i] > maxAmount)
                    maxAmount = amounts[i];
                totalAmount += amounts[i];
            }
            // The average divides by the payments actually shown, not by ten.
            avgAmount = totalAmount / numPayments;

            for (int i = 0; i < numBars; i++)
            {
                // Amount 50 with a largest amount of 200 gives a height of 42.5 and a top of
                // 127.5.
                double barHeight = amounts[i] / maxAmount * max;
                Rectangle bar = (Root.FindName("Bar" + i) as Rectangle);

                bar.SetValue(FrameworkElement.HeightProperty,barHeight);
                bar.SetValue(Canvas.TopProperty, max - barHeight);

                // Empty leading bars hold 0, which is below the lower threshold whenever the
                // average is positive, so they take the flag colors at zero height.
                if (amounts[i] > avgAmount * (1 + flagPaymentPercent) || amounts[i] < avgAmount - avgAmount * flagPaymentPercent)
                {
                    //flag this bar with a different color
               
                    GradientStop gradientStop0 = Root.FindName("Bar" + i + "Gradient0") as GradientStop;
                    GradientStop gradientStop1 = Root.FindName("Bar" + i + "Gradient1") as GradientStop;
                    GradientStop gradientStop2 = Root.FindName("Bar" + i + "Gradient2") as GradientStop;
                   
                    gradientStop0.Color = Utils.HexToColor("#FFFFE3A6");
                    gradientStop1.Color = Utils.HexToColor("#FFFF9D66");
                    gradientStop2.Color = Utils.HexToColor("#FFD00000");

                    gradientStop2.Offset = 1;
                    
                }
                else
                {
                    // The normal colors are set here, so a bar flagged by an earlier call is
                    // reset.
                    GradientStop gradientStop0 = Root.FindName("Bar" + i + "Gradient0") as GradientStop;
                    GradientStop gradientStop1 = Root.FindName("Bar" + i + "Gradient1") as GradientStop;
                    GradientStop gradientStop2 = Root.FindName("Bar" + i + "Gradient2") as GradientStop;

                    gradientStop0.Color = Utils.HexToColor("#FFA0CAEB");
                    gradientStop1.Color = Utils.HexToColor("#FF83B7E2");
                    gradientStop2.Color = Utils.HexToColor("#FF0000D0");

                    gradientStop2.Offset = 1;
                }

                TextBlock dateText = Root.FindName("Date_" + i) as TextBlock;
                // Uses the same index mapping as the amount loop, so each date lines up with its
                // bar.
                dateText.SetValue(TextBlock.TextProperty, i < numBars - numPayments ? "" : history[history.Count - (numBars - i)].getDatePaid().ToShortDateString());
            }

            MaxAmount.SetValue(TextBlock.TextProperty, string.Format(Resources["Res_MaxAmount"] as string,(Math.Round(maxAmount)).ToCurrency()));
            MinAmount.SetValue(TextBlock.TextProperty, string.Format(Resources["Res_MinAmount"] as string, (0d).ToCurrency()));//MinAmount is always 0
            // With an average half the maximum, the top is 170 - 85 + 75 = 160.
            AvgAmount.SetValue(Canvas.TopProperty, max - max * (avgAmount / maxAmount) + graphTop);
            AvgAmount.SetValue(TextBlock.TextProperty, string.Format(Resources["Res_AverageAmount"] as string, (Math.Round(avgAmount)).ToCurrency()));
        }


        /// <summary>
        /// Backing delegate for the closePopup event.
        /// </summary>
        private MouseButtonEventHandler closePopupHandlers;

        public event MouseButtonEventHandler closePopup
        {
            // Adding and removing handlers lock on the instance, so concurrent subscriptions do
            // not lose handlers.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { closePopupHandlers += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { closePopupHandlers -= value; }
        }

        private void CloseButton_Clicked(object sender, MouseButtonEventArgs e)
        {
            // Raised with this control as the sender and the original mouse event arguments.
            if (null != closePopupHandlers)
                closePopupHandlers(this, e);
        }
    }
}
