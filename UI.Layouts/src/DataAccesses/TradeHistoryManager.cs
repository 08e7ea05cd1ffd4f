/*
 * Supplies trade-history news items and trades for data binding, choosing between a local source
 * and a web-service source by a readonly flag that is set to false, so the local branch is the one
 * taken. Local news and trades are each loaded once from an embedded XML resource and cached in a
 * field. On load, every date is moved into a window from 120 days ago to yesterday by
 * Utils.MoveDateWithinRange, measured against a snapshot of the original dates. Four news-type
 * flags drive a filtered ObservableCollection that is rebuilt in place whenever a flag changes,
 * after which the setter raises PropertyChanged for its own property name.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System;
using MiroVex.UI.Layouts.ContentScreens;
using System.Globalization;
using MiroVex.DataServices.DataSources;
using System.Collections.ObjectModel;

namespace MiroVex.UI.Layouts.DataAccesses
{
    public class TradeHistoryManager : INotifyPropertyChanged
    {
        /// <summary>
        /// Lazily filled caches: null means not yet loaded, and once set, each list is returned as
        /// is on every later call.
        /// </summary>
        List<Trade> listOfLocalTrades = null;
        List<Trade> listOfWSTrades = null;
        List<TradeHistoryNewsItem> listOfLocalNews = null;
        List<TradeHistoryNewsItem> listOfWSNews = null;

        /// <summary>
        /// Created on first use by UpdateFilteredNews and then kept as the same instance, so views
        /// bound to FilteredNews see Clear and Add changes rather than a replaced collection.
        /// </summary>
        ObservableCollection<TradeHistoryNewsItem> _filteredNews = null;

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Starts at -1, which WPF selectors treat as no selection; the setter does no range check.
        /// </summary>
        int _selectedNewsIndex = -1;
        /// <summary>
        /// All four type filters start on, so the first filtered list holds every item of those
        /// four types.
        /// </summary>
        bool _worldwideNews = true;
        bool _industryNews = true;
        bool _companyNews = true;
        bool _trivialNews = true;

        /// <summary>
        /// Readonly and set to false here; the constructor does not change it, so GetNews and
        /// GetTrades take the local branch.
        /// </summary>
        readonly bool enableWebService = false;

        public TradeHistoryManager()
        {
        }

        public bool WorldwideNews
        {
            get { return _worldwideNews; }
            set
            {
                // The filtered list is rebuilt before the change is announced, so listeners
                // already see the updated collection; the three setters below keep the same order.
                _worldwideNews = value;
                UpdateFilteredNews();
                NotifyPropertyChanged("WorldwideNews");
            }
        }
        public bool IndustryNews
        {
            get { return _industryNews; }
            set
            {
                _industryNews = value;
                UpdateFilteredNews();
                NotifyPropertyChanged("IndustryNews");
            }
        }
        public bool CompanyNews
        {
            get { return _companyNews; }
            set
            {
                _companyNews = value;
                UpdateFilteredNews();
                NotifyPropertyChanged("CompanyNews");
            }
        }
        public bool TrivialNews
        {
            get { return _trivialNews; }
            set
            {
                _trivialNews = value;
                UpdateFilteredNews();
                NotifyPropertyChanged("TrivialNews");
            }
        }

        public int SelectedNewsIndex
        {
            get { return _selectedNewsIndex; }
            set
            {
                _selectedNewsIndex = value;
                NotifyPropertyChanged("SelectedNewsIndex");
            }
        }
        public ObservableCollection<TradeHistoryNewsItem> FilteredNews
        {
            get
            {
                // The first read builds the list; later reads return that same instance even if
                // the flags have changed since, because the setters rebuild it in place.
                if (_filteredNews == null)
                    UpdateFilteredNews();

                return _filteredNews;
            }
        }

        public List<TradeHistoryNewsItem> GetNews()
        {
            if (enableWebService)
            {
                return WSNews;
            }
            else
            {
                return LocalNews;
            }
        }

        private List<TradeHistoryNewsItem> LocalNews
        {
            get
            {
                if (listOfLocalNews == null)
                {
                    // Reads the embedded resource as a NewsItem array and copies each entry's id,
                    // type, headline, body and date into a TradeHistoryNewsItem.
                    var newsItems = new List<NewsItem>(LocalDataFiles.LoadData<NewsItem[]>("MiroVex.UI.Layouts.LocalDataFiles.TradeHistoryNews.xml"));
                    var news = new List<TradeHistoryNewsItem>();
                    for (int i = 0; i < newsItems.Count; i++)
                    {
                        news.Add(new TradeHistoryNewsItem(newsItems[i].id, newsItems[i].newsType, newsItems[i].headline, newsItems[i].body, newsItems[i].newsDate));
                    }

                    // Both bounds are midnight values: start is today minus 120 days and end is
                    // today minus one day, so today itself lies outside the window.
                    DateTime start = DateTime.Today.Add(TimeSpan.FromDays(-120)); // 120 days
                    DateTime end = DateTime.Today.Add(TimeSpan.FromDays(-1));
                    var originalDates = news.Select(l => l.NewsDate).ToList();

                    // Each item's date is shifted into that window, measured against the
                    // original dates, which are copied before any of them moves.
                    news.ForEach(item => item.NewsDate = Utils.MoveDateWithinRange(originalDates, item.NewsDate, start, end));

                    listOfLocalNews = news;
                }

                return listOfLocalNews;
            }
        }
        private List<TradeHistoryNewsItem> WSNews
        {
            get
            {
                if (listOfWSNews == null)
                {
                }

                return listOfWSNews;
            }
        }
        private void UpdateFilteredNews()
        {
            if(_filteredNews==null)
                _filteredNews = new ObservableCollection<TradeHistoryNewsItem>();

            // Clearing and refilling, rather than assigning a new collection, keeps the instance
            // that bound views already hold.
            _filteredNews.Clear();

            var news = GetNews();
            // An item passes only when the flag for its own type is on; for example, with only
            // IndustryNews and CompanyNews on, Worldwide and Trivial items are dropped, and items
            // of any other type never pass.
            var filteredNews = news.Where(n => (_worldwideNews && n.NewsType == NewsTypes.Worldwide)
                                               || (_industryNews && n.NewsType == NewsTypes.Industry)
                                               || (_companyNews && n.NewsType == NewsTypes.Company)
                                               || (_trivialNews && n.NewsType == NewsTypes.Trivial));
            
            // Items are added one at a time, so each Add raises its own collection-changed
            // notification.
            filteredNews.ToList().ForEach(n => _filteredNews.Add(n));
        }

        public List<Trade> GetTrades()
        {
            if (enableWebService)
            {
                return WSTrades;
            }
            else
            {
                return LocalTrades;
            }
        }       
        
        private List<Trade> LocalTrades
        {
            get
            {
                if (listOfLocalTrades == null)
                {
                    // Trade dates are strings, so each one is parsed with the en-US culture,
                    // shifted into the same window as the news dates, and written back in en-US
                    // short-date form.
                    listOfLocalTrades = new List<Trade>(LocalDataFiles.LoadData<Trade[]>("MiroVex.UI.Layouts.LocalDataFiles.TradeHistoryTrades.xml"));

                    CultureInfo culture = new CultureInfo("en-US");

                    DateTime start = DateTime.Today.Add(TimeSpan.FromDays(-120)); // 120 days
                    DateTime end = DateTime.Today.Add(TimeSpan.FromDays(-1));
                    // The snapshot is taken before the loop because the loop overwrites each
                    // trade's Date string.
                    var originalDates = listOfLocalTrades.Select(l => ToDate(l.Date, culture)).ToList();

                    listOfLocalTrades.ForEach(trade => trade.Date = FromDate(Utils.MoveDateWithinRange(originalDates, ToDate(trade.Date, culture), start, end), culture));
                }

                return listOfLocalTrades;
            }
        }
        private List<Trade> WSTrades
        {
            get
            {
                if (listOfWSTrades == null)
                {
                }

                return listOfWSTrades;
            }
        }

        private DateTime ToDate(string dateStr, CultureInfo culture)
        {
            // Convert.ToDateTime throws a FormatException for text it cannot parse, and that
            // exception would leave LocalTrades without caching a list.
            return Convert.ToDateTime(dateStr, culture);
        }
        private string FromDate(DateTime date, CultureInfo culture)
        {
            // The "d" format writes only the date, in month/day/year order for en-US, so any time
            // of day is dropped.
            return date.ToString("d", culture);
        }        

        public void NotifyPropertyChanged(String propertyName)
        {
            // The event is raised only when at least one handler is attached.
            if(PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
