/*
 * Memberless marker attribute, allowed at most once per method.
 */
namespace Selriria.Common.Interfaces.Action
{
    using System;

    [Serializable]
    [AttributeUsage(AttributeTargets.Method, AllowMultiple = false)]
    public class SiQueryAttribute : Attribute
    {
    }
}
