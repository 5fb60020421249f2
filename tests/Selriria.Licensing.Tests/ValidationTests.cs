/*
 * Checks licensing from outside: a client reports no_license before anything is stored, then
 * jwt_invalid once a token signed by a foreign key is stored, while the verifier on the embedded
 * public key gives "invalid" for structurally broken tokens and "bad_signature" for well-formed
 * ones that fail verification.
 */
using System.Security.Cryptography;
using Selriria.Licensing.Jwt;
using Selriria.Licensing.Storage;
using Xunit;

namespace Selriria.Licensing.Tests;

public class ValidationTests
{
    [Fact]
    public void ValidateReportsNoLicenseThenInvalidToken()
    {
        var dir = Helpers.TempDir();
        var client = Helpers.Client(dir, "pro");
        Assert.Equal("no_license", client.Validate().Reason);

        // The token is written after the client exists, by a separate store on the same directory,
        // so the second Validate can only see it by reading storage again.
        new FileLicenseStore(dir).Save("pro", Helpers.ForeignToken("pro"));
        var result = client.Validate();
        Assert.False(result.IsValid);
        Assert.Equal("jwt_invalid", result.Reason);
        Assert.Null(result.License);
    }

    [Fact]
    public void ValidateWithoutSkuThrows() =>
        Assert.Throws<InvalidOperationException>(() => Helpers.Client(Helpers.TempDir(), "").Validate());

    [Theory]
    [InlineData("", "invalid")]
    [InlineData("a.b", "invalid")]
    [InlineData("e30.e30.e30.e30", "invalid")]
    [InlineData("e30.!!!.e30", "invalid")]
    [InlineData("eyJhbGciOiJIUzI1NiJ9.e30.AAAA", "bad_signature")] // {"alg":"HS256"}
    public void VerifierRefusesMalformedTokens(string jwt, string error) =>
        Assert.Equal(error, new JwtVerifier(EmbeddedPublicKey.Load()).Verify(jwt).Error);

    [Fact]
    public void VerifierRefusesTokenOfAnotherKey()
    {
        var outcome = new JwtVerifier(EmbeddedPublicKey.Load()).Verify(Helpers.ForeignToken("pro"));
        Assert.False(outcome.Success);
        Assert.Equal("bad_signature", outcome.Error);
    }
}
