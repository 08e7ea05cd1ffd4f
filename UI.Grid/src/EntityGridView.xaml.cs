/*
 * Shows a list of entities in a data grid, optionally one page at a time with navigation controls
 * above and below it. When the control loads, it asks the person service asynchronously for
 * persons using a new search key. The completion handler stores the results as the entity list and
 * rebinds. Navigation controls report a new page index through naviControl_OnPageIndexChanged,
 * which stores it and rebinds, while BindEntities lets callers supply the list directly. DataBind
 * is the one place where the shared list, page size and page index become what the grid shows.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using UI.Grid.PersonSvcProxy;

namespace UI.Grid
{
    public partial class EntityGridView : UserControl
    {
        private bool _EnablePaging = true;
        private bool _ShowTopPagingNavi = true;
        private bool _ShowBottomPagingNavi = true;
        private int _PageSize = 20;
        /// <summary>
        /// This is a zero-based page number and is never clamped, so an index past the last page
        /// yields an empty page rather than an error.
        /// </summary>
        private int _CurrentPageIndex; // subscripts start from 0
        /// <summary>
        /// Null until the service completes or BindEntities is called; both TotalRecords and
        /// DataBind read it.
        /// </summary>
        private List<Entity> _Entities;

        public EntityGridView()
        {
            InitializeComponent();
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {            
            PopulatePersons();            
        }

        private void PopulatePersons()
        {
            PersonServiceClient client = new PersonServiceClient();

            // The handler is subscribed before the call starts, so the completion event has a
            // listener when it fires.
            client.GetPersonsCompleted += new EventHandler<GetPersonsCompletedEventArgs>(client_GetPersonsCompleted);

            client.GetPersonsAsync(new SearchKey());
            client.CloseAsync();
        }

        private void client_GetPersonsCompleted(object sender, GetPersonsCompletedEventArgs e)
        {
            // A failed call carries no result; the grid keeps what it showed.
            if (e.Error != null) return;
            List<Person> persons = e.Result;

             // A fresh list replaces the old one even when the service returns null or no persons,
             // so TotalRecords drops to 0 while the grid keeps its previous rows.
             _Entities = new List<Entity>();

            if(persons!=null &&  persons.Count > 0)
            {
                foreach (Person person in persons)
                {
                    _Entities.Add(person);
                }
            }

            DataBind();            
        }


        /// <summary>
        /// The navigation controls pass a zero-based page index here, and the grid rebinds to that
        /// page at once.
        /// </summary>
        public void  naviControl_OnPageIndexChanged(object sender, int pageIndex)
        {
            _CurrentPageIndex = pageIndex;

            DataBind(); //subscripts start from 0, index acturally is page number
        }



        /// <summary>
        /// Changing this or either visibility flag has no effect until the next DataBind.
        /// </summary>
        public bool EnablePaging
        {
            get
            {
                return _EnablePaging;
            }
            set
            {
                _EnablePaging = value;
            }
        }

        public bool ShowTopPagingNavi
        {
            get
            {
                return _ShowTopPagingNavi;
            }
            set
            {
                _ShowTopPagingNavi = value;
            }
        }

        public bool ShowBottomPagingNavi
        {
            get
            {
                return _ShowBottomPagingNavi;
            }
            set
            {
                _ShowBottomPagingNavi = value;
            }
        }


        /// <summary>
        /// Counts every entity, not just the current page, and returns 0 before any list is set.
        /// </summary>
        public int TotalRecords
        {
            get
            {
                if (_Entities != null)
                    return _Entities.Count;
                else
                    return 0;
            }         
        }

        public int PageSize
        {
            get
            {
                return _PageSize;
            }

            set 
            {
                _PageSize = value;
            }
        }

        public int CurrentPageIndex
        {
            get
            {
                return _CurrentPageIndex;
            }

            set
            {
                _CurrentPageIndex = value;
            }
        }

        /// <summary>
        /// Does nothing when the list is null or empty, leaving the grid's current items in place.
        /// </summary>
        protected void DataBind()
        {
            if (_Entities != null && _Entities.Count > 0)
            {
                if (_EnablePaging)
                {
                    if (ShowTopPagingNavi)
                    {
                        naviControl1.Visibility = Visibility.Visible;

                        // Each visible navigation control is pointed at this grid and given the
                        // current page.
                        naviControl1.AttachedGrid = this;

                        naviControl1.Current = _CurrentPageIndex; //arg starts from 0
                    }
                    else
                    {
                        naviControl1.Visibility = Visibility.Collapsed;
                    }

                    if (ShowBottomPagingNavi)
                    {
                        naviControl2.Visibility = Visibility.Visible;
                        naviControl2.AttachedGrid = this;
                        naviControl2.Current = _CurrentPageIndex; //arg starts from 0
                    }
                    else
                    {
                        naviControl2.Visibility = Visibility.Collapsed;
                    }

                    List<Object> lstOrgs = new List<object>();

                    int start;  // 0-based position

                    // With PageSize 20 and page index 2, start is 40 and end is 60; if only 45
                    // entities exist, the loop adds items 40 to 44.
                    start = _PageSize * _CurrentPageIndex;
                    
                    int end = start + _PageSize;

                    for (int i = start; i < end; i++)
                    {
                        // The bounds check keeps a partial last page or an out-of-range index from
                        // throwing; a PageSize of 0 gives an empty page.
                        if (i >= 0 && i < _Entities.Count)
                            lstOrgs.Add(_Entities[i]);
                    }


                    dgOrgs.ItemsSource = lstOrgs;
                }
                else
                {
                    naviControl1.Visibility = Visibility.Collapsed;
                    naviControl2.Visibility = Visibility.Collapsed;

                    dgOrgs.ItemsSource = _Entities;
                }
            }
        }

        /// <summary>
        /// Replaces the list but keeps the current page index, so binding a shorter list can show
        /// an empty page.
        /// </summary>
        public void BindEntities(List<Entity> entities)
        {
            _Entities = entities;
            DataBind();
        }
    }
}
