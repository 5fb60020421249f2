/*
 * Immutable record that Newtonsoft.Json maps from snake_case JSON fields such as drift_warning and
 * exp.
 */
using Newtonsoft.Json;

namespace Selriria.Licensing.Activation;

public sealed record VerifyResponse(
    [property: JsonProperty("valid")] bool Valid,
    [property: JsonProperty("exp")] long? Exp,
    [property: JsonProperty("revoked")] bool Revoked,
    [property: JsonProperty("drift_warning")] bool DriftWarning,
    [property: JsonProperty("reason")] string? Reason);
