/*
 * Immutable license data assembled by LicenseValidator from verified token claims. Serial comes
 * from sub, ProductSku from prod, LicenseType from lic and Fingerprint from hwid, which may be
 * "*". IssuedAt and ExpiresAt come from iat and exp, the customer details from cust and Features
 * from feat. RawJwt keeps the token the values came from.
 */
using System;
using System.Collections.Generic;

namespace Selriria.Licensing.Validation
{
    public sealed class License
    {
        public string Serial { get; }
        public string ProductSku { get; }
        public string CustomerName { get; }
        public string CustomerEmail { get; }
        public DateTimeOffset IssuedAt { get; }
        public DateTimeOffset ExpiresAt { get; }
        public string Fingerprint { get; }
        public string LicenseType { get; }
        /// <summary>Consuming-product slug ("aud" claim). Empty when the claim is absent.</summary>
        public string Audience { get; }
        public IReadOnlyDictionary<string, object> Features { get; }
        public string RawJwt { get; }

        /// <summary>
        /// Assigns every argument as given, without validation or copying.
        /// </summary>
        public License(string serial, string productSku, string customerName, string customerEmail,
                       DateTimeOffset issuedAt, DateTimeOffset expiresAt, string fingerprint, string licenseType,
                       string audience, IReadOnlyDictionary<string, object> features, string rawJwt)
        {
            Serial = serial; ProductSku = productSku; CustomerName = customerName; CustomerEmail = customerEmail;
            IssuedAt = issuedAt; ExpiresAt = expiresAt; Fingerprint = fingerprint; LicenseType = licenseType;
            Audience = audience; Features = features; RawJwt = rawJwt;
        }
    }
}
