using System.Diagnostics;
using System.Reflection;
using log4net;
using log4net.Config;
using PostSharp.Aspects;
using Selriria.Common.Interfaces.Model;
using Selriria.Common.Logging;

// log4net from the configuration file beside the program.
XmlConfigurator.Configure(LogManager.GetRepository(typeof(SiLogger).Assembly),
    new FileInfo(Path.Combine(AppContext.BaseDirectory, "log4net.config")));

// Both aspects on Orders.Find, called as a weaver would: arguments built, OnInvoke called.
// Nothing chains the aspects here, so each one wraps a call of its own.
var orders = new Orders();
var find = typeof(Orders).GetMethod(nameof(Orders.Find));
var filter = new[] { new SiFilterParameter { Name = "Total", Type = SiFilterType.Between, Value = 10, Value2 = 50 } };
foreach (var aspect in find.GetCustomAttributes<MethodInterceptionAspect>())
{
    var call = new MethodInterceptionArgs(find, orders, filter, 2);
    aspect.OnInvoke(call);
}

// The extra levels.
var log = LogManager.GetLogger(typeof(Orders));
log.Trace("trace");
log.Verbose("verbose");
log.Fine("fine");
log.Finer("finer");
log.Finest("finest");
log.Alert("alert");
log.Critical("critical", new InvalidOperationException("disk full"));
log.Emergency("emergency");
ILogExtentions.Fatal(log, "fatal");

// System.Diagnostics.Trace through the listener: every Write and WriteLine is a Debug entry.
Trace.Listeners.Add(new SiTraceListener());
Trace.Write("written by Trace.Write");
Trace.WriteLine("written by Trace.WriteLine");

public class Order
{
    public int Id { get; set; }
    public decimal Total { get; set; }
}

public class Orders
{
    [SiMethodLog, SiTimeLog]
    public List<Order> Find(SiFilterParameter[] filter, int max)
    {
        return new List<Order> { new Order { Id = 1, Total = 12.5m }, new Order { Id = 2, Total = 40m } }.Take(max).ToList();
    }
}
