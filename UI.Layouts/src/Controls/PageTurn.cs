using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Media.Effects;
using System.Windows.Shapes;

namespace MiroVex.UI.Layouts.Controls
{

    /// <summary>
    /// A page turn animation control meato.
    /// 
    /// This animates a page similar to a real leaf of a calendar being flipped between
    /// pages.  This control was developed to allow
    /// for a calendar of events, but over-riding out some of the visual functionality
    /// the control could be used to flip through a number of data-pagable items.
    /// </summary>
    public partial class PageTurn : UserControl
    {

        #region Instance Variables

        /// <summary>
        /// The maximum number of pages to animate between
        /// </summary>
        int maxNumPages;

        /// <summary>
        /// A manager for checking to see if users are checking or mousing-over any of 
        /// our moveable objects: pages and folds.
        /// </summary>
        NavigationManager navigationManager;

        /// <summary>
        /// A collection of pages bound to this user control
        /// </summary>
        List<PageTurnPage> pages;

        #endregion

        #region Event Definitions

        /// <summary>
        /// An event raised when the month has changed
        /// </summary>
        public event EventHandler MonthChanged;

        #endregion

        #region Event Handlers

        /// <summary>
        /// When the month has changed raise notification out of the
        /// control to developers/users.
        /// </summary>
        private void OnPageChanged(object sender, EventArgs e)
        {
            if(this.MonthChanged != null)
            {
                // The sender becomes this control, while the navigation manager's event args are
                // passed on unchanged.
                this.MonthChanged(this, e);
            }
        }

        /// <summary>
        /// Called when the page is loaded, this pushes an animation that starts the
        /// page animation, folding effect.
        /// </summary>
        private void PageTurn_Loaded(object sender, EventArgs e)
        {
            // The fold animation starts at load and not in the constructor, so it runs once the
            // control is in the visual tree. The arguments are unused, so nulls are passed.
            this.sb_Completed(null, null);
        }

