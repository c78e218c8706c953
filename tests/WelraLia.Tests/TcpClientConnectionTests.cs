/*
 * Tests TcpClientConnection against a real loopback listener that accepts a connection and closes
 * it at once. The test checks how reads behave after the remote end drops the link: exactly one
 * IOException, then quiet null results.
 */
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Xunit;

namespace Talvavio.Tests
{
    public class TcpClientConnectionTests
    {
        /// <summary>
        /// Against a listener that accepts and closes: the first read throws, the later ones
        /// return nothing instead of throwing on every poll.
        /// </summary>
        [Fact]
        public void ReadPortData_LinkClosedByPanel_ThrowsOnceThenReturnsNothing()
        {
            // Port 0 makes the OS assign a free port, which is read back from LocalEndpoint.
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            try
            {
                string port = ((IPEndPoint)listener.LocalEndpoint).Port.ToString();
                using TcpClientConnection connection = new TcpClientConnection("127.0.0.1", port, false, "closed");
                Assert.True(connection.OpenPort());
                // Closing the accepted socket from the server side simulates the panel dropping
                // the link.
                listener.AcceptTcpClient().Close();

                IOException error = null;
                Stopwatch watch = Stopwatch.StartNew();
                // Polls for up to 5 s, because noticing the closure can take a few reads. Every
                // read before the exception must return null.
                while (error == null && watch.ElapsedMilliseconds < 5000)
                {
                    try
                    {
                        Assert.Null(connection.ReadPortData());
                    }
                    catch (IOException e)
                    {
                        error = e;
                    }
                    Thread.Sleep(10);
                }
                Assert.NotNull(error);
                // After the one exception, further reads return null instead of throwing again.
                Assert.Null(connection.ReadPortData());
                Assert.Null(connection.ReadPortData());
            }
            finally
            {
                listener.Stop();
            }
        }
    }
}
