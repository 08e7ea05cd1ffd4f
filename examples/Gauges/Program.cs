// Does the host's part for UI.Gauges: gives a gauge's colour points a few readings and prints the colour of each.
using System;
using System.Windows.Media;
using MiroVex.UI.Gauges;

var points = new ColorPointCollection
{
    new ColorPoint { Value = 0, Color = Colors.Green },
    new ColorPoint { Value = 60, Color = Colors.Blue },
    new ColorPoint { Value = 90, Color = Colors.Red },
};
foreach (double reading in new[] { -5.0, 30, 60, 75, 95 })
    Console.WriteLine($"reading {reading}: {points.GetColor(reading).Color}");
