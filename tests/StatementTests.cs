/*
 * Checks small statement-area controls by finding their named parts and driving them through
 * PluginInput, then reading opacity, position, transforms and text right after each call. The
 * facts cover the info events of statement pages, the page browser's flyout and thumbnail hover,
 * and the statement summary's values and slide. They also cover the tooltip and search-box fades,
 * the note dialogs and the named parts of the allocation pie chart.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Shapes;
using MiroVex.UI.Layouts.Controls;
using Xunit;

namespace UI.Tests
{
    public class StatementTests
    {
        /// <summary>
        /// Shorthand for FindName plus a cast; an element of another type throws
        /// InvalidCastException.
        /// </summary>
        private static T Find<T>(FrameworkElement scope, string name) => (T)scope.FindName(name);

        [Fact]
        public void StatementPagesRaiseInfoTreatmentRequestedAsThemselves()
        {
            var statement = new PagableStatement();
            var senders = new List<object>();
            statement.InfoTreatmentRequested += (s, e) => senders.Add(s);
            // Both info elements of a statement raise InfoTreatmentRequested with the statement
            // itself as sender, not the pressed element; PageTurnPage behaves the same.
            PluginInput.Press(Find<UIElement>(statement, "InfoTreatment_Copy1"), 355, 225);
            PluginInput.Press(Find<UIElement>(statement, "InfoTreatment"), 355, 25);

            var page = new PageTurnPage();
            page.InfoTreatmentRequested += (s, e) => senders.Add(s);
            PluginInput.Press(Find<UIElement>(page, "InfoTreatment"), 0, 0);
            Assert.Equal(new object[] { statement, statement, page }, senders);
        }

        [Fact]
        public void PageBrowserFliesOutAndBackAndScalesItsThumbnails()
        {
            var browser = new PageBrowser();
            var root = Find<UIElement>(browser, "Root");
            var strip = Find<UIElement>(browser, "Strip");
            // A leave while the flyout still runs (its animation done, the storyboard not yet) is dropped.
            Find<Storyboard>(browser, "BrowserFlyout").Children[0].Completed += (s, e) => PluginInput.Leave(root);
            PluginInput.Enter(root);
            // After Enter the strip sits at top 0, because the Leave raised from Completed was
            // ignored; only the explicit Leave moves it down to 100.
            Assert.Equal(0.0, strip.GetValue(Canvas.TopProperty));
            PluginInput.Leave(root);
            Assert.Equal(100.0, strip.GetValue(Canvas.TopProperty));

            var june = Find<Canvas>(browser, "Jun07");
            PluginInput.Enter(june);
            // Hovering a thumbnail scales it by 1.3, raises it by 90 and darkens its text, while
            // neighbours such as May07 stay at scale 1.
            Assert.Equal(1.3, Find<ScaleTransform>(browser, "Jun07Scale").ScaleX, 6);
            Assert.Equal(-90, Find<TranslateTransform>(browser, "Jun07Translate").Y);
            Assert.Equal(Colors.Black, ((SolidColorBrush)Find<TextBlock>(browser, "Jun07Text").Foreground).Color);
            Assert.Equal(1, Find<ScaleTransform>(browser, "May07Scale").ScaleX);
            PluginInput.Leave(june);
            Assert.Equal(1, Find<ScaleTransform>(browser, "Jun07Scale").ScaleY);
            Assert.Equal(0, Find<TranslateTransform>(browser, "Jun07Translate").X);
            // Leaving restores scale 1, a zero offset and the text's resting colour.
            Assert.Equal(Color.FromArgb(255, 29, 98, 175), ((SolidColorBrush)Find<TextBlock>(browser, "Jun07Text").Foreground).Color);

            object pressed = null;
            browser.ThumbnailMouseLeftButtonDown += (s, e) => pressed = s;
            PluginInput.Press(Find<UIElement>(browser, "Nov07"), 500, 50);
            // The thumbnail event's sender is the pressed thumbnail canvas.
            Assert.Same(browser.FindName("Nov07"), pressed);
        }

        [Fact]
        public void StatementSummaryShowsItsValuesAndFlies()
        {
            var summary = new StatementSummary();
            // Values arrive already formatted as currency; the balance and the credit available
            // add up to 5,000.00.
            Assert.Equal("$1,523.47", Find<TextBlock>(summary, "CurrentBalanceValue").Text);
            Assert.Equal("$3,476.53", Find<TextBlock>(summary, "CreditAvailable").Text);
            Assert.Equal("$0.00", Find<TextBlock>(summary, "OverlimitAmount").Text);
            Assert.Equal("$1,287.12", Find<TextBlock>(summary, "LastStatementBalance").Text);
            Assert.Equal("$25.00", Find<TextBlock>(summary, "MinimumPayment").Text);
            Assert.Equal("$500.00", Find<TextBlock>(summary, "LastPayment").Text);

            var root = Find<UIElement>(summary, "Root");
            // Flyout moves the root to Left 0 and makes it hit-testable; Flyback moves it to −240
            // and turns hit testing off.
            summary.Flyout();
            Assert.True(root.IsHitTestVisible);
            Assert.Equal(0.0, root.GetValue(Canvas.LeftProperty));
            summary.Flyback();
            Assert.False(root.IsHitTestVisible);
            Assert.Equal(-240.0, root.GetValue(Canvas.LeftProperty));
        }

        [Fact]
        public void MissingFundIndicatorAndSearchBoxFade()
        {
            var indicator = new MissingFundIndicator();
            indicator.ShowToolTip();
            Assert.Equal(1, Find<UIElement>(indicator, "MissingFundToolTip").Opacity);
            Assert.Equal(1, Find<UIElement>(indicator, "MissingFundToolTipText").Opacity);
            // After HideToolTip only the text is checked, and it fades to 0.
            indicator.HideToolTip();
            Assert.Equal(0, Find<UIElement>(indicator, "MissingFundToolTipText").Opacity);

            var search = new SearchBox();
            var root = Find<UIElement>(search, "Root");
            // Fading out also turns hit testing off, so the hidden box takes no clicks; fading in
            // restores both.
            search.FadeOut();
            Assert.Equal(0, root.Opacity);
            Assert.False(root.IsHitTestVisible);
            search.FadeIn();
            Assert.Equal(1, root.Opacity);
            Assert.True(root.IsHitTestVisible);
        }

        [Fact]
        public void NoteDialogsTextEventsAndFocus()
        {
            // Setting DialogText fills the edit box.
            var edit = new TradeHistoryNoteEditDialog { DialogText = "Sell at 40" };
            var box = Find<TextBox>(edit, "EditNoteTextBox");
            Assert.Equal("Sell at 40", box.Text);
            var events = new List<string>();
            edit.editNoteSave += (s, e) => events.Add("save");
            edit.editNoteDelete += (s, e) => events.Add("delete");
            // Save and Delete act on mouse-up and raise their own events, in that order.
            PluginInput.Release(Find<UIElement>(edit, "SaveButton"), 0, 0);
            PluginInput.Release(Find<UIElement>(edit, "DeleteButton"), 0, 0);
            Assert.Equal(new[] { "save", "delete" }, events);

            box.IsTabStop = false;
            int focused = 0;
            box.GotFocus += (s, e) => focused++;
            // The tab stop is switched off first so the call is seen turning IsTabStop back on and
            // focusing the box, which raises GotFocus once.
            edit.focusOn();
            Assert.True(box.IsTabStop);
            Assert.Equal(1, focused);

            // The read dialog shows DialogText and DateCreated unchanged in its two text blocks.
            var read = new TradeHistoryNoteReadDialog { DialogText = "Bought 100", DateCreated = "2/6/2008" };
            Assert.Equal("Bought 100", Find<TextBlock>(read, "ReadNoteText").Text);
            Assert.Equal("2/6/2008", Find<TextBlock>(read, "ReadNoteDate").Text);
        }

        [Fact]
        public void AllocationPieChartLoadsItsParts()
        {
            var chart = new AllocationPieChart();
            // Loading the chart must resolve these names to the listed element types, including
            // one canvas per fund category.
            Assert.IsType<Ellipse>(chart.FindName("turq_1"));
            foreach (string fund in new[] { "Domestic", "Foreign", "Bonds", "ShortTerm", "Other" })
                Assert.IsType<Canvas>(chart.FindName(fund));
            Assert.IsType<Path>(chart.FindName("blue_5"));
            Assert.IsType<Rectangle>(chart.FindName("chart_colour_2_Sm_Copy4"));
        }
    }
}
