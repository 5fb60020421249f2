namespace quareLin.Contracts;

/// <summary>
/// One hosted site the access token may reach; Tenant is the value the other BoldBI calls take.
/// </summary>
public sealed record BoldBiSite(
    string Tenant);

/// <summary>
/// A site as the service keeps it; SyncEnabled is what SetBoldBiSyncAsync sets for the tenant.
/// </summary>
public sealed record BoldBiSiteState(
    string Tenant,
    bool SyncEnabled);

/// <summary>
/// A local data source as it is created or renamed in BoldBI: Name becomes NameInBoldBi of the
/// link, Key is the DataSourceInfo.Key the cloud passes to ExecuteQuery.
/// </summary>
public sealed record BoldBiDataSource(
    string Name,
    string Key);
