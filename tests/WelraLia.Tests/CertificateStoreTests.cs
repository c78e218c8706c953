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

        private static bool Validate(X509Certificate2 certificate)
        {
            string saved = CertificateStore.HostName;
            try
            {
                CertificateStore.HostName = "127.0.0.1";
                return CertificateStore.ValidateCertificate(null, certificate, null, SslPolicyErrors.RemoteCertificateChainErrors);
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

        [Fact]
        public void ValidateCertificate_ForeignSelfSigned_Refused()
        {
            using RSA key = RSA.Create(2048);
            CertificateRequest request = new CertificateRequest("CN=127.0.0.1, O=Foreign", key, HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1);
            using X509Certificate2 foreign = request.CreateSelfSigned(DateTimeOffset.UtcNow.AddDays(-1), DateTimeOffset.UtcNow.AddDays(30));
            // The name matches, so only the chain can refuse it.
            Assert.Contains("CN=127.0.0.1,", foreign.Subject);

            Assert.False(Validate(foreign));
        }
    }
}
