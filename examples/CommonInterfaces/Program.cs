/*
 * Writes a sample plugin transfer with MessagePack to the file named by the single argument, reads
 * it back and prints what came through the round trip. The records refer to each other by name:
 * each names its plugin "Sales", the query names connector "SalesDb", and the parameter and the
 * grid name query "OpenOrders".
 */
using MessagePack;
using Selriria.Common.Interfaces.Dto;
using Selriria.Common.Interfaces.Dto.DataLayer;

if (args.Length != 1)
{
    Console.Error.WriteLine("usage: dotnet run --project examples/CommonInterfaces -- FILE");
    return 1;
}

var transfer = new SiPluginTransferDto
{
    Plugin = new PluginDto { GUID = Guid.NewGuid(), Name = "Sales", Version = "1.0", Created = DateTime.UtcNow, Modified = DateTime.UtcNow },
};
transfer.Connectors.Add(new ConnectorDto { GUID = Guid.NewGuid(), Name = "SalesDb", Plugin = "Sales", ConnectorType = "SqlServer", ConnectionString = "Server=localhost;Database=Sales" });
transfer.Querys.Add(new QueryDto { GUID = Guid.NewGuid(), Name = "OpenOrders", Plugin = "Sales", Connector = "SalesDb", QueryString = "SELECT * FROM Orders WHERE Closed = @closed", Timeout = 30, MaxResults = 500 });
transfer.QueryParameters.Add(new QueryParameterDto { GUID = Guid.NewGuid(), Name = "closed", Plugin = "Sales", Query = "OpenOrders", DefaultValue = "0" });
transfer.Controls.Add(new ControlDto { GUID = Guid.NewGuid(), Name = "OrderGrid", Plugin = "Sales", Type = "Grid", Query = "OpenOrders", AllowUpdate = true });

File.WriteAllBytes(args[0], MessagePackSerializer.Serialize(transfer));
var back = MessagePackSerializer.Deserialize<SiPluginTransferDto>(File.ReadAllBytes(args[0]));

Console.WriteLine($"{args[0]}: {new FileInfo(args[0]).Length} bytes");
Console.WriteLine($"plugin {back.Plugin.Name} {back.Plugin.Version} ({back.Plugin.GUID}), created {back.Plugin.Created:u}");
// Every public property other than Plugin is treated as a list of ITransferDto, so a property of
// any other shape would fail the casts below.
foreach (var list in typeof(SiPluginTransferDto).GetProperties().Where(p => p.Name != "Plugin"))
{
    foreach (ITransferDto record in (System.Collections.IList)list.GetValue(back))
    {
        Console.WriteLine($"  {list.Name,-16} {record.Name,-12} {record.GetType().Name}");
    }
}
// The [0] lookups depend on the deserialised lists still holding the one record that was added to
// each above.
Console.WriteLine($"connection {back.Connectors[0].ConnectionString}; query {back.Querys[0].QueryString} (timeout {back.Querys[0].Timeout} s, max {back.Querys[0].MaxResults})");
return 0;
