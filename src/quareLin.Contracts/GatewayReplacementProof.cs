/*
 * Builds and checks a signed proof that a gateway enrolling with a new CSR holds the private key
 * of an earlier gateway's certificate. Create and Check each rebuild the same message through
 * Message, binding the old gateway ID, the new CSR's public key and a timestamp. Changing that
 * message format invalidates every proof made under the old one.
 */
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text;

namespace quareLin.Contracts;

public static class GatewayReplacementProof
{
    public const string Domain = "selriria-gateway-replace-v1";
    public static readonly TimeSpan MaxAge = TimeSpan.FromMinutes(15);

    public static byte[] Message(string oldGatewayId, string csrPem, long timestamp)
    {
        var csr = CertificateRequest.LoadSigningRequestPem(
            csrPem,
            HashAlgorithmName.SHA256,
            CertificateRequestLoadOptions.SkipSignatureValidation);
        // Only the CSR's public key is bound, as lowercase hex SHA-256 of its
        // SubjectPublicKeyInfo; the CSR's own signature is not checked here.
        var publicKeyHash = Convert.ToHexString(SHA256.HashData(csr.PublicKey.ExportSubjectPublicKeyInfo())).ToLowerInvariant();
        return Encoding.UTF8.GetBytes($"{Domain}\n{oldGatewayId}\n{publicKeyHash}\n{timestamp}");
    }

    public static GatewayReplacement Create(
        string oldGatewayId,
        X509Certificate2 certificateWithKey,
        string csrPem,
        DateTimeOffset now)
    {
        using var key = certificateWithKey.GetECDsaPrivateKey()
            ?? throw new InvalidOperationException("The certificate has no ECDSA private key.");
        // Whole seconds since the Unix epoch, the unit Check compares in.
        var timestamp = now.ToUnixTimeSeconds();
        var signature = key.SignData(Message(oldGatewayId, csrPem, timestamp), HashAlgorithmName.SHA256);
        return new GatewayReplacement(
            oldGatewayId,
            certificateWithKey.ExportCertificatePem(),
            timestamp,
            Convert.ToBase64String(signature));
    }

    public static bool Verify(
        GatewayReplacement proof,
        X509Certificate2 oldCertificate,
        string csrPem,
        DateTimeOffset now) => Check(proof, oldCertificate, csrPem, now) is null;

    public static string? Check(
        GatewayReplacement proof,
        X509Certificate2 oldCertificate,
        string csrPem,
        DateTimeOffset now)
    {
        var current = now.ToUnixTimeSeconds();
        var max = (long)MaxAge.TotalSeconds;
        // The window is inclusive: with now at 10000 and max 900, timestamps 9100 through 10900
        // pass, 10901 is clock skew and 9099 is expired.
        if (proof.Timestamp > current + max)
        {
            return ReplacementRejectedReasons.ClockSkew;
        }
        if (proof.Timestamp < current - max)
        {
            return ReplacementRejectedReasons.ExpiredProof;
        }

        try
        {
            // A certificate without an ECDSA key gives null here and is reported as a bad
            // signature.
            using var key = oldCertificate.GetECDsaPublicKey();
            if (key is null)
            {
                return ReplacementRejectedReasons.InvalidSignature;
            }
            var signature = Convert.FromBase64String(proof.Signature);
            return key.VerifyData(
                Message(proof.GatewayId, csrPem, proof.Timestamp),
                signature,
                HashAlgorithmName.SHA256)
                ? null
                : ReplacementRejectedReasons.InvalidSignature;
        }
        catch (Exception ex) when (ex is FormatException or CryptographicException or ArgumentException)
        {
            // Malformed Base64, an unparsable CSR or a key error is returned as InvalidSignature
            // instead of reaching the caller.
            return ReplacementRejectedReasons.InvalidSignature;
        }
    }
}
