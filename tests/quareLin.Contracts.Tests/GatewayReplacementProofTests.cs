/*
 * Exercises GatewayReplacementProof, in which a gateway's current ECDSA certificate signs its id
 * and a new CSR, stamped with a time. Create needs the certificate's ECDSA private key and throws
 * without one. Check returns null on success or a reason string, and Verify gives the matching
 * bool. The tests build throwaway self-signed certificates and CSRs with fresh keys around one
 * fixed instant, so the timing cases are exact.
 */
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using quareLin.Contracts;
using Xunit;

namespace quareLin.Contracts.Tests;

public class GatewayReplacementProofTests
{
    /// <summary>
    /// A fixed instant makes the 15-minute boundaries in the timing cases exact instead of
    /// dependent on when the test runs.
    /// </summary>
    private static readonly DateTimeOffset Now = new(2026, 12, 14, 12, 0, 0, TimeSpan.Zero);

    private static X509Certificate2 EcCertificate()
    {
        using var key = ECDsa.Create(ECCurve.NamedCurves.nistP256);
        var request = new CertificateRequest("CN=old-gateway", key, HashAlgorithmName.SHA256);
        return request.CreateSelfSigned(Now.AddDays(-1), Now.AddDays(30));
    }

    private static X509Certificate2 RsaCertificate()
    {
        using var key = RSA.Create(2048);
        var request = new CertificateRequest("CN=rsa-gateway", key, HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1);
        return request.CreateSelfSigned(Now.AddDays(-1), Now.AddDays(30));
    }

    private static string Csr()
    {
        using var key = ECDsa.Create(ECCurve.NamedCurves.nistP256);
        // Each call makes a new key, so a second Csr() call yields a different request, which the
        // wrong-CSR case relies on.
        return new CertificateRequest("CN=new-gateway", key, HashAlgorithmName.SHA256).CreateSigningRequestPem();
    }

    [Fact]
    public void Create_GivesProofThatVerifies()
    {
        using var certificate = EcCertificate();
        var csr = Csr();

        var proof = GatewayReplacementProof.Create("gw-1", certificate, csr, Now);

        Assert.Equal("gw-1", proof.GatewayId);
        Assert.Null(GatewayReplacementProof.Check(proof, certificate, csr, Now));
        // Fourteen minutes after the proof's timestamp is still inside the 15-minute age limit.
        Assert.True(GatewayReplacementProof.Verify(proof, certificate, csr, Now.AddMinutes(14)));
    }

    [Theory]
    [InlineData(-16, "clock_skew")] // timestamp more than 15 minutes ahead
    [InlineData(16, "expired_proof")] // timestamp more than 15 minutes behind
    public void Check_RefusesTimestampOutsideMaxAge(int minutesLater, string reason)
    {
        using var certificate = EcCertificate();
        var csr = Csr();
        var proof = GatewayReplacementProof.Create("gw-1", certificate, csr, Now);

        Assert.Equal(reason, GatewayReplacementProof.Check(proof, certificate, csr, Now.AddMinutes(minutesLater)));
        Assert.False(GatewayReplacementProof.Verify(proof, certificate, csr, Now.AddMinutes(minutesLater)));
    }

    [Fact]
    public void Check_GivesInvalidSignature_ForAnotherCsrKeyChangedIdGarbageOrNonEcdsaCertificate()
    {
        using var certificate = EcCertificate();
        using var rsaCertificate = RsaCertificate();
        var csr = Csr();
        var proof = GatewayReplacementProof.Create("gw-1", certificate, csr, Now);

        Assert.Equal("invalid_signature", GatewayReplacementProof.Check(proof, certificate, Csr(), Now));
        Assert.Equal("invalid_signature", GatewayReplacementProof.Check(proof with { GatewayId = "gw-2" }, certificate, csr, Now));
        // A signature that isn't valid Base64 gets the same reason as a wrong one instead of an
        // exception.
        Assert.Equal("invalid_signature", GatewayReplacementProof.Check(proof with { Signature = "not*base64" }, certificate, csr, Now));
        // An RSA certificate has no ECDSA public key, and Check reports this as invalid_signature
        // too.
        Assert.Equal("invalid_signature", GatewayReplacementProof.Check(proof, rsaCertificate, csr, Now));
    }

    [Fact]
    public void Create_Throws_ForCertificateWithoutEcdsaPrivateKey()
    {
        using var rsaCertificate = RsaCertificate();
        using var certificate = EcCertificate();
        // Loading only the DER bytes gives the same certificate without its private key.
        using var publicOnly = X509CertificateLoader.LoadCertificate(certificate.RawData);

        Assert.Throws<InvalidOperationException>(() => GatewayReplacementProof.Create("gw-1", rsaCertificate, Csr(), Now));
        Assert.Throws<InvalidOperationException>(() => GatewayReplacementProof.Create("gw-1", publicOnly, Csr(), Now));
    }
}
