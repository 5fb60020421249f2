using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using quareLin.Contracts;

// Device user code: normalise and format what was typed on the command line.
var typed = args.Length > 0 ? string.Join(" ", args) : "bcdf-2345";
var normalized = DeviceUserCode.Normalize(typed);
Console.WriteLine(normalized is null
    ? $"\"{typed}\" is not a valid user code."
    : $"\"{typed}\" -> {normalized} -> {DeviceUserCode.Format(normalized)}");

// Replacement proof: the old gateway signs the new registration's CSR with its certificate key.
var now = DateTimeOffset.UtcNow;
using var oldKey = ECDsa.Create(ECCurve.NamedCurves.nistP256);
using var oldCertificate = new CertificateRequest("CN=old-gateway", oldKey, HashAlgorithmName.SHA256)
    .CreateSelfSigned(now.AddDays(-1), now.AddDays(30));
var csr = NewCsr();

var proof = GatewayReplacementProof.Create("gw-old", oldCertificate, csr, now);
Console.WriteLine($"Proof for {proof.GatewayId} at {proof.Timestamp}: verified = {GatewayReplacementProof.Verify(proof, oldCertificate, csr, now)}");
Console.WriteLine($"Same proof checked against another CSR: {GatewayReplacementProof.Check(proof, oldCertificate, NewCsr(), now) ?? "accepted"}");

static string NewCsr()
{
    using var key = ECDsa.Create(ECCurve.NamedCurves.nistP256);
    return new CertificateRequest("CN=new-gateway", key, HashAlgorithmName.SHA256).CreateSigningRequestPem();
}
