using System.Windows.Media;


namespace MiroVex.UI.Gauges
{
    /// <summary>
    /// A threshold reading and the colour that stands for readings from it up to the next point.
    /// </summary>
    public class ColorPoint
    {
        public ColorPoint()
        {

        }

        public double Value { get; set; }

        public Color Color { get; set; }
    }
}
