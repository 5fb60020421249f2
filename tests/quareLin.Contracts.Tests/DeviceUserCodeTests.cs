/*
 * Pins the user-code rules: Normalize strips hyphens and white space and upper-cases to exactly
 * eight alphabet characters or returns null, and Format accepts only that normalized form.
 */
using quareLin.Contracts;
using Xunit;

namespace quareLin.Contracts.Tests;

public class DeviceUserCodeTests
{
    [Theory]
    [InlineData("bcdf 2345")]
    [InlineData("BC-DF-23-45")]
    public void Normalize_StripsHyphensAndWhiteSpace_AndUpperCases(string input)
    {
        Assert.Equal("BCDF2345", DeviceUserCode.Normalize(input));
    }

    [Theory]
    [InlineData(null)]
    [InlineData("BCDF2345                         ")] // over 32 characters
    [InlineData("BCDF234A")] // A is not in the alphabet
    [InlineData("BCDF2345B")] // a ninth character
    [InlineData("BCDF234")] // fewer than eight
    public void Normalize_RefusesBadInput(string? input)
    {
        Assert.Null(DeviceUserCode.Normalize(input));
    }

    [Fact]
    public void Format_SplitsNormalizedCode_AndRefusesOthers()
    {
        Assert.Equal("BCDF-2345", DeviceUserCode.Format("BCDF2345"));
        Assert.Throws<ArgumentException>(() => DeviceUserCode.Format("bcdf2345"));
        // Format also refuses its own hyphenated output, so only Normalize's result may be passed
        // in.
        Assert.Throws<ArgumentException>(() => DeviceUserCode.Format("BCDF-2345"));
    }
}
