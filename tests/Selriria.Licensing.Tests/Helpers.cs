/*
 * Builds what the licensing tests share: unique temp paths, a LicensingClient obtained through
 * dependency injection as a host would get it, and compact RS256 tokens signed with a key of the
 * caller's choosing.
 */
using System.Security.Cryptography;
using System.Text;
using Microsoft.Extensions.DependencyInjection;
using Newtonsoft.Json;
using Selriria.Licensing;
using Selriria.Licensing.DependencyInjection;

namespace Selriria.Licensing.Tests;

internal static class Helpers
{
    /// <summary>
    /// Only names a path under the temp folder; nothing is created, and the GUID keeps repeated or
    /// parallel runs apart.
    /// </summary>
    public static string TempDir() => Path.Combine(Path.GetTempPath(), "selriria-tests", Guid.NewGuid().ToString("N"));

    /// <summary>The client as a host product gets it: through AddSelririaLicensing.</summary>
    public static LicensingClient Client(string storeDir, string sku, Uri? server = null) =>
        new ServiceCollection()
            .AddSelririaLicensing(o =>
            {
                o.StoreDirectory = storeDir;
                o.ProductSku = sku;
                if (server != null) o.ServerBaseUrl = server;
            })
            .BuildServiceProvider()
            .GetRequiredService<LicensingClient>();

    /// <summary>A compact JWT signed with the given key (never the licence server's).</summary>
    public static string Sign(RSA key, object header, object payload)
    {
        // Base64url without padding, as compact JWTs use: '=' trimmed, '+' and '/' replaced by '-'
        // and '_'.
        static string B64(byte[] b) => Convert.ToBase64String(b).TrimEnd('=').Replace('+', '-').Replace('/', '_');
        // Header and payload are serialized with Newtonsoft, so claim names appear exactly as
        // written in the anonymous objects.
        var input = B64(Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(header))) + "." +
                    B64(Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(payload)));
        // The signature covers the ASCII bytes of "header.payload" using SHA-256 with PKCS#1 v1.5
        // padding, the scheme RS256 names.
        return input + "." + B64(key.SignData(Encoding.ASCII.GetBytes(input), HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1));
    }

    /// <summary>A well-formed RS256 licence token with every claim, signed by a throw-away key.</summary>
    public static string ForeignToken(string sku)
    {
        // A fresh 2048-bit key per call, disposed on return, so no two tokens share a signer.
        using var key = RSA.Create(2048);
        // iat is now and exp an hour later, so the token is current when a test uses it.
        var now = DateTimeOffset.UtcNow.ToUnixTimeSeconds();
        return Sign(key, new { alg = "RS256", typ = "JWT" }, new
        {
            iss = Jwt.LicenseClaimNames.ExpectedIssuer, sub = "SER-1", prod = sku, lic = "full",
            hwid = "*", iat = now, exp = now + 3600,
        });
    }
}
