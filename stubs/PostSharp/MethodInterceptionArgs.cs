// Stand-in for PostSharp.Aspects.MethodInterceptionArgs: one intercepted call (method, target,
// arguments); Proceed() invokes the method and keeps its return value.
using System.Reflection;

namespace PostSharp.Aspects
{
    public class MethodInterceptionArgs
    {
        private readonly object instance;

        public MethodInterceptionArgs(MethodBase method, object instance, params object[] arguments)
        {
            Method = method;
            this.instance = instance;
            Arguments = new Arguments(arguments ?? new object[0]);
        }

        public MethodBase Method { get; }

        public Arguments Arguments { get; }

        public object ReturnValue { get; private set; }

        /// <summary>
        /// Invokes the method; an exception it throws propagates unwrapped.
        /// </summary>
        public void Proceed()
        {
            ReturnValue = Method.Invoke(instance, BindingFlags.DoNotWrapExceptions, null, Arguments.Values, null);
        }
    }
}
