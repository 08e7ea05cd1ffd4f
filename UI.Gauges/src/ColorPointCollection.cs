/*
 * Maps a position to the last color point, in list order, whose Value the position reaches.
 */
using System.Collections.ObjectModel;


namespace MiroVex.UI.Gauges
{
    public class ColorPointCollection : ObservableCollection<ColorPoint>
    {
        public ColorPointCollection()
        {

        }

        public ColorPoint GetColor(double position)
        {
            ColorPoint prior = null;

            foreach (ColorPoint next in this)
            {
                if (position >= next.Value)
                {
                    prior = next;
                }
            }

            // A position below every Value falls back to the first point, and an empty list
            // returns null.
            if (prior == null && this.Count > 0)
            {
                return this[0];
            }

            return prior;
        }

    }
}
