/*
 * Comparison operators for filters. Values are explicit, so None stays 0 and reordering members
 * keeps each number.
 */
namespace Selriria.Common.Interfaces.Model
{
    using System;

    [Serializable]
    public enum SiFilterType
    {
        None = 0,
        Equal = 1,
        NotEqual = 2,
        Greater = 3,
        GreaterOrEqual = 4,
        Less = 5,
        LessOrEqual = 6,
        Like = 7,
        In = 8,
        Between = 9,
    }
}
