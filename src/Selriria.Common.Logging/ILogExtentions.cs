/*
 * Extension methods on log4net's ILog for levels the interface has no direct methods for, such as
 * Trace, Verbose, Alert, Critical, Emergency and Fine through Finest. Each level has a
 * two-argument method that checks whether the level is enabled and then writes through the
 * underlying ILogger. Each level also has a one-argument overload that forwards with a null
 * exception. The methods keep no state of their own beyond the logger passed in.
 */
using System.Reflection;
using log4net;
using log4net.Core;

namespace Selriria.Common.Logging
{
    public static class ILogExtentions
    {
        /// <summary>
        /// Passing a null exception logs the message alone; the one-argument overloads below rely
        /// on that.
        /// </summary>
        public static void Trace(this ILog log, string message, System.Exception exception)
        {
            // The level check comes first, so a disabled level returns without creating a logging
            // event; every two-argument method here repeats this pattern.
            if (log.Logger.IsEnabledFor(Level.Trace))
            {
                // The declaring type of the current method is this extension class, which log4net
                // takes as the stack boundary, so the recorded caller location is the code that
                // called Trace rather than this helper.
                log.Logger.Log(MethodBase.GetCurrentMethod().DeclaringType, Level.Trace, message, exception);
            }
        }

        public static void Trace(this ILog log, string message)
        {
            Trace(log, message, null);
        }

        public static void Verbose(this ILog log, string message, System.Exception exception)
        {
            if (log.Logger.IsEnabledFor(Level.Verbose))
            {
                log.Logger.Log(MethodBase.GetCurrentMethod().DeclaringType, Level.Verbose, message, exception);
            }
        }

        public static void Verbose(this ILog log, string message)
        {
            Verbose(log, message, null);
        }

        public static void Alert(this ILog log, string message, System.Exception exception)
        {
            if (log.Logger.IsEnabledFor(Level.Alert))
            {
                log.Logger.Log(MethodBase.GetCurrentMethod().DeclaringType, Level.Alert, message, exception);
            }
        }

        public static void Alert(this ILog log, string message)
        {
            Alert(log, message, null);
        }

        public static void Critical(this ILog log, string message, System.Exception exception)
        {
            if (log.Logger.IsEnabledFor(Level.Critical))
            {
                log.Logger.Log(MethodBase.GetCurrentMethod().DeclaringType, Level.Critical, message, exception);
            }
        }

        public static void Critical(this ILog log, string message)
        {
            Critical(log, message, null);
        }

        public static void Emergency(this ILog log, string message, System.Exception exception)
        {
            if (log.Logger.IsEnabledFor(Level.Emergency))
            {
                log.Logger.Log(MethodBase.GetCurrentMethod().DeclaringType, Level.Emergency, message, exception);
            }
        }

        public static void Emergency(this ILog log, string message)
        {
            Emergency(log, message, null);
        }

        public static void Fatal(this ILog log, string message, System.Exception exception)
        {
            if (log.Logger.IsEnabledFor(Level.Fatal))
            {
                log.Logger.Log(MethodBase.GetCurrentMethod().DeclaringType, Level.Fatal, message, exception);
            }
        }

        public static void Fatal(this ILog log, string message)
        {
            // Unlike the other short overloads, this resolves to ILog's own Fatal(object,
            // Exception) instance method, because instance members take precedence over extension
            // methods of the same shape; the message still goes out at Fatal level.
            log.Fatal(message, null);
        }

        public static void Fine(this ILog log, string message, System.Exception exception)
        {
            if (log.Logger.IsEnabledFor(Level.Fine))
            {
                log.Logger.Log(MethodBase.GetCurrentMethod().DeclaringType, Level.Fine, message, exception);
            }
        }

        public static void Fine(this ILog log, string message)
        {
            // Forwards with a null exception, like the other single-argument overloads, so only
            // the message text is recorded.
            Fine(log, message, null);
        }

        public static void Finer(this ILog log, string message, System.Exception exception)
        {
            if (log.Logger.IsEnabledFor(Level.Finer))
            {
                log.Logger.Log(MethodBase.GetCurrentMethod().DeclaringType, Level.Finer, message, exception);
            }
        }

        public static void Finer(this ILog log, string message)
        {
            Finer(log, message, null);
        }

        public static void Finest(this ILog log, string message, System.Exception exception)
        {
            if (log.Logger.IsEnabledFor(Level.Finest))
            {
                log.Logger.Log(MethodBase.GetCurrentMethod().DeclaringType, Level.Finest, message, exception);
            }
        }

        public static void Finest(this ILog log, string message)
        {
            Finest(log, message, null);
        }
    }
}
