// Does the host's part for UI.Filters: shows the range filter and the entity searcher, gives them a
// person's input through the plug-in's input, and prints what they then show.
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Interop;
using MiroVex.UI.Filters;
using SilverlightFX.UserInterface;

var filter = new HorizontalRangeFilter();
PluginHost.Show(filter);
filter.OnRangeSlideValueChanged += (start, size, total) => Console.WriteLine($"range: start {start}, size {size}, bar {total}");
var left = (UIElement)filter.FindName("LeftSliderThumbCanvas");
var right = (UIElement)filter.FindName("RightSliderThumbCanvas");
Console.WriteLine("drag the left thumb from 0 to 100, the right from 400 to 200");
PluginInput.Press(left, 0, 15); PluginInput.Move(left, 100, 15); PluginInput.Release(left, 100, 15);
PluginInput.Press(right, 400, 15); PluginInput.Move(right, 200, 15); PluginInput.Release(right, 200, 15);

var searcher = new EntitySearcher();
var history = (SearchHistory)searcher.Resources["SearchHistory"];
history.Add("Smith");
history.Add("Jones");
var box = (TextBox)searcher.FindName("txtSearch");
PluginInput.Type(box, "jo");
AutoComplete autoComplete = AutoComplete.GetBehavior(box);
Console.WriteLine("search box offers: " + string.Join(", ", autoComplete.Offered));
autoComplete.Choose("Jones");
Console.WriteLine("search box shows: " + box.Text);
