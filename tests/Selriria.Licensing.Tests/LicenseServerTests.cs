using System.Net;
using LicenseServer;
using Microsoft.AspNetCore.Builder;
using Selriria.Licensing.Activation;
using Selriria.Licensing.Hardware;
using Selriria.Licensing.Storage;
using Xunit;

namespace Selriria.Licensing.Tests;

/// <summary>Runs against the licence-server stand-in on 127.0.0.1 at a free port.</summary>
public class LicenseServerTests : IAsyncLifetime
{
    /// <summary>
    /// Port 0 lets the system choose a free port; the real address is read from Urls once the
    /// server has started.
    /// </summary>
    private readonly WebApplication _server = LicenseServerHost.Build(0);
    private readonly string _dir = Helpers.TempDir();
    private LicensingClient _client = null!;

    public async Task InitializeAsync()
    {
        await _server.StartAsync();
        // The trailing '/' makes relative request paths append to the base address instead of
        // replacing its last segment.
        _client = Helpers.Client(_dir, "pro", new Uri(_server.Urls.Single() + "/"));
    }

    public async Task DisposeAsync() => await _server.DisposeAsync();

    [Fact]
    public async Task ActivationIsRefusedAndNothingStored()
    {
        var ex = await Assert.ThrowsAsync<LicensingActivationException>(
            () => _client.ActivateAsync("ORDER-1", "pro", "host", default));
        // The refusal comes back as status 403 with the problem title kept apart from the message.
        Assert.Equal(403, ex.StatusCode);
        Assert.Equal("Activation refused", ex.ProblemTitle);
        // A new store over the same directory confirms the refused activation wrote no token.
        Assert.Null(new FileLicenseStore(_dir).Load("pro"));
    }

    [Fact]
    public async Task OnlineVerificationNeedsAStoredTokenAndSurfacesTheRefusal()
    {
        // With no stored token, verification fails with InvalidOperationException rather than a
        // licensing error.
        await Assert.ThrowsAsync<InvalidOperationException>(() => _client.VerifyOnlineAsync(default));

        // A well-formed token signed by a foreign key gets as far as the server, which refuses it.
        new FileLicenseStore(_dir).Save("pro", Helpers.ForeignToken("pro"));
        var ex = await Assert.ThrowsAsync<LicensingActivationException>(() => _client.VerifyOnlineAsync(default));
        Assert.Equal((403, "Verification refused"), (ex.StatusCode, ex.ProblemTitle));
        // The refusal names an empty serial together with the client's own fingerprint.
        Assert.Contains("Serial '' with fingerprint '" + _client.GetFingerprint() + "'", ex.Message);
    }

    [Fact]
    public async Task NonJsonErrorBodyKeepsRawTextWithoutTitle()
    {
        // The handler answers every request with 502 and plain text, so no server is needed.
        var http = new HttpClient(new Reply(HttpStatusCode.BadGateway, "upstream down")) { BaseAddress = new Uri("http://127.0.0.1/") };
        var ex = await Assert.ThrowsAsync<LicensingActivationException>(() => new ActivationClient(http)
            .VerifyAsync(new VerifyRequest("S", "F", new HardwareComponents("c", "m", "a")), default));
        Assert.Equal(502, ex.StatusCode);
        // A body that is not JSON leaves ProblemTitle null and its raw text ends up in the
        // message.
        Assert.Null(ex.ProblemTitle);
        Assert.Contains("upstream down", ex.Message);
    }

    /// <summary>
    /// Every send returns the given status and body, whatever the request.
    /// </summary>
    private sealed class Reply(HttpStatusCode status, string body) : HttpMessageHandler
    {
        protected override Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken ct) =>
            Task.FromResult(new HttpResponseMessage(status) { Content = new StringContent(body) });
    }
}
