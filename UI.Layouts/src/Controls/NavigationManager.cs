using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace MiroVex.UI.Layouts.Controls
{
    /// <summary>
    /// Turns the leaves of a PageTurn. The odd leaf in play is the back of the even page beneath
    /// it: dragging the leaf by its corner folds that page along the line halfway between the
    /// page's bottom right corner and the dragged corner. The part of the page past the line is
    /// clipped away and the leaf, mirrored across the line, shows in its place.
    /// </summary>
    public class NavigationManager
    {
        private const double PageWidth = 340;
        private const double PageHeight = 430;

        /// <summary>
        /// Where the corner rests when the fold shows: a dog-ear that invites the turn.
        /// </summary>
        private static readonly Point foldCorner = new Point(310, 400);

        private readonly Canvas root;
        private readonly int maxNumPages;
        private int nextOddPage = 1;
        private bool isDragging;
        private Point pressPoint;
        private Point corner;

        /// <summary>
        /// Raised when a turn completes.
        /// </summary>
        public event EventHandler PageChanged;

        public NavigationManager(Canvas root, int maxNumPages)
        {
            this.root = root;
            this.maxNumPages = maxNumPages;
        }

        /// <summary>
        /// The number of the odd leaf in play: 1 until the first page is turned, then 3, and so on.
        /// </summary>
        public int NextOddPage
        {
            get { return nextOddPage; }
        }

        /// <summary>
        /// "showFold" folds the corner of the leaf in play to a dog-ear.
        /// </summary>
        public void BeginPageAnimation(string name)
        {
            if (name == "showFold" && nextOddPage < maxNumPages)
            {
                Fold(nextOddPage, foldCorner);
            }
        }

        public void OddPageMouseDown(object sender, MouseButtonEventArgs e)
        {
            if (((FrameworkElement)sender).Name != LeafName(nextOddPage))
            {
                return;
            }
            isDragging = true;
            pressPoint = e.GetPosition(null);
            ((UIElement)sender).CaptureMouse();
        }

        public void OddPageMouseMove(object sender, MouseEventArgs e)
        {
            if (isDragging)
            {
                Point pointer = e.GetPosition(null);
                Fold(nextOddPage, new Point(foldCorner.X + pointer.X - pressPoint.X, foldCorner.Y + pointer.Y - pressPoint.Y));
            }
        }

        /// <summary>
        /// A corner let go past the middle of the page completes the turn; anywhere else the page is
        /// laid back to its fold.
        /// </summary>
        public void OddPageMouseUp(object sender, MouseButtonEventArgs e)
        {
            if (!isDragging)
            {
                return;
            }
            isDragging = false;
            ((UIElement)sender).ReleaseMouseCapture();
            if (corner.X < PageWidth / 2)
            {
                Fold(nextOddPage, new Point(-PageWidth, PageHeight));
                nextOddPage += 2;
                if (PageChanged != null)
                {
                    PageChanged(this, EventArgs.Empty);
                }
            }
            BeginPageAnimation("showFold");
        }

        /// <summary>
        /// The name of a page or leaf canvas, "page001" for leaf 1; its parts are named "page01" and
        /// the part, as PageTurn builds them.
        /// </summary>
        private static string LeafName(int page)
        {
            return "page0" + TwoDigits(page);
        }

        private static string Part(int page, string part)
        {
            return "page" + TwoDigits(page) + part;
        }

        private static string TwoDigits(int page)
        {
            return (page < 10 ? "0" : "") + page;
        }

        /// <summary>
        /// Folds the page beneath the leaf so that its bottom right corner lands on the given point.
        /// </summary>
        private void Fold(int oddPage, Point to)
        {
            Canvas leaf = (Canvas)root.FindName(LeafName(oddPage));
            Canvas page = (Canvas)root.FindName(LeafName(oddPage - 1));
            if (leaf == null || page == null)
            {
                return;
            }
            corner = to;
            Point c = new Point(PageWidth, PageHeight);
            double mx = (c.X + to.X) / 2, my = (c.Y + to.Y) / 2;
            double dx = to.X - c.X, dy = to.Y - c.Y;
            if (dx == 0 && dy == 0)
            {
                dx = 1e-9;
            }

            // Where the fold line meets the bottom edge, and the top edge or, nearer the corner,
            // the right edge.
            Point bottom = new Point(mx - (PageHeight - my) * dy / dx, PageHeight);
            double topX = mx + my * dy / dx;
            bool acrossTop = topX <= PageWidth;
            Point top = acrossTop ? new Point(topX, 0) : new Point(PageWidth, my - (PageWidth - mx) * dx / dy);
            Point topRight = acrossTop ? Reflect(new Point(PageWidth, 0), mx, my, dx, dy) : top;

            SetPoint(page, Part(oddPage - 1, "Point1"), bottom);
            SetPoint(page, Part(oddPage - 1, "Point2"), top);
            SetPoint(page, Part(oddPage - 1, "Point3"), new Point(acrossTop ? top.X : PageWidth, 0));

            // The leaf turns about its bottom left corner, which goes to the dragged corner, and its
            // bottom edge runs along the folded bottom edge.
            double angle = Math.Atan2(bottom.Y - to.Y, bottom.X - to.X);
            ((RotateTransform)leaf.FindName(Part(oddPage, "Rotate"))).Angle = angle * 180 / Math.PI;
            TranslateTransform translate = (TranslateTransform)leaf.FindName(Part(oddPage, "Translate"));
            translate.X = to.X;
            translate.Y = to.Y - PageHeight;
            Point foldBottom = ToLeaf(bottom, to, angle), foldTop = ToLeaf(top, to, angle);
            SetPoint(leaf, Part(oddPage, "Point1"), foldBottom);
            SetPoint(leaf, Part(oddPage, "Point2"), foldTop);
            SetPoint(leaf, Part(oddPage, "Point3"), ToLeaf(topRight, to, angle));

            // The shadow runs down the fold from its top, on the leaf's side, its dark right edge on
            // the fold line.
            double fx = foldBottom.X - foldTop.X, fy = foldBottom.Y - foldTop.Y;
            double length = Math.Sqrt(fx * fx + fy * fy), ux = fx / length, uy = fy / length;
            double shadowWidth = ((FrameworkElement)leaf.FindName(Part(oddPage, "FoldShadow"))).Width;
            ((RotateTransform)leaf.FindName(Part(oddPage, "FoldShadowRotate"))).Angle = Math.Atan2(-ux, uy) * 180 / Math.PI;
            TranslateTransform shadowTranslate = (TranslateTransform)leaf.FindName(Part(oddPage, "FoldShadowTranslate"));
            shadowTranslate.X = foldTop.X - shadowWidth * uy;
            shadowTranslate.Y = foldTop.Y + shadowWidth * ux;
        }

        private static void SetPoint(Canvas scope, string name, Point point)
        {
            ((LineSegment)scope.FindName(name)).Point = point;
        }

        private static Point Reflect(Point p, double mx, double my, double dx, double dy)
        {
            double t = 2 * ((p.X - mx) * dx + (p.Y - my) * dy) / (dx * dx + dy * dy);
            return new Point(p.X - t * dx, p.Y - t * dy);
        }

        /// <summary>
        /// A point of the page in the leaf's own coordinates, where the leaf's bottom left corner is
        /// (0, 430).
        /// </summary>
        private static Point ToLeaf(Point p, Point corner, double angle)
        {
            double x = p.X - corner.X, y = p.Y - corner.Y;
            return new Point(x * Math.Cos(angle) + y * Math.Sin(angle), -x * Math.Sin(angle) + y * Math.Cos(angle) + PageHeight);
        }
    }
}
