/*
 * A pager that moves an attached EntityGridView between pages and shows a one-based page number
 * with first, previous, next and last links. Record count, page size and page index are all read
 * from the grid; with no grid attached they fall back to 0, 20 and 0. Each link and the page box
 * change pages only through the Current setter. That setter writes the grid's index, raises
 * OnPageIndexChanged, and then calls DataBind to redraw the box and the links.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;

namespace UI.Grid
{
    public partial class DataNavigator : UserControl
    {
        public DataNavigator()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Null until set through AttachedGrid or AttachedGridName; every reader below treats null
        /// as having no grid.
        /// </summary>
        private EntityGridView _AttachedGrid;
        public EntityGridView AttachedGrid
        {
            get { return _AttachedGrid; }
            set { _AttachedGrid = value; }
        }
        public string AttachedGridName
        {
            get {
                if (_AttachedGrid != null)
                {
                    return _AttachedGrid.Name;
                }
                return null;
            }
            set {
                // A null or empty name leaves the current grid in place. A name that FindName does
                // not resolve to an EntityGridView clears the grid to null, because the as-cast
                // yields null.
                if (!String.IsNullOrEmpty(value))
                {
                    var grid = this.FindName(value) as EntityGridView;
                    _AttachedGrid = grid; 
                }
            }
        }

        public int Total {
            get
            {
                if (_AttachedGrid != null)
                {
                    return _AttachedGrid.TotalRecords;
                }
                return 0;
            }
        }
        public int PageSize
            {
            get
            {
                if (_AttachedGrid != null)
                {
                    return _AttachedGrid.PageSize;
                }
                // Page size reported when no grid is attached.
                return 20;
            }
        }

        public int Current {
            get {
                if (_AttachedGrid != null)
                {
                    return _AttachedGrid.CurrentPageIndex;
                }
                return 0;
            }
            set
            {                
                // The event fires only when the index really changes and a grid is attached.
                // DataBind runs on every set, so the box and links are redrawn even when the index
                // stays the same.
                if (Current != value)
                {
                    if (_AttachedGrid != null)
                    {
                        _AttachedGrid.CurrentPageIndex = value;
                        // Handlers receive the new zero-based index as read back from the grid.
                        if (OnPageIndexChanged != null) OnPageIndexChanged(this, this.Current);
                    }
                }
                DataBind();
            }
        }

        public void DataBind() {
            // With zero records nothing is redrawn, so the box and links keep their previous
            // state.
            if (Total > 0 && Current >= 0 && Current < Total)
            {
                // The box is one-based: index 0 shows "1".
                this.txtCurrent.Text = (this.Current + 1).ToString();
                if  ((Current) > 0)
                {
                        this.linkPrev.IsEnabled = true;
                        this.linkFirst.IsEnabled = true;
                        this.linkPrev.Foreground = new SolidColorBrush(Colors.Blue);
                        this.linkFirst.Foreground = new SolidColorBrush(Colors.Blue);
                    }
                    else
                    {
                        this.linkPrev.IsEnabled = false;
                        this.linkFirst.IsEnabled = false;
                        this.linkPrev.Foreground = new SolidColorBrush(Colors.Gray);
                        this.linkFirst.Foreground = new SolidColorBrush(Colors.Gray);
                    }
            // Next and Last stay enabled until the last index. With 45 records at 20 per page
            // there are 3 pages, so they turn gray at index 2.
            if (Current < GetTotalPages(Total, PageSize) - 1)
                    {
                        this.linkNext.IsEnabled = true;
                        this.linkLast.IsEnabled = true;
                        this.linkNext.Foreground = new SolidColorBrush(Colors.Blue);
                        this.linkLast.Foreground = new SolidColorBrush(Colors.Blue);
                    }
                    else
                    {
                        this.linkNext.IsEnabled = false;
                        this.linkLast.IsEnabled = false;
                        this.linkNext.Foreground = new SolidColorBrush(Colors.Gray);
                        this.linkLast.Foreground = new SolidColorBrush(Colors.Gray);
                    }
                }
        }

        public event PageIndexChanged OnPageIndexChanged;

        private void linkFirst_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Requires records and an index above 0, so First and Prev never move the index below
            // zero.
            if (Total > 0 && Current > 0)
            {
                this.Current= 0; 
            }
        }

        private void linkPrev_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (Total > 0 && Current > 0)
            {
                this.Current -= 1;
            }
        }

        private void txtCurrent_KeyDown(object sender, KeyEventArgs e)
        {
            int page;
            // The box is 1-based and Current is 0-based, so typing 3 selects index 2; text that is
            // not an integer, or not a page of the grid, is ignored.
            if (int.TryParse(this.txtCurrent.Text, out page) && page >= 1 && PageSize > 0 && page <= GetTotalPages(Total, PageSize))
            {
                this.Current = page - 1;
            }
        }

        private void linkNext_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Moves forward only while a later page exists; PageSize > 0 is checked before the
            // division.
            if (Total > 0 && PageSize > 0 && Current < GetTotalPages(Total, PageSize) - 1)
            {
                this.Current += 1;
            }
        }

        private void linkLast_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (Total > 0 && PageSize > 0 && Current < GetTotalPages(Total, PageSize) - 1)
            {
                // The last index is the page count minus one, so 41 records at 20 per page go to
                // index 2.
                this.Current = GetTotalPages(Total, PageSize) - 1;
            }
        }

        private int GetTotalPages(int totalRecords, int pageSize)
        {
            // Divides as double and rounds up: 40 records at 20 per page give 2 pages, and 41
            // records give 3.
            return (int)Math.Ceiling((double)totalRecords / pageSize);
        }
    }    
}
