/*
 * Settings for the licensing client: server address, store directory, verification timeout,
 * product SKU and an online-required flag.
 */
using System;
using Selriria.Licensing.Storage;

namespace Selriria.Licensing
{
    public sealed class LicensingOptions
    {
        public Uri ServerBaseUrl { get; set; } = new Uri("https://license.service.example");
        /// <summary>
        /// The default is computed when the options object is created, so SELRIRIA_LICENSE_DIR is
        /// read at that moment.
        /// </summary>
        public string StoreDirectory { get; set; } = FileLicenseStore.DefaultDirectory;
        public TimeSpan VerifyTimeout { get; set; } = TimeSpan.FromSeconds(5);

        /// <summary>Product SKU for this host. Required for Validate() and VerifyOnlineAsync().</summary>
        public string ProductSku { get; set; } = "";

        public bool RequireOnline { get; set; }
    }
}
