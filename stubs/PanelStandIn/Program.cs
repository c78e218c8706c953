// Stand-in for the fire-alarm control panel, for tests and tries on this machine; not the panel's firmware.
using System;
using System.IO;
using System.IO.Ports;
using System.Net;
using System.Net.Security;
using System.Net.Sockets;
using System.Security.Cryptography.X509Certificates;

namespace Talvavio
{
    /// <summary>
    /// Options of the stand-in; the panel's state that it answers from.
    /// </summary>
    public class PanelOptions
    {
        public int Port;
        public bool Ssl;
        public string CertDir = Path.Combine(AppContext.BaseDirectory, "certs");
        public string Serial;
        public int AccessCode;
        public string PairingKey = "";
        public ushort Alarms;
        public ushort Faults;
        public ushort Disabled;
        public ushort Outputs;
        public ushort Tests;
    }

    public static class Program
    {
        private const string Usage = "PanelStandIn (--port N [--ssl] [--cert-dir DIR] | --serial PATH) [--access-code N] [--pairing-key TEXT]"
            + " [--alarms N] [--faults N] [--disabled N] [--outputs N] [--tests N]";

        public static int Main(string[] args)
        {
            PanelOptions options = new PanelOptions();
            try
            {
                for (int i = 0; i < args.Length; i++)
                {
                    switch (args[i])
                    {
                        case "--port": options.Port = int.Parse(args[++i]); break;
                        case "--ssl": options.Ssl = true; break;
                        case "--cert-dir": options.CertDir = args[++i]; break;
                        case "--serial": options.Serial = args[++i]; break;
                        case "--access-code": options.AccessCode = int.Parse(args[++i]); break;
                        case "--pairing-key": options.PairingKey = args[++i]; break;
                        case "--alarms": options.Alarms = ushort.Parse(args[++i]); break;
                        case "--faults": options.Faults = ushort.Parse(args[++i]); break;
                        case "--disabled": options.Disabled = ushort.Parse(args[++i]); break;
                        case "--outputs": options.Outputs = ushort.Parse(args[++i]); break;
                        case "--tests": options.Tests = ushort.Parse(args[++i]); break;
                        default: throw new ArgumentException(args[i]);
                    }
                }
                if (options.Serial == null && options.Port == 0)
                {
                    throw new ArgumentException("--port or --serial");
                }
            }
            catch (Exception e)
            {
                Console.Error.WriteLine(e.Message);
                Console.Error.WriteLine(Usage);
                return 2;
            }

            Log.LogWriteFunction = item => Console.WriteLine(item.Text);

            if (options.Serial != null)
            {
                using SerialPort serialPort = new SerialPort(options.Serial, 38400, Parity.None, 8, StopBits.One);
                serialPort.Open();
                Console.WriteLine("Panel stand-in listening on " + options.Serial);
                new PanelSession(options, serialPort.BaseStream).Run();
                return 0;
            }

            X509Certificate2 certificate = options.Ssl
                ? X509Certificate2.CreateFromPemFile(Path.Combine(options.CertDir, "server.pem"), Path.Combine(options.CertDir, "server.key"))
                : null;
            TcpListener listener = new TcpListener(IPAddress.Loopback, options.Port);
            listener.Start();
            Console.WriteLine("Panel stand-in listening on 127.0.0.1:" + options.Port + (options.Ssl ? " (TLS)" : ""));

            // One client at a time; the next one is accepted after the last one ends.
            while (true)
            {
                using TcpClient client = listener.AcceptTcpClient();
                try
                {
                    Stream stream = client.GetStream();
                    if (certificate != null)
                    {
                        SslStream sslStream = new SslStream(stream);
                        sslStream.AuthenticateAsServer(certificate);
                        stream = sslStream;
                    }
                    new PanelSession(options, stream).Run();
                }
                catch (Exception e)
                {
                    Console.WriteLine("Connection ended: " + e.Message);
                }
            }
        }
    }
}
