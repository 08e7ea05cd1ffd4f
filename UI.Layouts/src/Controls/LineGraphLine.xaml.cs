/*
 * Changes the width of the EstimatedTrack path, either by a relative amount or to reach an
 * absolute end position measured past the Payments path's width. Each method returns whether the
 * new width was applied, and it leaves the width untouched when it refuses.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using System.Windows.Shapes;

namespace MiroVex.UI.Layouts.Controls
{
    public partial class LineGraphLine : UserControl
    {
        public LineGraphLine()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Adds deltaX to the current width and rejects any result below zero. For example, a width
        /// of 10 with deltaX -15 gives -5, so it returns false and keeps 10.
        /// </summary>
        public bool AlterTrack(double deltaX)
        {
            bool ok = false;
            double newWidth = 0;
            newWidth = (double)EstimatedTrack.GetValue(Path.WidthProperty);
            newWidth += deltaX;
            if (newWidth >= 0)
            {
                EstimatedTrack.SetValue(Path.WidthProperty, newWidth);
                ok = true;
            }

            return ok;
        }

        public bool SetTrack(double endPos)
        {
            return SetTrack(endPos, false); 
        }
        /// <summary>
        /// The new width is endPos minus the Payments width, and force skips the non-negative
        /// check. For example, endPos 30 with Payments 50 gives -20, which is set only when force
        /// is true.
        /// </summary>
        public bool SetTrack(double endPos, bool force)
        {
            bool ok = false;
            double newWidth = 0;
            double actualWidth = 0;

            newWidth = endPos - (double) this.Payments.GetValue(Path.WidthProperty);
            actualWidth = 0;
            if (newWidth >= actualWidth || force)
            {
                EstimatedTrack.SetValue(Path.WidthProperty, newWidth);
                ok = true;
            }
            
            return ok;
        }
    }
}
