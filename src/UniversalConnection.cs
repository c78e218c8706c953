/*
 * Wraps an IConnection with opening and retry, message extraction, silence detection and disposal,
 * all driven by calls from an owning loop. The owner calls MainConnection periodically to open the
 * port and to check the communication timeout, and it calls CheckPortData to pull bytes into a
 * buffer that persists between reads. checkForMessage is called on that buffer repeatedly, and
 * each message it yields goes to processMessage. Only a successful open or a complete message
 * restarts the timeout watch. So silence longer than CommunicationTimeoutMs raises
 * connectionLost(true) once, and the next message raises connectionLost(false).
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;

namespace Talvavio
{
    public class UniversalConnection : IDisposable
    {
        public delegate void ConnectionLostDelegate(bool lost);
        public delegate void ConnectionClosingDelegate(bool onError);
        public delegate void ProcessMessageDelegate(UniversalConnection connection,object o);
        public delegate bool CheckForMessageDelegate(string connectionText, ref List<byte> incoming, ref object data);

        /// <summary>
        /// Silence limit that MainConnection compares with the elapsed time of the communication
        /// watch.
        /// </summary>
        private const ushort CommunicationTimeoutMs = 31000;
        public const int ReadWriteTcpTimeoutMs = 35000;
        /// <summary>
        /// Minimum pause after a failed open before OpenPort tries again.
        /// </summary>
        private const ushort OpenPortPauseMs = 5000;
        public const byte WORKER_SLEEP_MS = 10;
        /// <summary>
        /// Set to null on disposal, which is why members use null-conditional calls; ConnectionText
        /// then returns an empty string.
        /// </summary>
        private IConnection connection;
        public string ConnectionText
        {
            get
            {
                if (connection != null)
                {
                    return connection.ConnectionText();
                }
                else
                {
                    return "";
                }
            }
        }

        private Stopwatch communicationTimeoutWatch = new Stopwatch();
        public bool CommunicationLost = false;
        public bool IsOpen = false;
        public bool IsMarkedForDispose = false;
        /// <summary>
        /// Started only after an open throws and stopped on success; while it is not running, no
        /// pause applies.
        /// </summary>
        private Stopwatch openPortRetryWatch = new Stopwatch();
        /// <summary>
        /// When false, OpenPort does nothing, so the port is never opened or reopened by this
        /// class.
        /// </summary>
        protected bool reconnect;

        /// <summary>
        /// Holds bytes across reads until checkForMessage takes a complete message from them; it
        /// receives the list by ref, and ClosePort clears it so a partial message never crosses a
        /// reconnect.
        /// </summary>
        private List<byte> incomingBytes = new List<byte>();

        /// <summary>
        /// No-op defaults, so the callbacks can be invoked before the constructors assign them.
        /// </summary>
        public ConnectionLostDelegate connectionLost = delegate { };
        public ConnectionClosingDelegate connectionClosing = delegate { };
        public ProcessMessageDelegate processMessage = delegate { };
        public CheckForMessageDelegate checkForMessage = delegate { return false; };

        /// <summary>
        /// Starts closed with reconnect on, so the first MainConnection opens the port; the timeout
        /// window starts now.
        /// </summary>
        public UniversalConnection(
            IConnection connection,
            ProcessMessageDelegate processMessage,
            ConnectionLostDelegate connectionLost,
            CheckForMessageDelegate checkForMessage,
            ConnectionClosingDelegate connectionClosing
            )
        {
            this.connection = connection;
            this.processMessage = processMessage;
            this.connectionLost = connectionLost;
            this.checkForMessage = checkForMessage;
            this.connectionClosing = connectionClosing;
            this.reconnect = true;
            communicationTimeoutWatch.Restart();
        }

        /// <summary>
        /// Resets every field, then applies the arguments. When isOpen is false, the timeout watch
        /// is not started and reports 0 elapsed until OpenPort succeeds, so no timeout fires before
        /// then.
        /// </summary>
        public UniversalConnection(
            IConnection connection,
            ProcessMessageDelegate processMessage,
            ConnectionLostDelegate connectionLost,
            CheckForMessageDelegate checkForMessage,
            ConnectionClosingDelegate connectionClosing,
            bool reconnect,
            bool isOpen
            )
        {
            this.communicationTimeoutWatch = new Stopwatch();
            this.CommunicationLost = false;
            this.IsOpen = false;
            this.IsMarkedForDispose = false;
            this.openPortRetryWatch = new Stopwatch();
            this.incomingBytes = new List<byte>();
            this.connectionLost = delegate { };
            this.connectionClosing = delegate { };
            this.processMessage = delegate { };
            this.checkForMessage = delegate { return false; };
            this.disposedValue = false;

            this.connection = connection;
            this.processMessage = processMessage;
            this.connectionLost = connectionLost;
            this.checkForMessage = checkForMessage;
            this.connectionClosing = connectionClosing;
            this.reconnect = reconnect;
            this.IsOpen = isOpen;
            if (isOpen)
            {
                communicationTimeoutWatch.Restart();
                Log.WriteConnectionLine(LogType.Info, ConnectionText, LocalizationData.GetLocalizedText(TEXT.Port_otevřen));
            }
        }

        /// <summary>
        /// Skips attempts while a failed try is at most 5000 ms old. Example: a failure at t=0
        /// restarts the retry watch, calls at t=3000 return early, and a call at t=5001 tries
        /// again. On success, the retry watch stops and the timeout window restarts. An exception
        /// closes the port with onError true.
        /// </summary>
        private void OpenPort()
        {
            if (!reconnect) return;
            if (this.openPortRetryWatch.IsRunning && this.openPortRetryWatch.ElapsedMilliseconds <= OpenPortPauseMs) return;
            try
            {
                // OpenPort may also return false without throwing; the retry watch is then not
                // restarted, so the next call tries again at once.
                IsOpen = connection.OpenPort();
                if (IsOpen)
                {
                    Log.WriteConnectionLine(LogType.Info, ConnectionText, LocalizationData.GetLocalizedText(TEXT.Port_otevřen));
                    openPortRetryWatch.Stop();
                    communicationTimeoutWatch.Restart();
                }
            }
            catch (Exception e)
            {
                Log.WriteConnectionExceptionLine(ConnectionText, LocalizationData.GetLocalizedText(TEXT.Port_nelze_otevřít), e);
                ClosePort(true);
                openPortRetryWatch.Restart();
            }
        }
        /// <summary>
        /// Notifies connectionClosing before the port closes, discards buffered bytes, and logs
        /// only if the port was open. IsOpen ends false even when closing throws.
        /// </summary>
        private void ClosePort(bool onError)
        {
            try
            {
                connectionClosing?.Invoke(onError);
                connection?.ClosePort();
                incomingBytes.Clear();
                if (IsOpen)
                {
                    Log.WriteConnectionLine(LogType.Info, ConnectionText, LocalizationData.GetLocalizedText(TEXT.Port_uzavřen));
                }
            }
            catch (Exception e)
            {
                Log.WriteConnectionExceptionLine(ConnectionText, LocalizationData.GetLocalizedText(TEXT.PORUCHA) + " C", e);
            }
            IsOpen = false;
        }
        public void RestartPort()
        {
            ClosePort(true);
            OpenPort();
        }

        /// <summary>
        /// The timeout branch is skipped only for a TcpServerConnection that is not open. Example:
        /// after 31001 ms without a message, connectionLost(true) fires once and the port restarts.
        /// While silence continues, the port restarts every further 31 s without firing the
        /// callback again.
        /// </summary>
        public void MainConnection()
        {
            // Disposal requested elsewhere runs here on the driving call; later calls return at
            // once because Dispose runs only once.
            if (IsMarkedForDispose)
            {
                Dispose();
                return;
            }
            if (!IsOpen)
            {
                OpenPort();
            }
            if (communicationTimeoutWatch.ElapsedMilliseconds > CommunicationTimeoutMs && !(connection is TcpServerConnection && !IsOpen))
            {
                if (!CommunicationLost)
                {
                    connectionLost(true);
                    CommunicationLost = true;
                    Log.WriteConnectionLine(LogType.Error, ConnectionText, LocalizationData.GetLocalizedText(TEXT.Spojení_přerušeno));
                }
                communicationTimeoutWatch.Restart();
                RestartPort();
            }
        }

        /// <summary>
        /// Data is dropped without notice while the port is closed. A write failure logs and
        /// restarts the port, and the buffer is not resent.
        /// </summary>
        public void SendData(byte[] buffer, int offset, int count)
        {
            if (IsOpen == false) return;
            try
            {
                connection?.SendData(buffer, offset, count);
            }
            catch (Exception e)
            {
                Log.WriteConnectionExceptionLine(ConnectionText, LocalizationData.GetLocalizedText(TEXT.Chyba_zápisu_dat_na_port), e);
                RestartPort();
            }
        }

        /// <summary>
        /// Returns true whenever the read gives a non-null array, even if no complete message was
        /// found, and false on null or on an exception. m starts null and keeps whatever
        /// checkForMessage last stored. Each message restarts the timeout window, and recovery from
        /// a lost state is reported before the message is processed.
        /// </summary>
        public bool CheckPortData()
        {
            try
            {
                byte[] data = connection?.ReadPortData();
                if (data != null)
                {
                    incomingBytes.AddRange(data);
                    object m = null;
                    while (checkForMessage(ConnectionText, ref incomingBytes, ref m))
                    {
                        communicationTimeoutWatch.Restart();
                        if (CommunicationLost)
                        {
                            Log.WriteConnectionLine(LogType.Info, ConnectionText, LocalizationData.GetLocalizedText(TEXT.Spojení_navázáno));
                            CommunicationLost = false;
                            connectionLost(false);
                        }
                        processMessage(this, m);
                    }
                    return true;
                }
            }
            catch (Exception e)
            {
                Log.WriteConnectionExceptionLine(ConnectionText, LocalizationData.GetLocalizedText(TEXT.Chyba_čtení_dat), e);
            }
            return false;
        }

        #region IDisposable Support

        private bool disposedValue = false;
        /// <summary>
        /// Guarded by disposedValue, so it runs once. The port closes with onError false, so
        /// connectionClosing sees a normal close; the IConnection is then disposed and dropped.
        /// Only stopping the stopwatch depends on disposing.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                if (disposing)
                {
                    communicationTimeoutWatch.Stop();
                }
                ClosePort(false);
                connection?.Dispose();
                connection = null;
                disposedValue = true;
            }
        }

        ~UniversalConnection()
        {
            Dispose(false);
        }

        public void Dispose()
        {
            Dispose(true);
            // Cleanup has already run, so the finalizer is not needed.
            GC.SuppressFinalize(this);
        }
        #endregion

    }
}
