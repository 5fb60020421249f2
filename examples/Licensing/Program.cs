/*
 * Runs the licensing client once against a server. It builds the client through dependency
 * injection from the four arguments, then prints the machine fingerprint and the local validation
 * result. After that it tries online activation with the order token and verifies online. A
 * refused activation is caught and printed, so the verify step still runs after it; a wrong
 * argument count returns 2 before anything is built.
 */
using System;
using System.Threading.Tasks;
using Microsoft.Extensions.DependencyInjection;
using Selriria.Licensing;
using Selriria.Licensing.Activation;
using Selriria.Licensing.DependencyInjection;

namespace Selriria.Licensing.Example;

/// <summary>
/// Uses the licensing library as a host product would.
/// Usage: SERVER_BASE_URL PRODUCT_SKU STORE_DIRECTORY ORDER_TOKEN
/// </summary>
internal static class Program
{
    private static async Task<int> Main(string[] args)
    {
        if (args.Length != 4)
        {
            Console.Error.WriteLine("Usage: SERVER_BASE_URL PRODUCT_SKU STORE_DIRECTORY ORDER_TOKEN");
            return 2;
        }

        using var services = new ServiceCollection()
            .AddSelririaLicensing(o =>
            {
                o.ServerBaseUrl = new Uri(args[0]);
                o.ProductSku = args[1];
                o.StoreDirectory = args[2];
            })
            .BuildServiceProvider();
        var licensing = services.GetRequiredService<LicensingClient>();

        Console.WriteLine("Fingerprint:  " + licensing.GetFingerprint());
        var result = licensing.Validate();
        // License is read only when IsValid is true, and the null-forgiving operator asserts that
        // it is set in that case.
        Console.WriteLine("Validate():   " + (result.IsValid ? "valid, serial " + result.License!.Serial : "invalid (" + result.Reason + ")"));

        try
        {
            var license = await licensing.ActivateAsync(args[3], args[1], null!, default);
            Console.WriteLine("Activation:   licensed, serial " + license.Serial);
        }
        catch (LicensingActivationException ex)
        {
            Console.WriteLine($"Activation:   refused, {ex.StatusCode} {ex.ProblemTitle}");
        }

        try
        {
            var verify = await licensing.VerifyOnlineAsync(default);
            Console.WriteLine($"Verify:       valid={verify.Valid}, reason={verify.Reason}");
        }
        catch (LicensingActivationException ex)
        {
            Console.WriteLine($"Verify:       refused, {ex.StatusCode} {ex.ProblemTitle}");
        }
        catch (InvalidOperationException ex)
        {
            Console.WriteLine("Verify:       " + ex.Message);
        }
        return 0;
    }
}
