/*
 * Turns a stored token into a ValidationResult. The JwtVerifier checks the signature, issuer and
 * time window; this class then binds the token to the current hardware and extracts the license
 * claims. The first failing step returns a Fail with a short reason code. Otherwise a License is
 * built from the claims plus the raw token.
 */
using System;
using System.Collections.Generic;
using Selriria.Licensing.Hardware;
using Selriria.Licensing.Jwt;

namespace Selriria.Licensing.Validation
{
    public sealed class LicenseValidator
    {
        private readonly JwtVerifier _verifier;
        private readonly IHardwareFingerprintProvider _hw;

        public LicenseValidator(JwtVerifier verifier, IHardwareFingerprintProvider hw)
        { _verifier = verifier; _hw = hw; }

        public ValidationResult Validate(string jwt)
        {
            var outcome = _verifier.Verify(jwt);
            // Any verifier error, such as expired or bad_signature, is collapsed into jwt_invalid.
            if (!outcome.Success) return ValidationResult.Fail("jwt_invalid");
            var claims = outcome.Claims;
            // The hardware check comes before the other claim checks, so a token without sub on a
            // different machine reports hwid_mismatch.
            if (!TryGetString(claims, "hwid", out var hwid)) return ValidationResult.Fail("missing_claim:hwid");
            // An hwid of "*" accepts any machine. Otherwise the live hardware is collected and
            // hashed on each call, and the result must equal the claim exactly.
            if (!string.Equals(hwid, "*", StringComparison.Ordinal))
            {
                var current = FingerprintHasher.ComputeFull(_hw.Collect());
                if (!string.Equals(hwid, current, StringComparison.Ordinal))
                    return ValidationResult.Fail("hwid_mismatch");
            }
            if (!TryGetString(claims, "sub", out var sub) ||
                !TryGetString(claims, "prod", out var prod) ||
                !TryGetString(claims, "lic", out var licType)) return ValidationResult.Fail("missing_claim");
            // iat and exp are mandatory here even though the verifier accepts a token without exp.
            if (!claims.TryGetValue("iat", out var iatObj) || !claims.TryGetValue("exp", out var expObj))
                return ValidationResult.Fail("missing_claim:timestamps");
            // A non-numeric string timestamp throws FormatException out of Validate.
            var iat = DateTimeOffset.FromUnixTimeSeconds(ToLong(iatObj));
            var exp = DateTimeOffset.FromUnixTimeSeconds(ToLong(expObj));
            var (custName, custEmail) = ReadCustomer(claims);
            var features = ReadFeatures(claims);
            // A missing aud leaves audience as an empty string.
            TryGetString(claims, "aud", out var audience);   // optional
            var license = new License(sub, prod, custName, custEmail, iat, exp, hwid, licType,
                                     audience ?? string.Empty, features, jwt);
            return ValidationResult.Ok(license);
        }

        private static bool TryGetString(IDictionary<string, object> claims, string name, out string value)
        {
            // A null value counts as missing. Non-string values are stringified, so a numeric sub
            // of 42 becomes "42".
            if (claims.TryGetValue(name, out var o) && o is not null)
            { value = o as string ?? o.ToString() ?? string.Empty; return true; }
            value = string.Empty; return false;
        }

        private static (string Name, string Email) ReadCustomer(IDictionary<string, object> claims)
        {
            if (!claims.TryGetValue("cust", out var o) || o is null) return (string.Empty, string.Empty);
            // cust must be a nested object. Any other shape, or a missing name or email key,
            // yields empty strings.
            if (o is IDictionary<string, object> d)
                return (d.TryGetValue("name", out var n) ? n?.ToString() ?? string.Empty : string.Empty,
                        d.TryGetValue("email", out var e) ? e?.ToString() ?? string.Empty : string.Empty);
            return (string.Empty, string.Empty);
        }

        private static IReadOnlyDictionary<string, object> ReadFeatures(IDictionary<string, object> claims)
        {
            var result = new Dictionary<string, object>();
            if (!claims.TryGetValue("feat", out var o) || o is null) return result;
            if (o is IDictionary<string, object> d)
            {
                // This is a shallow copy: the License gets its own dictionary, but nested values
                // are shared with the claims.
                var copy = new Dictionary<string, object>(d.Count);
                foreach (var kv in d) copy[kv.Key] = kv.Value!;
                return copy;
            }
            return result;
        }

        /// <summary>
        /// Handles long, int and numeric strings directly. Other values go through Convert.ToInt64,
        /// which rounds a double such as 1700000000.6 to 1700000001.
        /// </summary>
        private static long ToLong(object o) => o switch
        {
            long l => l,
            int i => i,
            string s => long.Parse(s),
            _ => Convert.ToInt64(o)
        };
    }
}
