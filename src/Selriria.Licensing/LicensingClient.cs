/*
 * Entry point that ties together hardware collection, fingerprinting, the activation server
 * client, the encrypted license store and local validation. Activation sends the current
 * fingerprint and components to the server, stores the returned token under the product SKU, then
 * validates it locally. Validate reads the stored token for the configured SKU and checks it
 * offline. VerifyOnlineAsync sends the stored license's serial and a fresh fingerprint to the
 * server. Local results must also match the expected product SKU.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Selriria.Licensing.Activation;
using Selriria.Licensing.Hardware;
using Selriria.Licensing.Jwt;
using Selriria.Licensing.Storage;
using Selriria.Licensing.Validation;

namespace Selriria.Licensing
{
    public sealed class LicensingClient
    {
        private readonly LicensingOptions _opts;
        private readonly IHardwareFingerprintProvider _hw;
        private readonly JwtVerifier _verifier;
        private readonly ActivationClient _activation;
        private readonly ILicenseStore _store;
        private readonly LicenseValidator _validator;

        public LicensingClient(LicensingOptions opts, IHardwareFingerprintProvider hw, JwtVerifier verifier,
                               ActivationClient activation, ILicenseStore store)
        {
            _opts = opts; _hw = hw; _verifier = verifier; _activation = activation; _store = store;
            // The validator shares the same verifier and hardware provider, so offline checks
            // compare the token's hwid with the same fingerprint computation that activation
            // sends.
            _validator = new LicenseValidator(verifier, hw);
        }

        public HardwareComponents GetComponents() => _hw.Collect();
        public string GetFingerprint() => FingerprintHasher.ComputeFull(GetComponents());

        public async Task<License> ActivateAsync(string orderToken, string productSku, string machineName, CancellationToken ct)
        {
            var comps = _hw.Collect();
            var fp = FingerprintHasher.ComputeFull(comps);
            var resp = await _activation.ActivateAsync(
                new ActivateRequest(orderToken, fp, comps, machineName ?? Environment.MachineName, productSku), ct).ConfigureAwait(false);
            await _store.SaveAsync(productSku, resp.Jwt, ct).ConfigureAwait(false);
            // The returned token must pass the signature, hardware and product checks; otherwise
            // activation throws with the failure reason.
            var result = CheckProduct(_validator.Validate(resp.Jwt), productSku);
            if (!result.IsValid) throw new InvalidOperationException("Server issued an invalid license: " + result.Reason);
            return result.License!;
        }

        public ValidationResult Validate()
        {
            // Only ProductSku from the options is used here, and an empty value throws before the
            // store is touched.
            var productSku = !string.IsNullOrEmpty(_opts.ProductSku)
                ? _opts.ProductSku
                : throw new InvalidOperationException("LicensingOptions.ProductSku must be set for Validate().");
            var jwt = _store.Load(productSku);
            // A missing stored file yields "no_license". Decryption errors thrown by the store are
            // not caught here.
            return jwt is null ? ValidationResult.Fail("no_license") : CheckProduct(_validator.Validate(jwt), productSku);
        }

        private static ValidationResult CheckProduct(ValidationResult result, string productSku)
        {
            // Only valid results are rechecked; failures pass through with their own reason.
            // Example: a license for "pro" satisfies "PRO" because the comparison ignores case.
            if (result.IsValid &&
                !string.Equals(result.License?.ProductSku, productSku, StringComparison.OrdinalIgnoreCase))
                return ValidationResult.Fail("product_mismatch");
            return result;
        }

        public async Task<VerifyResponse> VerifyOnlineAsync(CancellationToken ct)
        {
            var productSku = _opts.ProductSku!;
            var jwt = await _store.LoadAsync(productSku, ct).ConfigureAwait(false)
                      ?? throw new InvalidOperationException("No stored license to verify.");
            var result = _validator.Validate(jwt);
            // Local validation here only supplies the serial. If it fails, an empty serial is sent
            // instead of throwing.
            var serial = result.License?.Serial ?? "";
            var comps = _hw.Collect();
            var fp = FingerprintHasher.ComputeFull(comps);
            return await _activation.VerifyAsync(new VerifyRequest(serial, fp, comps), ct).ConfigureAwait(false);
        }
    }
}
