// Stand-in for the licence server behind LicensingOptions.ServerBaseUrl (api/v1/activate and
// api/v1/verify, as posted by Selriria.Licensing.Activation.ActivationClient). It always refuses:
// HTTP 403 with a JSON problem body; it never issues a token and never answers valid.
using System.Text.Json;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;

namespace LicenseServer;

public static class LicenseServerHost
{
    /// <summary>Builds the stand-in on 127.0.0.1 at the given port (0 picks a free one).</summary>
    public static WebApplication Build(int port)
    {
        var builder = WebApplication.CreateBuilder();
        builder.WebHost.UseUrls($"http://127.0.0.1:{port}");
        var app = builder.Build();
        app.MapPost("/api/v1/activate", (JsonElement req) => Refuse("Activation refused",
            $"Order token '{Field(req, "order_token")}' for product '{Field(req, "product_sku")}' is not accepted."));
        app.MapPost("/api/v1/verify", (JsonElement req) => Refuse("Verification refused",
            $"Serial '{Field(req, "serial")}' with fingerprint '{Field(req, "fingerprint")}' is not confirmed."));
        return app;
    }

    private static IResult Refuse(string title, string detail) =>
        Results.Problem(title: title, detail: detail, statusCode: StatusCodes.Status403Forbidden);

    private static string Field(JsonElement req, string name) =>
        req.ValueKind == JsonValueKind.Object && req.TryGetProperty(name, out var v) ? v.ToString() : "";
}

internal static class Program
{
    // Usage: dotnet run --project stubs/LicenseServer -- PORT
    private static void Main(string[] args) => LicenseServerHost.Build(int.Parse(args[0])).Run();
}
