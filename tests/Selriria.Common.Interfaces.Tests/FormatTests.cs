/*
 * Checks that SiFormat parses its JSON text, gives null for missing or malformed text, and that
 * SiSchemaItem's FormatObject is derived from its Format string.
 */
using Selriria.Common.Interfaces.Metadata;
using Selriria.Common.Interfaces.Model;
using Xunit;

namespace Selriria.Common.Interfaces.Tests;

public class FormatTests
{
    /// <summary>
    /// One colour rule, so the parsed list must hold exactly that entry.
    /// </summary>
    private const string Json = "{\"FormatString\":\"N2\",\"ColorConfigs\":[{\"Value\":0,\"Property\":\"Amount\",\"Color\":\"#FF0000\",\"Default\":true}]}";

    [Fact]
    public void BuildFromStringReadsJson()
    {
        var format = SiFormat.BuildFromString(Json);

        Assert.Equal("N2", format.FormatString);
        var color = Assert.Single(format.ColorConfigs);
        Assert.Equal(("Amount", "#FF0000", true), (color.Property, color.Color, color.Default));
    }

    /// <summary>
    /// Null, empty and truncated JSON all give null rather than an exception.
    /// </summary>
    [Theory]
    [InlineData(null)]
    [InlineData("")]
    [InlineData("{FormatString:")]
    public void NoOrBadTextGivesNull(string text)
    {
        Assert.Null(SiFormat.BuildFromString(text));
    }

    [Fact]
    public void SchemaItemFormatObjectFollowsFormat()
    {
        var item = new SiSchemaItem();
        // With Format unset FormatObject is null; setting Format later is enough for FormatObject
        // to reflect it, so it is not fixed at construction.
        Assert.Null(item.FormatObject);

        item.Format = Json;
        Assert.Equal("N2", item.FormatObject.FormatString);
    }
}
