/*
 * Registers the licensing services in a Microsoft.Extensions.DependencyInjection container:
 * options, the platform fingerprint provider, the JWT verifier, the file store, a typed HttpClient
 * for ActivationClient, and a LicensingClient that assembles them all.
 */
using System;
using Microsoft.Extensions.DependencyInjection;
using Selriria.Licensing.Activation;
using Selriria.Licensing.Hardware;
using Selriria.Licensing.Jwt;
using Selriria.Licensing.Storage;

namespace Selriria.Licensing.DependencyInjection
{
    public static class LicensingServiceCollectionExtensions
    {
        public static IServiceCollection AddSelririaLicensing(
            this IServiceCollection services,
            Action<LicensingOptions> configure)
        {
            services.Configure(configure);
            services.AddSingleton<IHardwareFingerprintProvider>(_ => HardwareFingerprintFactory.Default());
            services.AddSingleton(_ => new JwtVerifier(EmbeddedPublicKey.Load()));
            // The license store lives in the configured opts.StoreDirectory.
            services.AddSingleton<ILicenseStore>(sp =>
            {
                // Options are read inside the factory at first resolution, so the configure
                // delegate registered above has already been applied by then.
                var opts = sp.GetRequiredService<Microsoft.Extensions.Options.IOptions<LicensingOptions>>().Value;
                return new FileLicenseStore(opts.StoreDirectory);
            });
            services.AddHttpClient<ActivationClient>((sp, http) =>
            {
                var opts = sp.GetRequiredService<Microsoft.Extensions.Options.IOptions<LicensingOptions>>().Value;
                http.BaseAddress = opts.ServerBaseUrl;
                // VerifyTimeout bounds every request this client sends, activation calls included.
                http.Timeout = opts.VerifyTimeout;
            });
            // As a singleton, LicensingClient keeps the one ActivationClient resolved when it is
            // first built, although typed clients are otherwise created anew on each resolution.
            services.AddSingleton<LicensingClient>(sp => new LicensingClient(
                sp.GetRequiredService<Microsoft.Extensions.Options.IOptions<LicensingOptions>>().Value,
                sp.GetRequiredService<IHardwareFingerprintProvider>(),
                sp.GetRequiredService<JwtVerifier>(),
                sp.GetRequiredService<ActivationClient>(),
                sp.GetRequiredService<ILicenseStore>()));
            return services;
        }
    }
}
