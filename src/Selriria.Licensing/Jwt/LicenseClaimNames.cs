/*
 * Constant JWT claim names for license tokens, plus an expected issuer value and current schema
 * version.
 */
namespace Selriria.Licensing.Jwt;

public static class LicenseClaimNames
{
    /// <summary>
    /// These five and Audience are registered JWT claim names; the others are custom to this code.
    /// </summary>
    public const string Issuer = "iss";
    public const string Subject = "sub";
    public const string IssuedAt = "iat";
    public const string Expires = "exp";
    public const string JwtId = "jti";
    /// <summary>
    /// Custom hwid name, not a registered JWT claim.
    /// </summary>
    public const string Fingerprint = "hwid";
    public const string Customer = "cust";
    public const string Product = "prod";
    public const string Audience = "aud";
    public const string Features = "feat";
    public const string LicenseType = "lic";
    public const string SchemaVersion = "ver";
    public const string ExpectedIssuer = "https://license.vendor.example";
    public const int CurrentVersion = 1;
}
