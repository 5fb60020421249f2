/*
 * Immutable record tying a data source to BoldBi; ConnectionStale defaults false.
 */
using StreamJsonRpc;

namespace quareLin.Contracts;

public sealed record BoldBiLink(
    int DataSourceId,
    string Tenant,
    string BoldBiId,
    string NameInBoldBi,
    string LastError,
    bool ConnectionStale = false);
