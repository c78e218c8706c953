/*
 * Drives UniversalConnection step by step through an in-memory IConnection, with the test calling
 * MainConnection, SendData and CheckPortData itself. The fake counts open attempts, records sent
 * bytes and hands out queued reads one per call. With it, the tests check the retry pause after a
 * failed open, dropping of sends while the port is closed, and reassembly of frames split across
 * reads.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using Xunit;

namespace Talvavio.Tests
{
    /// <summary>
    /// UniversalConnection driven by hand over a fake port.
    /// </summary>
    public class UniversalConnectionTests
    {
        private class FakeConnection : IConnection
        {
            public bool FailOpen;
            public int OpenCalls;
            /// <summary>
            /// Each entry is a copy of exactly the count bytes sent from offset, so tests can
            /// compare slices.
            /// </summary>
            public List<byte[]> Sent = new List<byte[]>();
            public Queue<byte[]> Reads = new Queue<byte[]>();

            public string ConnectionText() => "fake";

            public bool OpenPort()
            {
                OpenCalls++;
                if (FailOpen)
                {
                    throw new InvalidOperationException("no port");
                }
                return true;
            }

            public void ClosePort()
            {
            }

            public void SendData(byte[] buffer, int offset, int count)
            {
                Sent.Add(buffer.Skip(offset).Take(count).ToArray());
            }

            /// <summary>
            /// Each call dequeues one queued chunk; an empty queue yields null, meaning no data.
            /// </summary>
            public byte[] ReadPortData() => Reads.Count > 0 ? Reads.Dequeue() : null;

            public void Dispose()
            {
            }
        }

        /// <summary>
        /// Received frames reach the processMessage callback as an object that is cast to byte[]
        /// and appended to processed. With no list given, frames are discarded. The lost and error
        /// callbacks do nothing.
        /// </summary>
        private static UniversalConnection Create(FakeConnection fake, List<byte[]> processed = null)
        {
            return new UniversalConnection(fake,
                (c, o) => processed?.Add((byte[])o),
                lost => { },
                CieMessageClass.CheckForMessageUniversal,
                onError => { });
        }

        /// <summary>
        /// Waits out the real 5 s pause: no retry before it, one retry after it.
        /// </summary>
        [Fact]
        public void MainConnection_FailedOpen_RetriedOnlyAfterPause()
        {
            FakeConnection fake = new FakeConnection { FailOpen = true };
            using UniversalConnection connection = Create(fake);

            Stopwatch watch = Stopwatch.StartNew();
            // The first call tries to open and the fake throws. The exception is handled inside
            // UniversalConnection, and the immediate second call makes no new attempt.
            connection.MainConnection();
            connection.MainConnection();
            Assert.Equal(1, fake.OpenCalls);
            Assert.False(connection.IsOpen);

            fake.FailOpen = false;
            // Polls every 100 ms for up to 8 s. The second attempt must fall between 5000 and 8000
            // ms after the first.
            while (fake.OpenCalls < 2 && watch.ElapsedMilliseconds < 8000)
            {
                Thread.Sleep(100);
                connection.MainConnection();
            }
            Assert.Equal(2, fake.OpenCalls);
            Assert.InRange(watch.ElapsedMilliseconds, 5000, 8000);
            Assert.True(connection.IsOpen);
        }

        [Fact]
        public void SendData_WhilePortClosed_Dropped()
        {
            FakeConnection fake = new FakeConnection();
            using UniversalConnection connection = Create(fake);

            // The port was never opened, so nothing reaches the fake.
            connection.SendData(new byte[] { 1, 2, 3 }, 0, 3);
            Assert.Empty(fake.Sent);

            connection.MainConnection();
            // Offset 1 and count 2 of {1,2,3} must arrive as {2,3}.
            connection.SendData(new byte[] { 1, 2, 3 }, 1, 2);
            Assert.Equal(new[] { new byte[] { 2, 3 } }, fake.Sent);
        }

        /// <summary>
        /// A frame split over two reads is kept between them; the second read also carries a
        /// whole second frame, and both reach processMessage in order.
        /// </summary>
        [Fact]
        public void CheckPortData_CompleteFrames_HandedToProcessMessage()
        {
            byte[] first = ProtocolTests.VersionResponseFrame(2);
            byte[] second = ProtocolTests.VersionResponseFrame(0xFF);
            FakeConnection fake = new FakeConnection();
            List<byte[]> processed = new List<byte[]>();
            using UniversalConnection connection = Create(fake, processed);
            connection.MainConnection();

            // The first 6 bytes are an incomplete frame. The rest arrives in the next read,
            // together with a complete second frame.
            fake.Reads.Enqueue(first.Take(6).ToArray());
            fake.Reads.Enqueue(first.Skip(6).Concat(second).ToArray());

            // Returns true because data was read, yet nothing is processed until the frame is
            // complete.
            Assert.True(connection.CheckPortData());
            Assert.Empty(processed);
            Assert.True(connection.CheckPortData());
            Assert.Equal(new[] { first, second }, processed);
            // The queue is empty now, so there is no data and the result is false.
            Assert.False(connection.CheckPortData());
        }
    }
}
