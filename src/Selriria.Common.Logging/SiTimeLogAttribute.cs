/*
 * Wraps a method via PostSharp and, when the Time logger has info enabled, measures the method's
 * run with a stopwatch and logs the elapsed milliseconds.
 */
using System.Diagnostics;
using PostSharp.Aspects;
using PostSharp.Serialization;

namespace Selriria.Common.Logging
{
    [PSerializable]
    public class SiTimeLogAttribute : MethodInterceptionAspect
    {
        public override void OnInvoke(MethodInterceptionArgs args)
        {
            if (!SiLogger.Time.IsInfoEnabled)
            {
                args.Proceed();
                return;
            }

            Stopwatch sw = new Stopwatch();
            sw.Start();
            args.Proceed();
            sw.Stop();
            // If the method throws, execution leaves before this line and no timing is logged.
            SiLogger.Time.Info(string.Format("{0}.{1} took {2}ms", args.Method.DeclaringType, args.Method.Name, sw.ElapsedMilliseconds));
        }
    }
}
