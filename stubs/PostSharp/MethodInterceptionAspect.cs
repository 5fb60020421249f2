// Stand-in for PostSharp.Aspects.MethodInterceptionAspect: the base of an aspect that wraps a
// method call. Nothing weaves aspects here; a caller builds MethodInterceptionArgs and calls OnInvoke.
using System;

namespace PostSharp.Aspects
{
    [AttributeUsage(AttributeTargets.Method | AttributeTargets.Class, AllowMultiple = true)]
    public abstract class MethodInterceptionAspect : Attribute
    {
        /// <summary>
        /// Runs instead of the method; the plain aspect just proceeds with the call.
        /// </summary>
        public virtual void OnInvoke(MethodInterceptionArgs args)
        {
            args.Proceed();
        }
    }
}