        /// <summary>
        /// The initial fold effect animation
        /// </summary>
        private void sb_Completed(object sender, EventArgs e)
        {
            // This asks the navigation manager to run its "showFold" animation, which shows the
            // initial fold effect.
            this.navigationManager.BeginPageAnimation("showFold");
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// A method to retrieve the current navigation manager
        /// </summary>
        public NavigationManager NavigationManager
        {
            get { return this.navigationManager; }
        }

        /// <summary>
        /// A method to retrieve all the pages
        /// </summary>
        public List<PageTurnPage> Pages
        {
            // This returns the same list given to the constructor, not a copy, so changes to it
            // affect the month lookups.
            get { return this.pages; }
        }

        /// <summary>
        /// A method to retrieve the previous month
        /// given the current fold that the user is close to.
        /// </summary>
        public String GetPreviousMonth()
        {
            try
            {
                // NextOddPage halved gives the list index of the page before that fold, e.g. fold
                // 5 gives pages[2].
                int currentFoldIndex = this.navigationManager.NextOddPage;
                PageTurnPage currentPage = this.pages[currentFoldIndex / 2];

                // This walks back one page at a time until the month abbreviation differs. If it
                // reaches the front of the list first, it returns "".
                for (int i = 1; i < this.pages.Count; i++)
                {
                    if ((currentFoldIndex / 2) - i < 0 ||
                        (currentFoldIndex / 2) - i >= this.pages.Count)
                        return "";

                    PageTurnPage foundPage = this.pages[(currentFoldIndex / 2) - i];

                    if (foundPage.Statement.Abbreviation.Equals(currentPage.Statement.Abbreviation) == false)
                    {
                        return foundPage.Statement.Abbreviation;
                    }
                }
            }
            catch (Exception ex)
            {
                //dont do anything
            }
            return "";
        }

        /// <summary>
        /// A method to retrieve the next month
        /// given the current fold that the user is close to.
        /// </summary>
        public String GetNextMonth()
        {
            try
            {
                int currentFoldIndex = this.navigationManager.NextOddPage;
                PageTurnPage currentPage = this.pages[currentFoldIndex / 2];

                // This mirrors GetPreviousMonth but walks forward. It returns "" once it passes
                // the last page.
                for (int i = 1; i < this.pages.Count; i++)
                {
                    if ((currentFoldIndex / 2) + i < 0 ||
                        (currentFoldIndex / 2) + i >= this.pages.Count)
                        return "";

                    PageTurnPage foundPage = this.pages[(currentFoldIndex / 2) + i];

                    if (foundPage.Statement.Abbreviation.Equals(currentPage.Statement.Abbreviation) == false)
                    {
                        return foundPage.Statement.Abbreviation;
                    }
                }
            }
            catch (Exception ex)
            {
                //dont do anything
            }
            return "";
        }

        /// <summary>
        /// Pads single digits to two characters for the page names, e.g. 7 becomes "07". 12 stays
        /// "12", and a negative number such as -3 is returned without padding.
        /// </summary>
        public String GetTwoDigitInt(int number)
        {
            if (number < 0 || number >= 10)
                return number.ToString();
            else
                return "0" + number.ToString();
        }

        #endregion

        #region Constructors

        public PageTurn( int maxNumPages, List<PageTurnPage> pageTurnPages )
        {
            InitializeComponent();

            //construct some instance data
            this.maxNumPages = maxNumPages;
            // The navigation manager is created before the pages are built because the odd leaves
            // bind its mouse handlers. It works on Root and is told how many pages there are.
            this.navigationManager = new NavigationManager(this.Root, this.maxNumPages);

            //adding the odd pages to the container
            this.AddOddPages();

            //adding the even pages to the container
            this.AddEvenPages(pageTurnPages);

            //hook the loaded event handler to display the initial fold effect
            this.Loaded += new RoutedEventHandler(PageTurn_Loaded);

            //create a change month event to send notification to developers
            //when the month has changed...
            this.navigationManager.PageChanged += new EventHandler(OnPageChanged);
        }

        #endregion


        #region populate pages

        /// <summary>
        /// Adds the odd page meato.
        /// </summary>
        public void AddOddPages()
        {
            int numPagesToCreate = -1;
            
            //sets the max number to a multiple of two
            if(this.maxNumPages / 2.0 - Math.Floor((double)(this.maxNumPages / 2)) == 0)
                numPagesToCreate = this.maxNumPages - 1;
            else
                numPagesToCreate = this.maxNumPages - 2;

            // With maxNumPages 6 this builds the odd leaves 1, 3 and 5, one per turnable fold
            // between the even pages 0 to 6.
            for (int i = 1; i <= numPagesToCreate; i += 2)
            {
                // Each leaf is wrapped separately, so a leaf whose markup or lookup throws is left
                // out and the rest are still built.
                try
                {
                    //left pages
                    String leftPage =
                        String.Format("<Canvas x:Name='page0{0}' xmlns='http://schemas.microsoft.com/client/2007' xmlns:x='http://schemas.microsoft.com/winfx/2006/xaml'>", this.GetTwoDigitInt(i));
                    leftPage +=
                        String.Format("  <Canvas.RenderTransform>");
                    leftPage +=
                        String.Format("    <TransformGroup>");
                    leftPage +=
                        String.Format("      <RotateTransform x:Name='page{0}Rotate' CenterX='0' CenterY='430' Angle='0'/>", this.GetTwoDigitInt(i));
                    leftPage +=
                        String.Format("      <TranslateTransform x:Name='page{0}Translate' X='0' Y='0'/>", this.GetTwoDigitInt(i));
                    leftPage +=
                        String.Format("    </TransformGroup>");
                    leftPage +=
                        String.Format("  </Canvas.RenderTransform>");
                    String statementBottom = 
                        String.Format("<Canvas Name='PagableStatement{0}'/>", this.GetTwoDigitInt(i));
                    leftPage += statementBottom;
                    leftPage +=
                        String.Format("  <Canvas.Clip>");
                    leftPage +=
                        String.Format("    <PathGeometry>");
                    leftPage +=
                        String.Format("      <PathFigure>");
                    // Every clip point starts at (0,430), so the clip has no area and the leaf is
                    // hidden until the named points page{n}Point1 to Point3 are moved.
                    leftPage +=
                        String.Format("        <LineSegment Point='0,430'/>");//original anchor
                    leftPage +=
                        String.Format("        <LineSegment x:Name='page{0}Point1' Point='0, 430'/>", this.GetTwoDigitInt(i));
                    leftPage +=
                        String.Format("        <LineSegment x:Name='page{0}Point2' Point='0, 430'/>", this.GetTwoDigitInt(i));
                    leftPage +=
                        String.Format("        <LineSegment x:Name='page{0}Point3' Point='0, 430'/>", this.GetTwoDigitInt(i));
                    leftPage +=
                        String.Format("        <LineSegment Point='0,430'/>");//original anchor
                    leftPage +=
                        String.Format("      </PathFigure>");
                    leftPage +=
                        String.Format("    </PathGeometry>");
                    leftPage +=
                        String.Format("  </Canvas.Clip>");
                    leftPage +=
                        String.Format("  <Rectangle Height='1000' Width='20' Opacity='0.1' x:Name='page{0}FoldShadow'>", this.GetTwoDigitInt(i));
                    leftPage +=
                        String.Format("    <Rectangle.RenderTransform>");
                    leftPage +=
                        String.Format("      <TransformGroup>");
                    leftPage +=
                        String.Format("        <RotateTransform x:Name='page{0}FoldShadowRotate' CenterX='0' CenterY='0' Angle='0'/>", this.GetTwoDigitInt(i));
                    leftPage +=
                        String.Format("        <TranslateTransform x:Name='page{0}FoldShadowTranslate' X='0' Y='0'/>", this.GetTwoDigitInt(i));
                    leftPage +=
                        String.Format("      </TransformGroup>");
                    leftPage +=
                        String.Format("    </Rectangle.RenderTransform>");
                    leftPage +=
                        String.Format("    <Rectangle.Fill>");
                    leftPage +=
                        String.Format("      <LinearGradientBrush StartPoint='0,0' EndPoint='1,0'>");
                    leftPage +=
                        String.Format("        <GradientStop Color='#00000000' Offset='0'/>");
                    leftPage +=
                        String.Format("        <GradientStop Color='#FF000000' Offset='1'/>");
                    leftPage +=
                        String.Format("      </LinearGradientBrush>");
                    leftPage +=
                        String.Format("    </Rectangle.Fill>");
                    leftPage +=
                        String.Format("  </Rectangle>");
                    leftPage +=
                        String.Format("</Canvas>");

                    // The markup declares the Silverlight client namespace so it can be parsed on
                    // its own. FindName then finds the named child inside this parsed tree.
                    Canvas leftPageCanvas = XamlLoader<Canvas>.Create(leftPage);
                    Canvas leftPageBottomLayersCanvas = (Canvas)leftPageCanvas.FindName(
                        String.Format("PagableStatement{0}", this.GetTwoDigitInt(i)));
                    PageTurnPageBack oddPageBottomLayer = new PageTurnPageBack();
                    leftPageBottomLayersCanvas.Children.Add(oddPageBottomLayer);

                    //adding a handlers meato
                    leftPageCanvas.MouseLeftButtonDown += new MouseButtonEventHandler(this.navigationManager.OddPageMouseDown);
                    // The handlers are methods of navigationManager, so it must exist before this
                    // method runs. The constructor creates it first.
                    leftPageCanvas.MouseLeftButtonUp += new MouseButtonEventHandler(this.navigationManager.OddPageMouseUp);
                    leftPageCanvas.MouseMove += new MouseEventHandler(this.navigationManager.OddPageMouseMove);

                    //adding this page into the collection of odd pages
                    oddPageCanvas.Children.Add(leftPageCanvas);
                }
                catch (Exception ex)
                {
                    //dont do anything
                }
            }
        }

        /// <summary>
        /// Adds the even page meatos
        /// </summary>
        /// <param name="pages">An ordered list of the pages to display</param>
        public void AddEvenPages(List<PageTurnPage> pages)
        {
            //stick the pages into the control
            this.pages = pages;

            int numPagesToCreate = -1;

            //sets the max number to a multiple of two
            if (this.maxNumPages / 2.0 - Math.Floor((double)(this.maxNumPages / 2)) == 0)
                numPagesToCreate = this.maxNumPages;
            else
                numPagesToCreate = this.maxNumPages - 1;

            // This walks down from the highest even index to 0. Children added later draw on top,
            // so page 0 is added last and shows first. With maxNumPages 6, i runs 6, 4, 2, 0 and
            // uses pages[3] to pages[0].
            for (int i = numPagesToCreate; i >= 0; i -= 2)
            {
                //gradient definitions
                String gradient =
                    String.Format("  <Rectangle Height='430' Width='30' Opacity='1.'>");
                gradient +=
                    String.Format("    <Rectangle.Fill>");
                gradient +=
                    String.Format("      <LinearGradientBrush StartPoint='0,0' EndPoint='1,0'>");
                gradient +=
                    String.Format("        <GradientStop Color='#BBFFFFFF' Offset='0'/>");
                gradient +=
                    String.Format("        <GradientStop Color='#00FFFFFF' Offset='1'/>");
                gradient +=
                    String.Format("      </LinearGradientBrush>");
                gradient +=
                    String.Format("    </Rectangle.Fill>");
                gradient +=
                    String.Format("  </Rectangle>");

                //right pages
                String rightPage =
                    String.Format("<Canvas x:Name='page0{0}' xmlns='http://schemas.microsoft.com/client/2007' xmlns:x='http://schemas.microsoft.com/winfx/2006/xaml'>", 
                                    this.GetTwoDigitInt(i));
                rightPage +=
                    String.Format("  <Canvas.Clip>");
                rightPage +=
                    String.Format("    <PathGeometry>");
                rightPage +=
                    String.Format("      <PathFigure>");
                rightPage +=
                    String.Format("        <LineSegment Point='0, 0'/>");//original anchor
                rightPage +=
                    String.Format("        <LineSegment Point='0, 430'/>");
                // This clip is the full 340 by 430 rectangle, so an even page is fully visible
                // until its named points are moved.
                rightPage +=
                    String.Format("        <LineSegment x:Name='page{0}Point1' Point='340, 430'/>", this.GetTwoDigitInt(i));
                rightPage +=
                    String.Format("        <LineSegment x:Name='page{0}Point2' Point='340, 430'/>", this.GetTwoDigitInt(i));
                rightPage +=
                    String.Format("        <LineSegment x:Name='page{0}Point3' Point='340, 0'/>", this.GetTwoDigitInt(i));
                rightPage +=
                    String.Format("        <LineSegment Point='0, 0'/>");//original anchor
                rightPage +=
                    String.Format("      </PathFigure>");
                rightPage +=
                    String.Format("    </PathGeometry>");
                rightPage +=
                    String.Format("  </Canvas.Clip>");

                // Page 0 gets no edge gradient, and every later page has one drawn over its left
                // edge.
                if (i != 0)
                    rightPage +=
                        gradient;


                // The page content is added after the gradient, so it draws above the gradient.
                String statementTop = 
                    String.Format("<Canvas Name='PagableStatement{0}'/>", this.GetTwoDigitInt(i));
                rightPage += statementTop;
                rightPage +=
                    String.Format("</Canvas>");

                Canvas rightPageCanvas = XamlLoader<Canvas>.Create(rightPage);
                Canvas rightPageBottomLayer = (Canvas)rightPageCanvas.FindName(
                        String.Format("PagableStatement{0}", this.GetTwoDigitInt(i)));

                // The list must hold at least numPagesToCreate / 2 + 1 pages, and they must be in
                // display order. Each page keeps its even index (0, 2, 4 ...) as PageIndex.
                PageTurnPage myPage = pages[i / 2];
                myPage.PageIndex = i;

                rightPageBottomLayer.Children.Add(myPage);
                this.evenPageCanvas.Children.Add(rightPageCanvas);
            }
        }

        #endregion

    }
}
