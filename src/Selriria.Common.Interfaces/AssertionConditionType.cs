namespace Selriria.Common.Interfaces
{
    /// <summary>
    /// Represents the value of assertion expression. 
    /// <para>According to this value we will evaluate operator behaviours in complex cases (<c>"str" as Int32</c>, for example).</para>
    /// </summary>
    public enum AssertionConditionType
    {
        /// <summary>Expression is always <c>true</c>.</summary>
        IS_TRUE,
        /// <summary>Expression is always <c>false</c>.</summary>
        IS_FALSE,
        /// <summary>Expression is always <c>null</c>.</summary>
        IS_NULL,
        /// <summary>Expression is always <c>not null</c>.</summary>
        IS_NOT_NULL
    }
}
