/*
 * Checks that ColorPointCollection.GetColor picks the point with the greatest Value at or below
 * the reading. Below every threshold it falls back to the lowest point, and for an empty
 * collection it returns null.
 */
using System.Windows.Media;
using MiroVex.UI.Gauges;
using Xunit;

namespace UI.Tests
{
    public class GaugesTests
    {
        [Fact]
        public void GetColorGivesTheLastThresholdAtOrBelowTheReading()
        {
            var points = new ColorPointCollection
            {
                new ColorPoint { Value = 0, Color = Colors.Green },
                new ColorPoint { Value = 50, Color = Colors.Blue },
                new ColorPoint { Value = 80, Color = Colors.Red },
            };
            // 50 matches Blue's threshold exactly and 79.9 stays below Red's 80, so both readings
            // give Blue.
            Assert.Equal(Colors.Blue, points.GetColor(50).Color);
            Assert.Equal(Colors.Blue, points.GetColor(79.9).Color);
            Assert.Equal(Colors.Red, points.GetColor(1000).Color);
            Assert.Equal(Colors.Green, points.GetColor(-10).Color);
            Assert.Null(new ColorPointCollection().GetColor(10));
        }
    }
}
