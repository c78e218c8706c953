using System;
using System.IO;
using System.Net.Security;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using Xunit;

namespace Talvavio.Tests
{
    /// <summary>
    /// CertificateStore.ValidateCertificate as the TLS client calls it for a panel at 127.0.0.1.
    /// </summary>
    public class CertificateStoreTests
    {
        /// <summary>
        /// Walks up from the build output directory to the nearest ancestor holding stubs/certs, so
        /// the lookup works at any output depth; it throws once the root has been passed with no
        /// match.
        /// </summary>
        private static string CertsFolder()
        {
            for (DirectoryInfo d = new DirectoryInfo(AppContext.BaseDirectory); d != null; d = d.Parent)
            {
                string certs = Path.Combine(d.FullName, "stubs", "certs");
                if (Directory.Exists(certs))
                {
                    return certs;
                }
            }
            throw new DirectoryNotFoundException("stubs/certs");
        }

        /// <summary>
        /// Sender and chain are passed as null, so the result can rest only on the certificate, the
        /// reported policy errors and CertificateStore.HostName; by default only chain errors are
        /// reported.
        /// </summary>
        private static bool Validate(X509Certificate2 certificate, string hostName = "127.0.0.1",
            SslPolicyErrors errors = SslPolicyErrors.RemoteCertificateChainErrors)
        {
            // HostName is static and shared, so it is restored in finally; otherwise one test's
            // host name, or an exception from ValidateCertificate, would leave a changed value for
            // the next test.
            string saved = CertificateStore.HostName;
            try
            {
                CertificateStore.HostName = hostName;
                return CertificateStore.ValidateCertificate(null, certificate, null, errors);
            }
            finally
            {
                CertificateStore.HostName = saved;
            }
        }

        [Fact]
        public void ValidateCertificate_StandInCertificate_Accepted()
        {
            using X509Certificate2 server = X509Certificate2.CreateFromPem(File.ReadAllText(Path.Combine(CertsFolder(), "server.pem")));

            Assert.True(Validate(server));
        }

        /// <summary>
        /// The bundled CA's certificate for this host, with the CN as the subject's only part.
        /// </summary>
        [Fact]
        public void ValidateCertificate_CnOnlySubject_Accepted()
        {
            string certs = CertsFolder();
            using X509Certificate2 ca = X509Certificate2.CreateFromPemFile(Path.Combine(certs, "ca.pem"), Path.Combine(certs, "ca.key"));
            using RSA key = RSA.Create(2048);
            // The subject holds only the CN. The certificate is signed with the CA's key over the
            // CA's own validity window, the widest window CertificateRequest.Create accepts for an
            // issuer.
            CertificateRequest request = new CertificateRequest("CN=127.0.0.1", key, HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1);
            using X509Certificate2 server = request.Create(ca, ca.NotBefore, ca.NotAfter, new byte[] { 1, 2, 3, 4 });

            Assert.True(Validate(server));
        }

        /// <summary>
        /// With no host name, a name mismatch the platform reports together with chain errors.
        /// </summary>
        [Fact]
        public void ValidateCertificate_PlatformNameMismatchWithChainErrors_Refused()
        {
            using X509Certificate2 server = X509Certificate2.CreateFromPem(File.ReadAllText(Path.Combine(CertsFolder(), "server.pem")));

            // An empty host name, with a name mismatch and chain errors reported together.
            Assert.False(Validate(server, "", SslPolicyErrors.RemoteCertificateNameMismatch | SslPolicyErrors.RemoteCertificateChainErrors));
        }

        [Fact]
        public void ValidateCertificate_ForeignSelfSigned_Refused()
        {
            using RSA key = RSA.Create(2048);
            // Self-signed, so nothing ties it to the bundled CA, although its name matches.
            CertificateRequest request = new CertificateRequest("CN=127.0.0.1, O=Foreign", key, HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1);
            using X509Certificate2 foreign = request.CreateSelfSigned(DateTimeOffset.UtcNow.AddDays(-1), DateTimeOffset.UtcNow.AddDays(30));
            // The name matches, so only the chain can refuse it.
            Assert.Contains("CN=127.0.0.1,", foreign.Subject);

            Assert.False(Validate(foreign));
        }
    }
}
