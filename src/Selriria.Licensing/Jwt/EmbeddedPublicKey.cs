/*
 * Loads the RSA public key that verifies license tokens from a PEM file embedded in this assembly.
 * It tries the underscore resource name first and then the hyphenated one. The PEM is parsed with
 * BouncyCastle, and the resulting modulus and exponent are imported into a new RSA instance that
 * the caller owns.
 */
using System;
using System.IO;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using Org.BouncyCastle.OpenSsl;
using Org.BouncyCastle.Crypto.Parameters;
using Org.BouncyCastle.Security;

namespace Selriria.Licensing.Jwt
{
    public static class EmbeddedPublicKey
    {
        private const string ResourceName = "Selriria.Licensing.Jwt.Keys.license_server_public.pem";
        public static RSA Load()
        {
            var asm = typeof(EmbeddedPublicKey).GetTypeInfo().Assembly;
            using var s = asm.GetManifestResourceStream(ResourceName)
                         ?? asm.GetManifestResourceStream("Selriria.Licensing.Jwt.Keys.license-server-public.pem")
                         ?? throw new FileNotFoundException("Embedded public key resource not found.");
            using var rdr = new StreamReader(s, Encoding.UTF8);
            using var sr = new StringReader(rdr.ReadToEnd());
            var pem = new PemReader(sr);
            // An empty or unparseable PEM gives a null object and is reported here. A PEM holding
            // anything other than RSA key parameters fails on the next check instead.
            var obj = pem.ReadObject() ?? throw new InvalidOperationException("Failed to parse embedded PEM public key.");
            RSAParameters parameters = obj is RsaKeyParameters rsa
                ? DotNetUtilities.ToRSAParameters(rsa)
                : throw new InvalidOperationException($"Embedded key is not an RSA public key (got {obj.GetType().Name}).");
            var r = RSA.Create();
            r.ImportParameters(parameters);
            return r;
        }
    }
}
