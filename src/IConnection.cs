using System;

namespace Talvavio
{
    /// <summary>
    /// Transport under UniversalConnection.
    /// </summary>
    public interface IConnection : IDisposable
    {
        string ConnectionText();
        bool OpenPort();
        void ClosePort();
        void SendData(byte[] buffer, int offset, int count);
        /// <summary>
        /// The bytes that arrived since the last call, or null when none did.
        /// </summary>
        byte[] ReadPortData();
    }

    /// <summary>
    /// Listening transport; UniversalConnection only tests for it, and nothing creates one.
    /// </summary>
    public class TcpServerConnection
    {
    }
}
