/*
 * Starts a helper child process for tests and holds it until its captured output shows a ready
 * text; Dispose kills it. The private constructor does all the work: it redirects both streams,
 * feeds every line into one shared buffer, and polls that buffer. The factories choose the
 * executable, arguments and ready text. Tests can read the output collected so far at any time.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace Talvavio.Tests
{
    /// <summary>
    /// A child process of a test (the panel stand-in or socat), ready once its output says so;
    /// killed on Dispose.
    /// </summary>
    public sealed class StandInProcess : IDisposable
    {
        /// <summary>
        /// Upper bound for the readiness poll. A process that neither prints its ready text nor
        /// exits within 15 s makes the constructor throw.
        /// </summary>
        private const int ReadyWaitMs = 15000;

        private readonly Process process;
        /// <summary>
        /// Holds stdout and stderr lines interleaved in arrival order. The read callbacks run on
        /// other threads, so every access locks on this builder.
        /// </summary>
        private readonly StringBuilder output = new StringBuilder();

        private StandInProcess(string fileName, string arguments, string readyText)
        {
            ProcessStartInfo info = new ProcessStartInfo(fileName, arguments)
            {
                RedirectStandardOutput = true,
                RedirectStandardError = true,
                UseShellExecute = false,
            };
            process = new Process { StartInfo = info };
            // A null e.Data marks the end of a stream; Append drops it rather than writing an
            // empty line.
            process.OutputDataReceived += (s, e) => Append(e.Data);
            process.ErrorDataReceived += (s, e) => Append(e.Data);
            try
            {
                process.Start();
            }
            catch (Win32Exception e)
            {
                throw new InvalidOperationException(fileName + " cannot be started (is it installed? CI runs: apt-get install -y socat): " + e.Message, e);
            }
            // Only after these calls do the data events fire. Without them the buffer stays empty
            // and the wait below always times out.
            process.BeginOutputReadLine();
            process.BeginErrorReadLine();

            Stopwatch watch = Stopwatch.StartNew();
            // Polls every 50 ms. The text is searched in the whole buffer, so it may be split
            // across lines only if it falls inside one line.
            while (!Output.Contains(readyText))
            {
                if (process.HasExited || watch.ElapsedMilliseconds > ReadyWaitMs)
                {
                    // Includes everything captured so far, so a crash or a wrong argument shows up
                    // in the test failure.
                    throw new InvalidOperationException(fileName + " " + arguments + " is not ready:\n" + Output);
                }
                Thread.Sleep(50);
            }
        }

        public string Output
        {
            get
            {
                // Returns a snapshot copy, safe to search while the callbacks keep appending.
                lock (output)
                {
                    return output.ToString();
                }
            }
        }

        /// <summary>
        /// The built stand-in, dotnet PanelStandIn.dll with the given options.
        /// </summary>
        public static StandInProcess StandIn(string arguments)
        {
            // dotnet test names its host in DOTNET_HOST_PATH.
            string dotnet = Environment.GetEnvironmentVariable("DOTNET_HOST_PATH") ?? "dotnet";
            return new StandInProcess(dotnet, "\"" + StandInDll() + "\" " + arguments, "listening");
        }

        /// <summary>
        /// A pseudo-terminal pair whose ends are the links a and b.
        /// </summary>
        public static StandInProcess Socat(string a, string b)
        {
            // Each end is a raw pty without echo. The ready text is read from the diagnostic
            // output that the doubled -d enables, which the constructor captures from stderr as
            // well.
            return new StandInProcess("socat", "-d -d pty,raw,echo=0,link=" + a + " pty,raw,echo=0,link=" + b, "starting data transfer loop");
        }

        /// <summary>
        /// Binding to port 0 lets the OS pick an unused loopback port. The listener is stopped at
        /// once, so the port is only known to be free at that moment.
        /// </summary>
        public static int FreePort()
        {
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        /// <summary>
        /// stubs/PanelStandIn/bin/CONFIGURATION/TFM/PanelStandIn.dll, as built with this test assembly.
        /// </summary>
        private static string StandInDll()
        {
            // The trailing separator is trimmed so that Name yields the last folder. For a base of
            // .../tests/X/bin/Release/TFM/, tfm.Name is TFM and its parent's name, Release, is the
            // configuration.
            DirectoryInfo tfm = new DirectoryInfo(AppContext.BaseDirectory.TrimEnd(Path.DirectorySeparatorChar));
            string configuration = tfm.Parent.Name;
            // Walks up from the test output folder through every ancestor, so the stub is found
            // under whichever ancestor contains stubs/PanelStandIn, built with the same
            // configuration and TFM.
            for (DirectoryInfo dir = tfm; dir != null; dir = dir.Parent)
            {
                string dll = Path.Combine(dir.FullName, "stubs", "PanelStandIn", "bin", configuration, tfm.Name, "PanelStandIn.dll");
                if (File.Exists(dll))
                {
                    return dll;
                }
            }
            throw new FileNotFoundException("PanelStandIn.dll is not built");
        }

        private void Append(string line)
        {
            if (line != null)
            {
                lock (output)
                {
                    output.AppendLine(line);
                }
            }
        }

        public void Dispose()
        {
            // Kills only a live process. WaitForExit then ensures it is gone before the handle is
            // released.
            if (!process.HasExited)
            {
                process.Kill();
            }
            process.WaitForExit();
            process.Dispose();
        }
    }
}
