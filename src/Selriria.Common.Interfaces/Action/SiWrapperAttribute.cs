/*
 * Memberless marker attribute, allowed at most once per class.
 */
namespace Selriria.Common.Interfaces.Action
{
    using System;

    [Serializable]
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
    public class SiWrapperAttribute : Attribute
    {
    }
}
