/*
 * Opens a TCP connection with the timeouts from UniversalConnection and, when ssl is set, wraps
 * the stream in an SslStream. Sends are synchronous. Reads keep at most one ReadAsync pending and
 * poll it without blocking. OpenPort must succeed before SendData or ReadPortData can reach a
 * stream. ClosePort, which Dispose also calls, drops the pending read, the stream and the client.
 * A zero-byte read closes the port and throws.
 */
using System;
using System.IO;
using System.Net.Security;
using System.Net.Sockets;
using System.Threading.Tasks;

namespace Talvavio
{
    /// <summary>
    /// TCP client, with TLS when ssl is set; the server certificate is checked by
    /// CertificateStore.ValidateCertificate.
    /// </summary>
    public class TcpClientConnection : IConnection
    {
        private const int ReadBufferSize = 4096;

        private readonly string address;
        private readonly string port;
        private readonly bool ssl;
        private readonly string connectionText;
        private TcpClient client;
        private Stream stream;
        private readonly byte[] readBuffer = new byte[ReadBufferSize];
        private Task<int> pendingRead;

        public TcpClientConnection(string address, string port, bool ssl, string connectionText)
        {
            this.address = address;
            this.port = port;
            this.ssl = ssl;
            this.connectionText = connectionText;
        }

        public string ConnectionText()
        {
            return connectionText;
        }

        public bool OpenPort()
        {
            client = new TcpClient
            {
                ReceiveTimeout = UniversalConnection.ReadWriteTcpTimeoutMs,
                SendTimeout = UniversalConnection.ReadWriteTcpTimeoutMs,
            };
            // A port string that is not a number makes int.Parse throw. A connect that does not
            // finish within the timeout throws a TimeoutException whose text is address:port.
            if (!client.ConnectAsync(address, int.Parse(port)).Wait(UniversalConnection.ReadWriteTcpTimeoutMs))
            {
                throw new TimeoutException(address + ":" + port);
            }
            stream = client.GetStream();
            if (ssl)
            {
                // HostName is set before the handshake, because the validation callback runs
                // during AuthenticateAsClient.
                CertificateStore.HostName = address;
                SslStream sslStream = new SslStream(stream, false, CertificateStore.ValidateCertificate);
                stream = sslStream;
                sslStream.AuthenticateAsClient(address);
            }
            return true;
        }

        public void ClosePort()
        {
            // The pending task is dropped so that a later open starts a fresh read instead of one
            // left on the disposed stream.
            pendingRead = null;
            stream?.Dispose();
            stream = null;
            client?.Dispose();
            client = null;
        }

        public void SendData(byte[] buffer, int offset, int count)
        {
            stream.Write(buffer, offset, count);
        }

        /// <summary>
        /// One read is kept pending, so TLS data already decrypted is not left waiting. Once the
        /// panel closes the link, the stream is closed, and later reads return null until
        /// UniversalConnection restarts the port.
        /// </summary>
        public byte[] ReadPortData()
        {
            if (stream == null)
            {
                return null;
            }
            // The ??= operator starts a read only when none is pending. That read fills the shared
            // readBuffer, so the buffer is only read after the task has completed.
            pendingRead ??= stream.ReadAsync(readBuffer, 0, readBuffer.Length);
            if (!pendingRead.IsCompleted)
            {
                return null;
            }
            // GetResult rethrows a failed read's exception directly rather than wrapped in an
            // AggregateException.
            int count = pendingRead.GetAwaiter().GetResult();
            pendingRead = null;
            // A completed read of 0 bytes means the remote side closed the stream.
            if (count == 0)
            {
                ClosePort();
                throw new IOException(LocalizationData.GetLocalizedText(TEXT.Spojení_ukončeno));
            }
            // The bytes are copied out because the next ReadAsync reuses readBuffer.
            byte[] data = new byte[count];
            Array.Copy(readBuffer, data, count);
            return data;
        }

        public void Dispose()
        {
            ClosePort();
        }
    }
}
