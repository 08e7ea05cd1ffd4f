// Does the host's part for UI.Layouts: starts App with the page's init parameters and prints what it shows,
// then the sample accounts and the news its managers serve.
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Interop;
using MiroVex.UI.Layouts;
using MiroVex.UI.Layouts.DataAccesses;
using MiroVex.UI.Layouts.WS;

var app = new App();
PluginHost.Start(app, new Dictionary<string, string> { ["UseWebServices"] = "false" });
Console.WriteLine($"App shows {app.RootVisual.GetType().Name}; web services {(app.UseWebServices ? "on" : "off")}");
foreach (Account account in new AccountManager().GetAccounts())
    Console.WriteLine($"  {account.Type}: last transaction {account.LastTransactionDate:d}, next payment due {account.NextPaymentDueDate:d}");
foreach (TradeHistoryNewsItem item in new TradeHistoryManager().FilteredNews)
    Console.WriteLine($"  news {item.Symbol} ({item.NewsType}): {item.Headline} - {item.NewsDate:d}");
