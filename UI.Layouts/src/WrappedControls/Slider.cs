namespace MiroVex.UI.Layouts.WrappedControls
{
    /// <summary>
    /// The slider, with its value also given as a share of Minimum..Maximum.
    /// </summary>
    public class Slider : System.Windows.Controls.Slider
    {
        /// <summary>
        /// 0 at Minimum and 1 at Maximum; for example 40 on a 0 to 100 slider gives 0.4.
        /// </summary>
        public double Percent
        {
            get { return (Value - Minimum) / (Maximum - Minimum); }
        }
    }
}
