/*
 * Immutable request and response records for starting enrollment from a PEM CSR, exchanging a
 * device code, and looking up or confirming pairing by user code.
 */
using StreamJsonRpc;

namespace quareLin.Contracts;

/// <summary>
/// DisplayName and Replaces are optional and default to null.
/// </summary>
public sealed record DeviceEnrollStartRequest(
    string CsrPem,
    string? DisplayName = null,
    GatewayReplacement? Replaces = null);

public sealed record DeviceEnrollStartResponse(
    string DeviceCode,
    string UserCode,
    int ExpiresInSeconds,
    int IntervalSeconds,
    string VerificationUri);

public sealed record DeviceEnrollTokenRequest(
    string DeviceCode);

/// <summary>
/// Reason is optional and defaults to null.
/// </summary>
public sealed record DeviceEnrollError(
    string Error,
    string? Reason = null);

public sealed record PairLookupRequest(
    string UserCode);

public sealed record PairLookupResponse(
    string DisplayName,
    DateTimeOffset RequestedAt,
    string RequestedFrom);

public sealed record PairConfirmRequest(
    string UserCode);

public sealed record PairConfirmResponse(
    string GatewayId,
    string DisplayName);
