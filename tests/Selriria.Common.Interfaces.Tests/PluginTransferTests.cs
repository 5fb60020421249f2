/*
 * Checks that SiPluginTransferDto survives a MessagePack round trip with every field except
 * Imported, using six filled lists, and that a new instance starts with an empty list behind each
 * collection property.
 */
using System.Collections;
using MessagePack;
using Selriria.Common.Interfaces.Dto;
using Selriria.Common.Interfaces.Dto.DataLayer;
using Xunit;

namespace Selriria.Common.Interfaces.Tests;

public class PluginTransferTests
{
    [Fact]
    public void TransferRoundTripsThroughMessagePack()
    {
        // Fixed values of kind Utc keep the two JSON texts compared below in agreement; the random
        // GUIDs pass through the round trip, so both sides hold the same ones.
        var created = new DateTime(2024, 5, 1, 8, 30, 0, DateTimeKind.Utc);
        var transfer = new SiPluginTransferDto
        {
            Plugin = new PluginDto { GUID = Guid.NewGuid(), Oid = 7, Name = "Sales", Version = "1.2", Created = created, Modified = created.AddDays(1), Imported = true },
        };
        transfer.Actions.Add(new ActionDto { Oid = 1, Name = "Book", Plugin = "Sales", Connector = "Db", Actionpath = "a/b", Timeout = 30, ActionType = 2, Imported = true });
        transfer.Icons.Add(new IconDto { Name = "Star", Format = "svg", Data = "PHN2Zz4=", Plugin = "Sales", MaterialIconName = "star" });
        transfer.Metadatas.Add(new MetadataDto { Name = "M", AutomaticRefresh = 60, DescriptionColumn = "Text", IsCore = true });
        transfer.ControlLayouts.Add(new ControlLayoutDto { Name = "L", User = Guid.NewGuid(), Workstation = "WS1" });
        transfer.Settings.Add(new SettingDto { Name = "S", Category = "C", Subcategory = "Sub", Path = "P", Value = "V", Type = "T", Control = "Ctl" });
        transfer.ControlContexts.Add(new ControlContextDto { Name = "Ctx", Control = "Grid", Identifier = "Id", Column = "Col", Trigger = 1, Action = 2 });

        // The payload is taken while Imported is still true on Plugin and on the first action.
        var back = MessagePackSerializer.Deserialize<SiPluginTransferDto>(MessagePackSerializer.Serialize(transfer));

        // Ignore runs only after serialization, so the expected side has Imported cleared while
        // the payload did not; comparing Newtonsoft JSON text checks every public property of
        // every element at once.
        Assert.Equal(Newtonsoft.Json.JsonConvert.SerializeObject(Ignore(transfer)), Newtonsoft.Json.JsonConvert.SerializeObject(back));
        // IconDto's Plugin (key 6) is the base record's Plugin (key 3).
        Assert.Equal(("Sales", "Sales"), (((ITransferDto)back.Icons[0]).Plugin, back.Icons[0].Plugin));
        // Imported was true when serialized, yet both come back false.
        Assert.False(back.Plugin.Imported);
        Assert.False(back.Actions[0].Imported);
    }

    [Fact]
    public void NewTransferHasEmptyLists()
    {
        // Every public property except Plugin is cast to IList, so a new property that is not a
        // list would fail the cast here.
        var lists = typeof(SiPluginTransferDto).GetProperties().Where(p => p.Name != "Plugin").Select(p => (IList)p.GetValue(new SiPluginTransferDto())).ToList();

        // 37 is the number of list properties; adding or removing one must change this count.
        Assert.Equal(37, lists.Count);
        Assert.All(lists, l => Assert.Empty(l));
    }

    // Imported does not travel, so the expected payload has it false.
    private static SiPluginTransferDto Ignore(SiPluginTransferDto transfer)
    {
        // Changes the given instance in place and returns it, so the original transfer is altered
        // by this call.
        transfer.Plugin.Imported = false;
        transfer.Actions[0].Imported = false;
        return transfer;
    }
}
