// Stand-in for the person and banking web services: serves on localhost until stopped.
using System;
using System.Threading;
using Services;

using (ServiceStandIn.Start())
{
    Console.WriteLine("Service stand-in listening on " + ServiceStandIn.Address);
    Thread.Sleep(Timeout.Infinite);
}
