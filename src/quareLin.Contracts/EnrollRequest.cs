/*
 * Request and response shapes for enrolling a gateway from a PEM CSR, optionally with a signed
 * proof that it replaces an earlier gateway.
 */
namespace quareLin.Contracts;

public sealed record EnrollRequest(
    string CsrPem,
    string? DisplayName = null,
    GatewayReplacement? Replaces = null);

public sealed record GatewayReplacement(
    string GatewayId,
    string CertificatePem,
    long Timestamp,
    string Signature);

public sealed record EnrollResponse(
    string GatewayId,
    string CertificatePem,
    string CaCertificatesPem,
    string? ReplacedGatewayId = null,
    string? ReplacementRejectedReason = null);
