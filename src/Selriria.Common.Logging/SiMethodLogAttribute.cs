/*
 * Intercepts a method via PostSharp and, when the Core logger has debug enabled, logs its
 * arguments before the call and its return value after it. Arguments become one comma-separated
 * string with filter-parameter arrays expanded; class-type return values become JSON unless they
 * are tasks, certain metadata objects or oversized tables.
 */
using System;
using System.Data;
using System.Text;
using Newtonsoft.Json;
using PostSharp.Aspects;
using PostSharp.Serialization;
using Selriria.Common.Interfaces.Model;

namespace Selriria.Common.Logging
{
    [PSerializable]
    public class SiMethodLogAttribute : MethodInterceptionAspect
    {
        public override void OnInvoke(MethodInterceptionArgs args)
        {
            // Checking once up front avoids formatting the arguments at all when the output would
            // be discarded.
            if (!SiLogger.Core.IsDebugEnabled)
            {
                args.Proceed();
                return;
            }

            SiLogger.Core.Debug(string.Format("Call {0}.{1} with Arguments: {2}",
                args.Method.DeclaringType, args.Method.Name, formatArguments(args.Arguments)));
           
            // If the target throws, the exception propagates out of Proceed, so no return line is
            // logged for that call.
            args.Proceed();
            SiLogger.Core.Debug(string.Format("Call {0}.{1} returns: {2}",
                args.Method.DeclaringType, args.Method.Name, formatReturnValue(args.ReturnValue)));
        }

        private object formatReturnValue(object returnValue)
        {
            try
            {
                if (returnValue is System.Threading.Tasks.Task)
                    return returnValue.GetType().Name;

                if (returnValue?.GetType().BaseType != null && returnValue.GetType().BaseType.FullName == "DevExpress.Xpo.Metadata.XPClassInfo")
                    return null;

                if (returnValue?.GetType().IsClass == true)
                {
                    // Tables over 100 rows are replaced with a fixed notice; for example, a
                    // 101-row DataTable logs the notice, while a 100-row one is serialized in
                    // full.
                    if (returnValue.GetType() == typeof(System.Data.DataTable) && ((DataTable)returnValue).Rows.Count > 100)
                        return "TABLE NOT RETURNED DUE TO SIZE LIMIT OF 100 ROWS";
                    return JsonConvert.SerializeObject(returnValue);
                }
            
                return returnValue;
            }
            catch (Exception e)
            {
                // A serialization failure is logged as a warning and yields null, so a value that
                // cannot be serialized does not make the intercepted call fail.
                SiLogger.Core.Warn($"Rückgabewert nicht serialisierbar (ignoriert): {e.Message}");
                return null;
            }
        }

       

        private string formatArguments(Arguments args)
        {
        
            if (args != null)
            {
                StringBuilder res = new StringBuilder();
                foreach(object arg in args)
                {
                    // Null arguments are skipped entirely, leaving no placeholder, so positions in
                    // the output need not line up with parameter positions.
                    if (arg == null)
                        continue;
                    
                    if (arg is SiFilterParameter[])
                    {
                        var filter = arg as SiFilterParameter[];
                        if (filter?.Length > 0)
                        {
                            res.Append("Filter {");

                            foreach (var item in filter)
                                res.Append(string.Format("{0} {1} value:<{2}> value2:<{3}>, ", item.Name, item.Type.ToString(), item.Value, item.Value2));
                            res.Append(" }");
                        }
                    }
                    else
                    {
                        res.Append(arg.ToString() + ", ");
                    }
                }
                return res.ToString();
            }
            return string.Empty;
        }
    }
}
