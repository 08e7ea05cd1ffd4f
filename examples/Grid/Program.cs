// Does the host's part for UI.Grid: shows the entity grid, which fetches the persons from the person service
// (start its stand-in first, as the README says), then pages through them and prints each page.
using System;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Interop;
using UI.Grid;
using UI.Grid.PersonSvcProxy;

var grid = new EntityGridView();
PluginHost.Show(grid);
var rows = (DataGrid)grid.FindName("dgOrgs");
for (int waited = 0; rows.ItemsSource == null && waited < 300; waited++)
    Thread.Sleep(100);
if (rows.ItemsSource == null)
{
    Console.WriteLine("no persons came from the service: is its stand-in running?");
    return 1;
}
var navigator = (DataNavigator)grid.FindName("naviControl1");
void Show(string action)
{
    Console.WriteLine($"{action}: page {((TextBox)navigator.FindName("txtCurrent")).Text} of {grid.TotalRecords} persons");
    foreach (Person person in rows.ItemsSource)
        Console.WriteLine($"  {person.FirstName} {person.LastName} <{person.Email}>");
}
Show("loaded");
foreach (string link in new[] { "linkNext", "linkLast", "linkFirst" })
{
    PluginInput.Press((UIElement)navigator.FindName(link), 0, 0);
    Show(link.Substring(4));
}
return 0;
