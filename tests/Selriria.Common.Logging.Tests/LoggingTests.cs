/*
 * Drives the logging aspects by calling their OnInvoke directly with interception arguments built
 * for a Target method, and captures what they write in a MemoryAppender attached to the log4net
 * repository of SiLogger's assembly. The same setup covers SiTraceListener and the extra level
 * methods on ILog. Each test reads back rendered messages, levels and logger names in the order
 * the events were appended.
 */
using System;
using System.Data;
using System.Diagnostics;
using System.Linq;
using System.Threading.Tasks;
using log4net;
using log4net.Appender;
using log4net.Config;
using log4net.Core;
using log4net.Repository.Hierarchy;
using PostSharp.Aspects;
using Selriria.Common.Interfaces.Model;
using Xunit;

namespace Selriria.Common.Logging.Tests
{
    /// <summary>
    /// Return value of Target.Make, whose JSON form the method log prints.
    /// </summary>
    public class Item
    {
        public string Name { get; set; }
    }

    /// <summary>
    /// One method per return case the method log is tested on: a plain value, an object printed as
    /// JSON, a filter array argument, a task, an exception and a data table.
    /// </summary>
    public class Target
    {
        public int Add(int a, int b) => a + b;
        public Item Make(string name, object tag) => new Item { Name = name };
        public string Filter(SiFilterParameter[] filter) => "ok";
        public Task<int> Wait() => Task.FromResult(1);
        public void Fail() => throw new InvalidOperationException("boom");

        /// <summary>
        /// Builds a one-column table with rows 0 to rows-1; 101 rows is one past the limit the log
        /// names.
        /// </summary>
        public DataTable Table(int rows)
        {
            var t = new DataTable();
            t.Columns.Add("Id", typeof(int));
            for (int i = 0; i < rows; i++)
                t.Rows.Add(i);
            return t;
        }
    }

    // log4net is global state: all tests sit in this one class, so xunit runs them one after another,
    // and each starts from a fresh configuration of the library's repository.
    public class LoggingTests
    {
        /// <summary>
        /// Full type name that the aspects put before each method name.
        /// </summary>
        private const string T = "Selriria.Common.Logging.Tests.Target";
        private readonly MemoryAppender memory = new MemoryAppender();
        /// <summary>
        /// The aspects log into the repository tied to SiLogger's assembly, so the appender must
        /// sit there and not in the default repository.
        /// </summary>
        private readonly Hierarchy repository = (Hierarchy)LogManager.GetRepository(typeof(SiLogger).Assembly);

        public LoggingTests()
        {
            // Clears appenders and levels a previous test left behind before the fresh memory
            // appender is attached; Level.All then lets Debug events through.
            repository.ResetConfiguration();
            BasicConfigurator.Configure(repository, memory);
            repository.Root.Level = Level.All;
        }

        private string[] Messages => memory.GetEvents().Select(e => e.RenderedMessage).ToArray();

        /// <summary>
        /// Runs the aspect around a new Target's method and returns whatever the aspect left in
        /// ReturnValue, so the result shows whether the call went ahead.
        /// </summary>
        private static object Call(MethodInterceptionAspect aspect, string method, params object[] arguments)
        {
            var args = new MethodInterceptionArgs(typeof(Target).GetMethod(method), new Target(), arguments);
            aspect.OnInvoke(args);
            return args.ReturnValue;
        }

        [Fact]
        public void MethodLogWritesCallWithoutNullArgumentsAndReturnAsJson()
        {
            // The null tag shows as an empty entry after the separator, giving "a, "; the Item
            // returned is printed as JSON.
            var item = (Item)Call(new SiMethodLogAttribute(), "Make", "a", null);

            Assert.Equal("a", item.Name);
            Assert.Equal(new[] { $"Call {T}.Make with Arguments: a, ", $"Call {T}.Make returns: {{\"Name\":\"a\"}}" }, Messages);
            // Both lines go to the logger named Core at Debug.
            Assert.All(memory.GetEvents(), e => Assert.Equal((Level.Debug, "Core"), (e.Level, e.LoggerName)));
        }

        [Fact]
        public void MethodLogOnlyProceedsWhenDebugIsOff()
        {
            // With the root above Debug the aspect still calls through, returning 5, but writes
            // nothing.
            repository.Root.Level = Level.Info;

            Assert.Equal(5, Call(new SiMethodLogAttribute(), "Add", 2, 3));
            Assert.Empty(Messages);
        }

