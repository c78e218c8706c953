/*
 * Wraps a SerialPort as an IConnection, using 8 data bits, no parity and one stop bit at the given
 * speed. ReadPortData returns only bytes that are already buffered, so the caller polls it instead
 * of blocking.
 */
using System.IO.Ports;

namespace Talvavio
{
    /// <summary>
    /// Serial line to the panel, 8 data bits, no parity, one stop bit.
    /// </summary>
    public class SerialPortConnection : IConnection
    {
        private readonly SerialPort port;
        private readonly string connectionText;

        public SerialPortConnection(string portName, int speed, string connectionText)
        {
            port = new SerialPort(portName, speed, Parity.None, 8, StopBits.One);
            this.connectionText = connectionText;
        }

        public string ConnectionText()
        {
            return connectionText;
        }

        public bool OpenPort()
        {
            port.Open();
            return port.IsOpen;
        }

        public void ClosePort()
        {
            port.Close();
        }

        public void SendData(byte[] buffer, int offset, int count)
        {
            port.Write(buffer, offset, count);
        }

        public byte[] ReadPortData()
        {
            // When the port is closed or nothing is waiting, the method returns null rather than
            // an empty array.
            int count = port.IsOpen ? port.BytesToRead : 0;
            if (count == 0)
            {
                return null;
            }
            byte[] data = new byte[count];
            count = port.Read(data, 0, count);
            // Read may return fewer bytes than BytesToRead reported, so the array is trimmed to
            // the bytes actually read. For example, 10 reported and 7 read gives a 7-byte array.
            return count == data.Length ? data : data[..count];
        }

        public void Dispose()
        {
            port.Dispose();
        }
    }
}
