/*
 * Exercises the layout host, its sample data managers, the retirement plan model and small layout
 * helpers. Most facts call StartApp first, which builds an App and hands it to PluginHost.Start,
 * so Application.Current and the UseWebServices flag are set before any manager reads them. Sample
 * data is checked relative to DateTime.Today, so the facts hold on any run day. The RetirementPlan
 * facts share the Plan fixture, and their numbers assume age 40, the age the sample profile's
 * birth date gives.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interop;
using System.Windows.Shapes;
using MiroVex.DataServices.DataSources;
using MiroVex.UI.Layouts;
using MiroVex.UI.Layouts.Controls;
using MiroVex.UI.Layouts.DataAccesses;
using MiroVex.UI.Layouts.Models;
using MiroVex.UI.Layouts.WS;
using Services;
using Xunit;

namespace UI.Tests
{
    public class LayoutsTests
    {
        /// <summary>
        /// Builds a fresh App on each call; the UseWebServices entry is added only for a non-null
        /// argument, so null exercises the case where the key is absent.
        /// </summary>
        private static App StartApp(string useWebServices)
        {
            var app = new App();
            var initParams = new Dictionary<string, string>();
            if (useWebServices != null)
                initParams["UseWebServices"] = useWebServices;
            PluginHost.Start(app, initParams);
            return app;
        }

        [Fact]
        public void AppStartShowsOutlookFormAndReadsUseWebServices()
        {
            App app = StartApp("true");
            Assert.IsType<OutlookForm>(app.RootVisual);
            Assert.Same(app, Application.Current);
            Assert.True(app.UseWebServices);
            // A missing key and the value "no" both leave the flag false; only "true" is shown
            // turning it on.
            Assert.False(StartApp(null).UseWebServices);
            Assert.False(StartApp("no").UseWebServices);
        }

        [Fact]
        public void BothLayoutFormsLoad()
        {
            Assert.IsType<System.Windows.Controls.Grid>(new OutlookForm().FindName("LayoutRoot"));
            Assert.IsType<System.Windows.Controls.Grid>(new VisualStudioForm().FindName("LayoutRoot"));
        }

        [Fact]
        public void AccountManagerGivesTheSampleAccountsNearTodayAndByType()
        {
            StartApp(null);
            var manager = new AccountManager();
            List<Account> accounts = manager.GetAccounts();
            // With no web-service key the manager serves its built-in set of eight accounts, each
            // last used ten days before today.
            Assert.Equal(8, accounts.Count);
            Assert.All(accounts, a => Assert.Equal(DateTime.Today.AddDays(-10), a.LastTransactionDate.Date));
            Account checking = accounts[0];
            // The first account has a 10:30 time of day and a due date on the 15th of next month;
            // a run in March, for example, expects April 15.
            Assert.Equal(new TimeSpan(10, 30, 0), checking.LastTransactionDate.TimeOfDay);
            Assert.Equal(DateTime.Today.AddMonths(1).Month, checking.NextPaymentDueDate.Month);
            Assert.Equal(15, checking.NextPaymentDueDate.Day);
            DateTime due = checking.NextPaymentDueDate;
            // A second call must return the same list instance with the due date unchanged, so the
            // sample set is built once and then reused.
            Assert.Same(accounts, manager.GetAccounts());
            Assert.Equal(due, checking.NextPaymentDueDate);

            // Filtering selects from that set: two credit cards, exactly one mortgage with a
            // 360-payment schedule, and an empty list, not null, for a type with no accounts.
            Assert.Equal(2, manager.GetAccounts(AccountType.CreditCard).Count);
            var mortgage = Assert.IsType<MortgageAccount>(Assert.Single(manager.GetAccounts(AccountType.Mortgage)));
            Assert.Equal(360, mortgage.PaymentSchedule.TotalPayments);
            Assert.Empty(manager.GetAccounts(AccountType.TradeHistory));
        }

        [Fact]
        public void AccountManagerWithWebServicesGivesTheServiceAccounts()
        {
            StartApp("true");
            // ServiceStandIn answers the service calls, and its lifetime is bounded by the using
            // block.
            using (ServiceStandIn.Start())
            {
                var manager = new AccountManager();
                List<Account> accounts = manager.GetAccounts();
                // With the flag on, the accounts come from the service in the order checking,
                // credit card, 401k, and they still carry a date ten days back.
                Assert.Equal(new[] { AccountType.Checking, AccountType.CreditCard, AccountType.Plan401k }, accounts.Select(a => a.Type));
                Assert.Equal(DateTime.Today.AddDays(-10), accounts[0].LastTransactionDate.Date);
                // The type filter hands back the same objects as the full list, here the element
                // at index 1.
                Assert.Same(accounts[1], Assert.Single(manager.GetAccounts(AccountType.CreditCard)));
            }
        }

        [Fact]
        public void TradeHistoryDatesLandInTheLast120DaysInOrder()
        {
            var manager = new TradeHistoryManager();
            DateTime start = DateTime.Today.AddDays(-120), end = DateTime.Today.AddDays(-1);
            // News dates run in ascending order from 120 days ago up to yesterday, and GetNews
            // returns one cached list.
            List<DateTime> news = manager.GetNews().Select(n => n.NewsDate).ToList();
            Assert.Equal(start, news.First());
            Assert.Equal(end, news.Last());
            Assert.Equal(news.OrderBy(d => d), news);
            Assert.Same(manager.GetNews(), manager.GetNews());
            Assert.Equal(news, manager.GetNews().Select(n => n.NewsDate));

            // Trade dates are strings, so they are parsed with en-US to keep the month/day order
            // independent of the machine's culture.
            List<DateTime> trades = manager.GetTrades().Select(t => DateTime.Parse(t.Date, new CultureInfo("en-US"))).ToList();
            Assert.Equal(8, trades.Count);
            Assert.Equal(start, trades.First());
            Assert.Equal(end, trades.Last());
            Assert.Equal(trades.OrderBy(d => d), trades);
        }

        [Fact]
        public void TradeHistoryFiltersNewsByCategoryAndNotifies()
        {
            var manager = new TradeHistoryManager();
            var changed = new List<string>();
            manager.PropertyChanged += (s, e) => changed.Add(e.PropertyName);
            // FilteredNews is read once and kept; the later asserts show that same collection
            // updating in place as the category flags change.
            var filtered = manager.FilteredNews;
            Assert.Equal(8, filtered.Count);

            manager.WorldwideNews = false;
            // Eight items minus the two worldwide ones leaves six.
            Assert.Equal(6, filtered.Count);
            Assert.DoesNotContain(filtered, n => n.NewsType == NewsTypes.Worldwide);
            manager.IndustryNews = false;
            manager.CompanyNews = false;
            // With three categories off, only the two trivial items remain. Turning trivial off
            // empties the list, and turning company back on brings back its two items.
            Assert.Equal(new[] { NewsTypes.Trivial, NewsTypes.Trivial }, filtered.Select(n => n.NewsType));
            manager.TrivialNews = false;
            Assert.Empty(filtered);
            manager.CompanyNews = true;
            Assert.Equal(2, filtered.Count);
            // Each flag setter raises PropertyChanged once with its own name, in call order,
            // including the repeat for CompanyNews.
            Assert.Equal(new[] { "WorldwideNews", "IndustryNews", "CompanyNews", "TrivialNews", "CompanyNews" }, changed);
        }

        [Fact]
        public void NewsItemSymbolAndSubheadline()
        {
            var date = new DateTime(2008, 2, 6);
            var item = new TradeHistoryNewsItem(25, NewsTypes.Company, "Dividend raised", "Board approves", date);
            // The symbol is a letter picked by Id: 0 gives A and 25 gives Z.
            Assert.Equal("Z", item.Symbol);
            Assert.Equal("A", new TradeHistoryNewsItem { Id = 0 }.Symbol);
            // ToShortDateString appears on the expected side so the check holds under any current
            // culture.
            Assert.Equal("Board approves - " + date.ToShortDateString(), item.Subheadline);
        }

        internal static RetirementPlan Plan()
        {
            // Shared fixture: retirement at 65 planned to 90, a 3000 contribution at style 5,
            // 20,000 income against 30,000 essential and 10,000 discretionary expenses, and 8000
            // in assets.
            return new RetirementPlan
            {
                PlanToAge = 90, RetirementAge = 65, ContributionAmount = 3000, InvestmentStyle = 5,
                AnnualIncome = 20000, AnnualEssentialExpenses = 30000, AnnualDiscretionaryExpenses = 10000,
                LiquidAssets = 1000, Investments = 2000, HomeEquity = 5000,
            };
        }

        [Fact]
        public void RetirementPlanRecalculatesItsSeriesAndMaximum()
        {
            RetirementPlan plan = Plan();
            int changes = 0;
            plan.planChange += (s, e) => changes++;
            plan.RecalculatePlan();

            // One RecalculatePlan raises planChange exactly once.
            Assert.Equal(1, changes);
            Assert.Equal(25, plan.IncomeArray.Length);
            // Age 40 today: 25 years of 3000 at 5 % grow to 143,181.30; 25 years of the remaining 27,000 income.
            Assert.Equal(675000 + 143181.30 + 8000, plan.IncomeArray[0], 2);
            // The 8000 in entry 0 is the assets 1000 + 2000 + 5000. Each later year adds the
            // 20,000 income, so entry 24 is entry 0 plus 480,000.
            Assert.Equal(plan.IncomeArray[0] + 20000 * 24, plan.IncomeArray[24], 2);
            // Essential expenses build up from zero at 30,000 a year.
            Assert.Equal(new[] { 0.0, 30000, 60000 }, plan.EssentialExpensesArray.Take(3));
            // The discretionary series is stacked on the essential one: 30,000 + 10,000 = 40,000 a
            // year, which reaches 960,000 by entry 24.
            Assert.Equal(40000 * 24, plan.DiscretionaryExpensesArray[24]);
            // MaxDollarValue takes the highest point; here income ends near 1,306,181, above the
            // 960,000 in expenses.
            Assert.Equal(plan.IncomeArray[24], plan.MaxDollarValue);

            plan.AnnualIncome = 0;
            plan.AnnualEssentialExpenses = 100000;
            plan.RecalculatePlan();
            // With no income and 100,000 in essential expenses, the stacked expenses reach
            // (100,000 + 10,000) × 24 = 2,640,000 and become the maximum.
            Assert.Equal((100000 + 10000) * 24, plan.MaxDollarValue);
        }

        [Fact]
        public void RetirementPlanAgeAndContributionRules()
        {
            RetirementPlan plan = Plan();
            // A retirement age beyond PlanToAge pushes PlanToAge to five years past it, so 92
            // gives 97, and PlanRange, the gap between the two, is 5.
            plan.RetirementAge = 92;
            Assert.Equal(97, plan.PlanToAge);
            Assert.Equal(5, plan.PlanRange);
            // ContributionPercent and ContributionAmount stay in step through one factor: 0.2
            // gives 6000, and setting 1500 gives back 0.05.
            plan.ContributionPercent = 0.2;
            Assert.Equal(6000, plan.ContributionAmount, 6);
            plan.ContributionAmount = 1500;
            Assert.Equal(0.05, plan.ContributionPercent, 6);
            plan.TotalIncomeAtRetirement = 0;

            plan.RecalculatePlan();
            double[] income = plan.IncomeArray;
            int changes = 0;
            plan.planChange += (s, e) => changes++;
            // Lowering PlanToAge below the retirement age is not clamped: 80 − 92 gives a
            // PlanRange of −12.
            plan.PlanToAge = 80;
            Assert.Equal(-12, plan.PlanRange);
            // With a negative range RecalculatePlan raises no planChange and keeps the same
            // IncomeArray instance.
            plan.RecalculatePlan();
            Assert.Equal(0, changes);
            Assert.Same(income, plan.IncomeArray);
        }

        [Fact]
        public void UserProfileManagerGivesOneSampleProfile()
        {
            // The static getter returns one cached profile whose birth date is 40 years before
            // today.
            UserProfile profile = UserProfileManager.getUserProfile();
            Assert.Same(profile, UserProfileManager.getUserProfile());
            Assert.Equal("John Smith", profile.FirstName + " " + profile.LastName);
            Assert.Equal(DateTime.Today.AddYears(-40), profile.DateOfBirth);
        }

        [Fact]
        public void XamlLoaderCreatesANamedTree()
        {
            // XamlLoader parses the markup into the typed root; x:Name entries are reachable
            // through FindName, and attached properties such as Canvas.Left are applied.
            Canvas canvas = XamlLoader<Canvas>.Create(
                "<Canvas xmlns='http://schemas.microsoft.com/client/2007' xmlns:x='http://schemas.microsoft.com/winfx/2006/xaml' Width='30'>" +
                "<Rectangle x:Name='box' Canvas.Left='4' Fill='#FF1B60AC' /></Canvas>");
            Assert.Equal(30, canvas.Width);
            var box = Assert.IsType<Rectangle>(canvas.FindName("box"));
            Assert.Equal(4.0, box.GetValue(Canvas.LeftProperty));
            // The expected colour comes from Utils.HexToColor on the same hex string, so both
            // sides go through one parser.
            Assert.Equal(Utils.HexToColor("#FF1B60AC"), ((System.Windows.Media.SolidColorBrush)box.Fill).Color);
        }

        [Fact]
        public void HelpersGiveUniqueNamesAndCenter()
        {
            string first = Helpers.GetUnique("slice");
            string second = Helpers.GetUnique("fund");
            // GetUnique appends a number from a counter shared across prefixes, so the fund's
            // number is the slice's plus one. Substring skips the five letters of slice and the
            // four of fund.
            Assert.Equal(int.Parse(first.Substring(5)) + 1, int.Parse(second.Substring(4)));

            var container = new Canvas { Width = 400, Height = 200 };
            var box = new Rectangle { Width = 100, Height = 50 };
            // Center sets both offsets to half the leftover space: (400 − 100) / 2 = 150 and (200
            // − 50) / 2 = 75.
            Helpers.Center(box, container, true, true);
            Assert.Equal(150.0, box.GetValue(Canvas.LeftProperty));
            Assert.Equal(75.0, box.GetValue(Canvas.TopProperty));
            var text = new TextBlock();
            // CenterY moves only the top. An empty TextBlock lands at 100, half the container
            // height, and Left keeps its default of 0.
            Helpers.CenterY(text, container);
            Assert.Equal(100.0, text.GetValue(Canvas.TopProperty));
            Assert.Equal(0.0, text.GetValue(Canvas.LeftProperty));
        }
    }
}
