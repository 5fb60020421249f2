namespace quareLin.Contracts;

/// <summary>
/// Snapshot of enrollment, certificate expiry, connection state and last error.
/// </summary>
public sealed record ServiceStatus(
    bool IsEnrolled,
    string? GatewayId,
    DateTimeOffset? CertificateNotAfter,
    bool IsConnected,
    string? LastError);