        [Fact]
        public void MethodLogPrintsFilterArray()
        {
            var filter = new[] { new SiFilterParameter { Name = "Id", Type = SiFilterType.Between, Value = 1, Value2 = 9 } };
            Call(new SiMethodLogAttribute(), "Filter", new object[] { filter });

            // Each filter entry prints as name, type and both values in angle brackets followed by
            // ", ", all inside "Filter { }".
            Assert.Equal($"Call {T}.Filter with Arguments: Filter {{Id Between value:<1> value2:<9>,  }}", Messages[0]);
        }

        [Fact]
        public void MethodLogShortensTaskAndLargeTable()
        {
            Call(new SiMethodLogAttribute(), "Wait");
            Call(new SiMethodLogAttribute(), "Table", 101);

            // Each call writes a call line and a returns line, so indexes 1 and 3 are the two
            // returns lines; the task shows as its type name and the 101-row table as a fixed
            // notice instead of its rows.
            Assert.Equal($"Call {T}.Wait returns: Task`1", Messages[1]);
            Assert.Equal($"Call {T}.Table returns: TABLE NOT RETURNED DUE TO SIZE LIMIT OF 100 ROWS", Messages[3]);
        }

        [Fact]
        public void MethodLogLetsExceptionPassWithoutReturnsLine()
        {
            Assert.Throws<InvalidOperationException>(() => Call(new SiMethodLogAttribute(), "Fail"));
            // The exception reaches the caller unchanged and only the call line is written.
            Assert.Equal(new[] { $"Call {T}.Fail with Arguments: " }, Messages);
        }

        [Fact]
        public void TimeLogWritesDurationAtInfoOnTime()
        {
            // The time log writes a single Info event on the logger named Time, with the elapsed
            // whole milliseconds.
            Assert.Equal(5, Call(new SiTimeLogAttribute(), "Add", 2, 3));
            var e = Assert.Single(memory.GetEvents());
            Assert.Equal((Level.Info, "Time"), (e.Level, e.LoggerName));
            Assert.Matches($@"^{T}\.Add took \d+ms$", e.RenderedMessage);

            // Raising only the Time logger to Warn silences the time log while the call still
            // returns its result.
            memory.Clear();
            ((Logger)repository.GetLogger("Time")).Level = Level.Warn;
            Assert.Equal(5, Call(new SiTimeLogAttribute(), "Add", 2, 3));
            Assert.Empty(Messages);
        }

        [Fact]
        public void TraceListenerForwardsWriteAndWriteLineSeparately()
        {
            var listener = new SiTraceListener();
            // Trace.Listeners is process-wide, so the listener is removed in finally to keep it
            // out of later tests.
            Trace.Listeners.Add(listener);
            try
            {
                Trace.Write("part");
                Trace.WriteLine("line");
            }
            finally
            {
                Trace.Listeners.Remove(listener);
            }

            // Write and WriteLine each become their own Debug event rather than being joined into
            // one line.
            Assert.Equal(new[] { "part", "line" }, Messages);
            Assert.All(memory.GetEvents(), e => Assert.Equal(Level.Debug, e.Level));
        }

        [Fact]
        public void ExtraLevelsLogAtTheirLevelsOnlyWhenEnabled()
        {
            // Taken from the same repository so its events reach the memory appender.
            var log = LogManager.GetLogger(typeof(SiLogger).Assembly, "Extra");
            var error = new InvalidOperationException("boom");
            Action writeAll = () =>
            {
                log.Trace("m"); log.Verbose("m"); log.Fine("m"); log.Finer("m"); log.Finest("m");
                // Fatal is called through the extension class by name because ILog has its own
                // Fatal(object), which C# would pick over an extension method.
                log.Alert("m"); log.Critical("m"); log.Emergency("m"); ILogExtentions.Fatal(log, "m");
            };

            writeAll();
            log.Critical("c", error);
            ILogExtentions.Fatal(log, "f", error);
            var events = memory.GetEvents();
            Assert.Equal(new[] { Level.Trace, Level.Verbose, Level.Fine, Level.Finer, Level.Finest, Level.Alert,
                Level.Critical, Level.Emergency, Level.Fatal, Level.Critical, Level.Fatal }, events.Select(e => e.Level));
            // Events 9 and 10 are the two calls made with an exception, which arrives as the
            // event's ExceptionObject.
            Assert.Same(error, events[9].ExceptionObject);
            Assert.Same(error, events[10].ExceptionObject);

            memory.Clear();
            // At Alert only levels ranked at or above it pass: in log4net Fatal and Emergency rank
            // above Alert and Critical below it, so three of the nine calls remain.
            repository.Root.Level = Level.Alert;
            writeAll();
            Assert.Equal(new[] { Level.Alert, Level.Emergency, Level.Fatal }, memory.GetEvents().Select(e => e.Level));
        }
    }
}
