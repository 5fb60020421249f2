/*
 * Checks that each lookup returns the very instance held in its static field for a known id, name
 * or type, and throws ArgumentException for a key it does not know.
 */
using Selriria.Common.Interfaces.History;
using Selriria.Common.Interfaces.Interface;
using Xunit;

namespace Selriria.Common.Interfaces.Tests;

public class EnumLookupTests
{
    [Fact]
    public void LookupsFindTheirFields()
    {
        Assert.Same(SiHistoryType.DELETE, SiHistoryType.GetEnumById(2));
        Assert.Same(SiHistoryType.RESTORE, SiHistoryType.GetEnumByName("39EED459-E18A-4075-9889-B2B6DC82666A"));
        Assert.Same(SiInterfaceState.RUN, SiInterfaceState.GetEnumById(1));
        // GetEnumByType accepts negative types as well as positive ones, so -10 and -2 are keys in
        // their own right.
        Assert.Same(SiInterfaceQueueState.ProcessingRevert, SiInterfaceQueueState.GetEnumByType(13));
        Assert.Same(SiInterfaceQueueState.PingFailed, SiInterfaceQueueState.GetEnumByType(-10));
        Assert.Same(SiInterfaceQueueState.Abort, SiInterfaceQueueState.GetEnumByType(-2));
    }

    [Fact]
    public void UnknownKeysThrow()
    {
        // Unknown keys throw rather than return null, for ids, names and types alike.
        Assert.Throws<ArgumentException>(() => SiHistoryType.GetEnumById(4));
        Assert.Throws<ArgumentException>(() => SiHistoryType.GetEnumByName("INSERT"));
        Assert.Throws<ArgumentException>(() => SiInterfaceState.GetEnumById(2));
        Assert.Throws<ArgumentException>(() => SiInterfaceQueueState.GetEnumByType(5));
    }
}
