/*
 * Checks the filter properties SiFilterDefinitionDto derives from its strings and the order of the
 * change events its setters raise.
 */
using Selriria.Common.Interfaces.Dto;
using Xunit;

namespace Selriria.Common.Interfaces.Tests;

public class FilterDefinitionTests
{
    [Fact]
    public void AllowedFilterSplitsAndSelectsTheFirst()
    {
        // Filter holds the allowed operators separated by ';', and with nothing selected the first
        // of them counts as selected.
        var row = new SiFilterDefinitionDto { Filter = "Between;Equal" };

        Assert.Equal(new[] { "Between", "Equal" }, row.AllowedFilter);
        Assert.Equal("Between", row.SelectedFilter);

        // Choosing another allowed operator changes the selection without touching the list parsed
        // from Filter.
        row.SelectedFilter = "Equal";
        Assert.Equal(new[] { "Between", "Equal" }, row.AllowedFilter);
        Assert.Equal("Equal", row.SelectedFilter);
    }

    [Theory]
    [InlineData("Between", true)]
    [InlineData("Equal", false)]
    [InlineData(null, false)]
    public void NeedsTwoValuesOnlyForBetween(string selected, bool expected)
    {
        // Only the exact text "Between" makes two values necessary; a null selection gives false.
        Assert.Equal(expected, new SiFilterDefinitionDto { SelectedFilter = selected }.NeedsTwoValues);
    }

    [Fact]
    public void ValueSettersRaisePropertyChangedThenItemChanged()
    {
        var row = new SiFilterDefinitionDto();
        var events = new List<string>();
        row.PropertyChanged += (s, e) => events.Add(e.PropertyName);
        row.ItemChanged += () => events.Add("ItemChanged");

        row.Value = 1;
        row.Value2 = 2;
        row.LookupValue = 3;
        row.SelectedFilter = "Between";

        // Each value setter raises PropertyChanged for itself and then ItemChanged; setting
        // SelectedFilter announces only NeedsTwoValues, with no ItemChanged and no event named
        // SelectedFilter, and the list is compared whole, so any extra event fails.
        Assert.Equal(new[] { "Value", "ItemChanged", "Value2", "ItemChanged", "LookupValue", "ItemChanged", "NeedsTwoValues" }, events);
    }
}
