// Stand-in for the public TLS certificates of the app's hosts: a CA of the server's own issues one per host at run time.

using System;
using System.Collections.Concurrent;
using System.IO;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;

namespace BackendStandIn
{
    /// <summary>
    /// Keeps the CA in {dir}/ca.pfx (with its key) and {dir}/ca.cer (public, PEM), creating both on first use, and
    /// issues a certificate for each host name a client asks for.
    /// </summary>
    public sealed class Certificates
    {
        readonly X509Certificate2 _ca;
        readonly ConcurrentDictionary<string, X509Certificate2> _issued = new ConcurrentDictionary<string, X509Certificate2>(StringComparer.OrdinalIgnoreCase);

        public Certificates(string dir)
        {
            Directory.CreateDirectory(dir);
            var pfxPath = Path.Combine(dir, "ca.pfx");
            CaCertificatePath = Path.Combine(dir, "ca.cer");
            if (!File.Exists(pfxPath))
            {
                using (var key = ECDsa.Create(ECCurve.NamedCurves.nistP256))
                {
                    var request = new CertificateRequest("CN=Events backend stand-in CA", key, HashAlgorithmName.SHA256);
                    request.CertificateExtensions.Add(new X509BasicConstraintsExtension(true, false, 0, true));
                    request.CertificateExtensions.Add(new X509KeyUsageExtension(X509KeyUsageFlags.KeyCertSign | X509KeyUsageFlags.CrlSign, true));
                    request.CertificateExtensions.Add(new X509SubjectKeyIdentifierExtension(request.PublicKey, false));
                    using (var created = request.CreateSelfSigned(DateTimeOffset.UtcNow.AddDays(-1), DateTimeOffset.UtcNow.AddYears(10)))
                    {
                        // Written aside and moved in, so that servers starting together all end up with the same CA.
                        var temporary = pfxPath + "." + Guid.NewGuid().ToString("N");
                        File.WriteAllBytes(temporary, created.Export(X509ContentType.Pkcs12));
                        try { File.Move(temporary, pfxPath, false); }
                        catch (IOException) { File.Delete(temporary); }
                    }
                }
            }
            _ca = X509CertificateLoader.LoadPkcs12FromFile(pfxPath, null, X509KeyStorageFlags.Exportable);
            // Written aside and moved in too, so that a server starting beside a running one never shows it half written.
            var pemAside = CaCertificatePath + "." + Guid.NewGuid().ToString("N");
            File.WriteAllText(pemAside, CaPem);
            File.Move(pemAside, CaCertificatePath, true);
        }

        public X509Certificate2 CaCertificate => X509CertificateLoader.LoadCertificate(_ca.RawData);

        public string CaCertificatePath { get; }

        public string CaPem => _ca.ExportCertificatePem() + "\n";

        public X509Certificate2 For(string host)
        {
            return _issued.GetOrAdd(host, Issue);
        }

        X509Certificate2 Issue(string host)
        {
            using (var key = ECDsa.Create(ECCurve.NamedCurves.nistP256))
            using (var caKey = _ca.GetECDsaPrivateKey())
            {
                var request = new CertificateRequest("CN=" + host, key, HashAlgorithmName.SHA256);
                var names = new SubjectAlternativeNameBuilder();
                names.AddDnsName(host);
                request.CertificateExtensions.Add(names.Build());
                request.CertificateExtensions.Add(new X509BasicConstraintsExtension(false, false, 0, false));
                request.CertificateExtensions.Add(new X509KeyUsageExtension(X509KeyUsageFlags.DigitalSignature | X509KeyUsageFlags.KeyEncipherment, false));
                request.CertificateExtensions.Add(new X509EnhancedKeyUsageExtension(new OidCollection { new Oid("1.3.6.1.5.5.7.3.1") }, false));
                request.CertificateExtensions.Add(X509AuthorityKeyIdentifierExtension.CreateFromCertificate(_ca, true, false));
                var serial = new byte[12];
                RandomNumberGenerator.Fill(serial);
                serial[0] &= 0x7F;
                var notAfter = DateTimeOffset.UtcNow.AddYears(2);
                if (notAfter > _ca.NotAfter) notAfter = _ca.NotAfter;
                using (var signed = request.Create(_ca.SubjectName, X509SignatureGenerator.CreateForECDsa(caKey), DateTimeOffset.UtcNow.AddDays(-1), notAfter, serial))
                using (var withKey = signed.CopyWithPrivateKey(key))
                {
                    // A round trip through PKCS#12 gives a certificate whose key SslStream can use on every platform.
                    return X509CertificateLoader.LoadPkcs12(withKey.Export(X509ContentType.Pkcs12), null);
                }
            }
        }
    }
}
