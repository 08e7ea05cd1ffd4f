/*
 * Tests EntityGridView's paging against ServiceStandIn and against lists handed straight to
 * BindEntities. Two DataNavigator parts, naviControl1 above and naviControl2 below, track the
 * grid's page. Tests click their links or type a page number, then read rows from the dgOrgs
 * DataGrid and the page from each navigator's txtCurrent box. Shown page numbers are one-based,
 * while CurrentPageIndex and Current are zero-based.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Interop;
using System.Windows.Media;
using Services;
using UI.Grid;
using UI.Grid.PersonSvcProxy;
using Xunit;

namespace UI.Tests
{
    public class GridTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so every test starts its own ServiceStandIn
        /// and Dispose releases it afterwards.
        /// </summary>
        private readonly ServiceStandIn service = ServiceStandIn.Start();

        public void Dispose() => service.Dispose();

        /// <summary>
        /// The rows appear after Show returns, so this polls every 20 ms for up to 20 seconds. On a
        /// timeout the grid comes back empty and the test's own assertions fail.
        /// </summary>
        private static EntityGridView ShowGrid()
        {
            var grid = new EntityGridView();
            PluginHost.Show(grid);
            var watch = Stopwatch.StartNew();
            while (Rows(grid).Count == 0 && watch.ElapsedMilliseconds < 20000)
                Thread.Sleep(20);
            return grid;
        }

        /// <summary>
        /// A null ItemsSource, before any load, counts as no rows.
        /// </summary>
        private static List<Person> Rows(EntityGridView grid) =>
            (((DataGrid)grid.FindName("dgOrgs")).ItemsSource ?? new object[0]).Cast<Person>().ToList();

        private static DataNavigator Navigator(EntityGridView grid, int which) => (DataNavigator)grid.FindName("naviControl" + which);

        private static T Part<T>(DataNavigator navigator, string name) => (T)navigator.FindName(name);

        private static void Click(DataNavigator navigator, string link) => PluginInput.Press(Part<UIElement>(navigator, link), 0, 0);

        private static string Page(EntityGridView grid, int which) => Part<TextBox>(Navigator(grid, which), "txtCurrent").Text;

        private static List<Entity> People(int count) =>
            Enumerable.Range(0, count).Select(i => (Entity)new Person { FirstName = "P" + i }).ToList();

        [Fact]
        public void GridShowsTheFirstPageOfThePersonsTheServiceServes()
        {
            EntityGridView grid = ShowGrid();
            List<Person> rows = Rows(grid);
            // 45 persons in pages of 20 make two full pages and a third page of 5.
            Assert.Equal(20, rows.Count);
            Assert.Equal("James Smith", rows[0].FirstName + " " + rows[0].LastName);
            Assert.Equal(45, grid.TotalRecords);
            Assert.Equal("1", Page(grid, 1));
            Assert.Equal("1", Page(grid, 2));
        }

        [Fact]
        public void NavigatorLinksAndTypedPageMoveTheRows()
        {
            EntityGridView grid = ShowGrid();
            DataNavigator top = Navigator(grid, 1), bottom = Navigator(grid, 2);
            // On the first page Prev is disabled and First is grey. Clicking Next on the top
            // navigator also updates the bottom one.
            Assert.False(Part<HyperlinkButton>(top, "linkPrev").IsEnabled);
            Assert.Equal(Colors.Gray, ((SolidColorBrush)Part<HyperlinkButton>(top, "linkFirst").Foreground).Color);

            Click(top, "linkNext");
            Assert.Equal("Jennifer", Rows(grid)[0].FirstName);
            Assert.Equal("2", Page(grid, 2));
            Assert.True(Part<HyperlinkButton>(bottom, "linkPrev").IsEnabled);

            // On the last page Next is disabled and Last grey while First turns blue, and Next
            // there leaves the page at 3.
            Click(bottom, "linkLast");
            Assert.Equal(5, Rows(grid).Count);
            Assert.Equal("3", Page(grid, 1));
            Assert.False(Part<HyperlinkButton>(top, "linkNext").IsEnabled);
            Assert.Equal(Colors.Gray, ((SolidColorBrush)Part<HyperlinkButton>(top, "linkLast").Foreground).Color);
            Assert.Equal(Colors.Blue, ((SolidColorBrush)Part<HyperlinkButton>(top, "linkFirst").Foreground).Color);
            Click(top, "linkNext");
            Assert.Equal("3", Page(grid, 1));

            Click(top, "linkPrev");
            Assert.Equal("2", Page(grid, 2));
            Click(bottom, "linkFirst");
            Assert.Equal("James", Rows(grid)[0].FirstName);
            Assert.Equal("1", Page(grid, 1));

            // Typing 3 and Enter jumps to page 3, which is CurrentPageIndex 2. The entries "x",
            // "0" and "4" are each rejected and leave it there.
            var box = Part<TextBox>(bottom, "txtCurrent");
            box.Text = "";
            PluginInput.Type(box, "3");
            PluginInput.PressKey(box, Key.Enter);
            Assert.Equal("David", Rows(grid)[0].FirstName);
            Assert.Equal("3", Page(grid, 1));
            foreach (string typed in new[] { "x", "0", "4" })
            {
                box.Text = typed;
                PluginInput.PressKey(box, Key.Enter);
                Assert.Equal("David", Rows(grid)[0].FirstName);
                Assert.Equal(2, grid.CurrentPageIndex);
            }
        }

        [Fact]
        public void NavigatorRaisesPageIndexChangedOnlyOnAChange()
        {
            var grid = new EntityGridView();
            grid.BindEntities(People(45));
            DataNavigator navigator = Navigator(grid, 1);
            var pages = new List<int>();
            navigator.OnPageIndexChanged += (s, page) => pages.Add(page);

            // Current 0 is already the page, so it raises nothing. The first 2 raises once, the
            // repeated 2 raises nothing, and page index 2 starts at entity 40.
            navigator.Current = 0;
            navigator.Current = 2;
            navigator.Current = 2;
            Assert.Equal(new[] { 2 }, pages);
            Assert.Equal("P40", ((Person)((DataGrid)grid.FindName("dgOrgs")).ItemsSource.Cast<object>().First()).FirstName);
        }

        [Fact]
        public void BindEntitiesKeepsThePageAndAPageIndexPastTheEndIsEmpty()
        {
            var grid = new EntityGridView();
            grid.BindEntities(People(45));
            // The page index survives rebinding: 30 entities on page index 1 give P20 to P29, and
            // 15 entities have no second page, so no rows show.
            grid.CurrentPageIndex = 1;
            grid.BindEntities(People(30));
            Assert.Equal(10, Rows(grid).Count);
            Assert.Equal("P20", Rows(grid)[0].FirstName);

            grid.BindEntities(People(15));
            Assert.Empty(Rows(grid));
        }

        [Fact]
        public void PagingOffBindsTheWholeListAndHidesBothNavigators()
        {
            // With paging off the grid binds the same list instance and collapses both navigators.
            var grid = new EntityGridView { EnablePaging = false };
            List<Entity> people = People(45);
            grid.BindEntities(people);
            Assert.Same(people, ((DataGrid)grid.FindName("dgOrgs")).ItemsSource);
            Assert.Equal(Visibility.Collapsed, Navigator(grid, 1).Visibility);
            Assert.Equal(Visibility.Collapsed, Navigator(grid, 2).Visibility);
        }

        [Fact]
        public void EitherNavigatorCanBeHidden()
        {
            // Each flag collapses only its own navigator, and each flag is set before BindEntities
            // is called again.
            var grid = new EntityGridView { ShowTopPagingNavi = false };
            grid.BindEntities(People(45));
            Assert.Equal(Visibility.Collapsed, Navigator(grid, 1).Visibility);
            Assert.Equal(Visibility.Visible, Navigator(grid, 2).Visibility);
            Assert.Equal("1", Page(grid, 2));

            grid.ShowTopPagingNavi = true;
            grid.ShowBottomPagingNavi = false;
            grid.BindEntities(People(45));
            Assert.Equal(Visibility.Visible, Navigator(grid, 1).Visibility);
            Assert.Equal(Visibility.Collapsed, Navigator(grid, 2).Visibility);
        }
    }
}
