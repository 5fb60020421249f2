/*
 * Verifies compact RS256 JSON Web Tokens against one RSA public key and reports a VerifyOutcome
 * holding either a short error code or the payload claims. The checks run in a fixed order:
 * segment count and Base64url/JSON decoding, then the alg header, then the signature over the
 * ASCII header.payload text, then the issuer, then exp and nbf with a two-minute tolerance. The
 * first failure is returned. Only after every check passes is the payload converted into a claims
 * dictionary.
 */
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Selriria.Licensing.Jwt
{
    public sealed class VerifyOutcome
    {
        public bool Success { get; }
        public string? Error { get; }
        public IDictionary<string, object>? Claims { get; }

        private VerifyOutcome(bool ok, string? err, IDictionary<string, object>? claims)
        { Success = ok; Error = err; Claims = claims; }

        /// <summary>
        /// A successful outcome carries claims and no error; a failed one carries an error code and
        /// null claims.
        /// </summary>
        public static VerifyOutcome Ok(IDictionary<string, object> claims) => new(true, null, claims);
        public static VerifyOutcome Fail(string err) => new(false, err, null);
    }

    public sealed partial class JwtVerifier
    {
        private readonly RSA _publicKey;
        /// <summary>Toleranz für exp/nbf-Prüfung, um kleine Uhrendifferenzen zwischen
        /// dem Server (der die Zeitstempel signiert) und diesem Client auszugleichen.</summary>
        private static readonly TimeSpan ClockSkew = TimeSpan.FromMinutes(2);
        public JwtVerifier(RSA publicKey) => _publicKey = publicKey ?? throw new ArgumentNullException(nameof(publicKey));

        public VerifyOutcome Verify(string jwt)
        {
            if (string.IsNullOrWhiteSpace(jwt)) return VerifyOutcome.Fail("invalid");
            var parts = jwt.Split('.');
            // Exactly three dot-separated segments are required, so a two-segment unsigned token
            // or a token with extra segments is rejected.
            if (parts.Length != 3) return VerifyOutcome.Fail("invalid");

            JObject header, payload;
            byte[] signature;
            try
            {
                header = JObject.Parse(Encoding.UTF8.GetString(Base64UrlDecode(parts[0])));
                payload = JObject.Parse(Encoding.UTF8.GetString(Base64UrlDecode(parts[1])));
                signature = Base64UrlDecode(parts[2]);
            }
            catch { return VerifyOutcome.Fail("invalid"); }

            // Any algorithm other than RS256, including a missing alg, is rejected before the key
            // is used, so the header cannot select a different algorithm.
            if (!string.Equals((string?)header["alg"], "RS256", StringComparison.Ordinal))
                return VerifyOutcome.Fail("bad_signature");

            // The signature covers the original encoded segments, not re-serialized JSON.
            var signingInput = Encoding.ASCII.GetBytes(parts[0] + "." + parts[1]);
            bool sigOk;
            try { sigOk = _publicKey.VerifyData(signingInput, signature, HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1); }
            catch { sigOk = false; }
            if (!sigOk) return VerifyOutcome.Fail("bad_signature");

            // Issuer and time claims are trusted only after the signature has passed.
            if (!string.Equals((string?)payload["iss"], LicenseClaimNames.ExpectedIssuer, StringComparison.Ordinal))
                return VerifyOutcome.Fail("wrong_issuer");

            var now = DateTimeOffset.UtcNow;
            var exp = ReadUnixTime(payload, "exp");
            // A missing exp or nbf skips that check. Example: with exp at 10:00:00 UTC the token
            // still passes at 10:02:00 and fails after that.
            if (exp != null && now > exp.Value + ClockSkew) return VerifyOutcome.Fail("expired");
            var nbf = ReadUnixTime(payload, "nbf");
            if (nbf != null && now < nbf.Value - ClockSkew) return VerifyOutcome.Fail("not_yet_valid");

            // If ToClrObject does not yield a dictionary, an empty claims dictionary is returned.
            return VerifyOutcome.Ok(ToClrObject(payload) as IDictionary<string, object> ?? new Dictionary<string, object>());
        }

        private static DateTimeOffset? ReadUnixTime(JObject payload, string name)
        {
            var tok = payload[name];
            if (tok is null || tok.Type == JTokenType.Null) return null;
            // Integer tokens are read directly. Any other type, such as a numeric string, is
            // parsed from its text.
            return DateTimeOffset.FromUnixTimeSeconds(tok.Type == JTokenType.Integer ? tok.Value<long>() : long.Parse(tok.ToString()));
        }

        private static byte[] Base64UrlDecode(string s)
        {
            s = s.Replace('-', '+').Replace('_', '/');
            // Restores stripped padding: a remainder of 3 gets one '=' and a remainder of 2 gets
            // two. A remainder of 1 is not valid Base64, so FromBase64String throws and Verify
            // reports "invalid".
            switch (s.Length % 4) { case 2: s += "=="; break; case 3: s += "="; break; }
            return Convert.FromBase64String(s);
        }
    }
}
