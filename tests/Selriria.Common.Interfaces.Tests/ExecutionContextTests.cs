/*
 * Checks that a context made with InitContext reaches work started inside the same async flow,
 * while a task started earlier from the test and the test's own flow see none.
 */
using Selriria.Common.Interfaces.Execution;
using Xunit;

namespace Selriria.Common.Interfaces.Tests;

public class ExecutionContextTests
{
    [Fact]
    public async Task ContextFollowsItsAsyncFlowOnly()
    {
        var other = await Task.Run(() => SiExecutionContext.GetContext());
        var (own, child) = await Task.Run(async () =>
        {
            var ctx = SiExecutionContext.InitContext();
            ctx.TaskId = 5;
            // Yielding makes the rest run as a continuation, so the child still seeing ctx shows
            // the context follows the async flow rather than one thread.
            await Task.Yield();
            return (ctx, await Task.Run(() => SiExecutionContext.GetContext()));
        });

        Assert.Null(other);
        Assert.Same(own, child);
        Assert.Equal(5, child.TaskId);
        // Initialising inside the Task.Run did not reach back up to the caller.
        Assert.Null(SiExecutionContext.GetContext());
    }
}
