/*
 * Runs one short polling session against a remote panel described by a Profile, over plain TCP,
 * TCP with SSL, or a serial port. The constructor builds the connection and starts a background
 * thread running Worker_UniversalCommunication. It also starts a timer that queues request frames
 * every five seconds. The thread pumps the connection, drains the outgoing queue and gets received
 * frames back through ProcessMessage, a UniversalConnection callback. A compatibility-version
 * reply of 2 leads to a profile refresh request, and the refresh reply copies the state counters
 * into profile.ProfileState and ends the session. The queue outgoingMessages and the flags
 * CanSend, IsSending and IsCancelRequested are shared by the timer, the receive callback and the
 * worker thread.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Threading;


namespace Talvavio
{
    [System.ComponentModel.DesignerCategory("")]
    public class CieWorkerSimple : StopAbleThread, IDisposable
    {
        /// <summary>
        /// Period of PeriodicSendRequestTimer; the first tick comes at once because the timer's due
        /// time is 0.
        /// </summary>
        public const ushort PeriodicRequestTimeoutMs = 5000;
        /// <summary>
        /// How long OnClosing keeps pumping the queue so the closing version request can be written
        /// before the connection closes.
        /// </summary>
        public const ushort DisconnectMessageWaitMs = 500;
        /// <summary>
        /// Baud rate for SerialPortConnection, used only when the selected item matches neither the
        /// LAN nor the SSL server text.
        /// </summary>
        public const ushort SerialPortSpeed = 38400;
        /// <summary>
        /// Upper bound on the worker loop: after 60000 ms the loop sets IsCancelRequested itself,
        /// so a panel that never answers still ends the session.
        /// </summary>
        public const int MaxWorkerRunTimeMs = 60000;
        public Profile profile;

        public const byte SourceAddress = 0;

        /// <summary>
        /// FIFO of frames waiting to be written. The timer thread and the receive callback add to
        /// it through SendMessage under the list lock, and the worker thread takes the head in
        /// CheckOutgoingData.
        /// </summary>
        List<CieMessageClass> outgoingMessages = new List<CieMessageClass>();//not async
        public int incomingBytesSeconds = 0; //not async
        protected Timer? PeriodicSendRequestTimer;

        /// <summary>
        /// Handshake flag for synchronous periphery: ProcessMessage sets it when any frame arrives
        /// and each send clears it, so only one frame is in flight until a reply comes back. When
        /// the profile is not synchronous the flag is ignored.
        /// </summary>
        protected bool CanSend = false;
        /// <summary>
        /// True while CheckOutgoingData holds the head of the queue; ProcessMessage counts that
        /// message as already gone when deciding whether to queue an empty frame.
        /// </summary>
        protected bool IsSending = false;

        private string connectionText = "";

        public CieWorkerSimple(Profile profile)
        {
            this.profile = profile;
            connectionText = profile.Name;

            IConnection newConnection = null;

            // The selected port item picks the transport. The localized LAN text means plain TCP,
            // the localized SSL server text means TCP with the third argument true, and anything
            // else is taken as a serial port name.
            if (profile.PortNamesSelectedItem == LocalizationData.GetLocalizedText(TEXT.LAN))
            {
                newConnection = new TcpClientConnection(profile.IpAddress, profile.IpPort, false, connectionText);
            }
            else if (profile.PortNamesSelectedItem == LocalizationData.GetLocalizedText(TEXT.SSL_server))
            {
                newConnection = new TcpClientConnection(profile.IpAddress, profile.IpPort, true, connectionText);
            }
            else
            {
                newConnection = new SerialPortConnection(profile.PortNamesSelectedItem, SerialPortSpeed, connectionText);
            }

            // The transport is wrapped with callbacks: received frames go to ProcessMessage,
            // CieMessageClass.CheckForMessageUniversal is passed as the frame check, and OnClosing
            // runs when the connection closes.
            connection = new UniversalConnection(
                newConnection,
                ProcessMessage,
                OnConnectionLost,
                CieMessageClass.CheckForMessageUniversal,
                OnClosing);

            // The thread is started before the periodic timer below is created; from then on both
            // run concurrently against the same queue.
            this.Thread = new Thread(Worker_UniversalCommunication);
            Thread.IsBackground = true;
            Thread.Start();

            // pro tyhle připojení posíláme periodicky zprávy
            this.PeriodicSendRequestTimer = new Timer(DisplayDataPeriodicRequest, null, 0, PeriodicRequestTimeoutMs);
        }


        //vrací false jen pokid se nic neděje --pokud se komunikuje, nebo nemáme data v outgoing fronte, nebo nemůžeme odesílat (poslední věc neřeší windows)
        public bool CheckOutgoingData()
        {
            // Sends at most one frame per call. The head of the queue goes out when the queue is
            // not empty and either a reply has set CanSend or the profile is not synchronous.
            // Returns true when a frame was written, which tells the worker loop not to sleep.
            if ((outgoingMessages.Count > 0) && ((CanSend) || (!profile.SynchronousPeriphery)))
            {
                IsSending = true;
                // CanSend is cleared before the write, so a synchronous profile must receive
                // another frame in ProcessMessage before the next one leaves.
                CanSend = false;
                CieMessageClass message = outgoingMessages.First();
                connection.SendData(message.ToArray(), 0, message.Count());
                // The sent message is removed only after the write; items appended meanwhile by
                // SendMessage stay queued behind it.
                lock (outgoingMessages)
                {
                    outgoingMessages.Remove(message);
                }
                IsSending = false;

                return true;
            }
            else
                return false;

        }

        /// <summary>
        /// Each pass calls MainConnection, tries to send one frame and to read port data, and
        /// sleeps WORKER_SLEEP_MS only when neither did anything. The loop ends once
        /// IsCancelRequested is set, either by a reply handler or by the 60 s limit below. It then
        /// reports the disconnect and disposes this worker.
        /// </summary>
        private void Worker_UniversalCommunication()
        {
            IsWorking = true;

            MyStopwatch stopWatch = new MyStopwatch();

            // Names the thread after the profile only if it has no name yet; a thread's name can
            // be assigned just once.
            Thread.CurrentThread.Name ??= connectionText;

            while (IsCancelRequested == false)
            {
                try
                {
                    connection.MainConnection();

                    // The check short-circuits: in a pass where a frame was sent, CheckPortData is
                    // not called and the loop goes straight round again.
                    if (CheckOutgoingData() == false && connection.CheckPortData() == false)
                    {
                        Thread.Sleep(UniversalConnection.WORKER_SLEEP_MS);
                    }
                }
                catch (Exception ex)
                {
                    // An exception in any pass drops every queued frame and is logged; the loop
                    // then carries on with the next pass instead of ending.
                    lock (outgoingMessages)
                    {
                        outgoingMessages.Clear();
                    }
                    Log.WriteExceptionLine(ex);
                }

                if (stopWatch.IsTimeout(MaxWorkerRunTimeMs))// vypnem se, abychom otevřeli novou
                    IsCancelRequested = true;
            }

            // Runs on the worker thread after the loop. Dispose(true) at the end disposes the
            // periodic timer and calls StopThread from within the thread itself.
            profile.ProfileState.CheckForDisconnect();
            Log.WriteConnectionLine(LogType.Info, connectionText, LocalizationData.GetLocalizedText(TEXT.Spojení_ukončeno));
            IsWorking = false;
            Dispose(true);
        }

        // každých pět sekund se odesílají periodické pakety podle typu připojení
        private void DisplayDataPeriodicRequest(object? state)
        {
            // Pairing requests are queued only for the SSL server connection type; every tick also
            // queues a version request carrying the start value.
            if (profile.PortNamesSelectedItem == LocalizationData.GetLocalizedText(TEXT.SSL_server))
            {
                SendSslPairingRequest();
            }
            SendRemoteDisplayVersionRequest(REMOTE_DISPLAY_VERSION_REQUEST.REMOTE_DISPLAY_VERSION_REQUEST_STATES_START);
        }


        /// <summary>
        /// Builds a compatibility-version request from a system-address header plus the profile's
        /// external password cast to ushort and the start or end marker. The request is only queued
        /// here; the worker thread sends it later.
        /// </summary>
        public void SendRemoteDisplayVersionRequest(REMOTE_DISPLAY_VERSION_REQUEST start)
        {
            Header header = new Header
            {
                destinationAddress = COMMUNICATION_ADDRESS.COMMUNICATION_ADDRESS_SYSTEM,//0
                sourceAddress = COMMUNICATION_ADDRESS.COMMUNICATION_ADDRESS_MASTERS,//0xF2
                frameControl = MESSAGE_FC.MESSAGE_FC_REMOTE_DISPLAY_COMPATIBILITY_VERSION,
                lengthW = 9,
            };

            RemoteDisplayVersionCheckRequest message = new RemoteDisplayVersionCheckRequest
            {
                externalPassword = (ushort)profile.ExternalPassword,
                start = start.ToByte(),
            };

            CieMessageClass messageOut = new CieMessageClass();
            messageOut.WriteStructureToList(header, message);

            SendMessage(messageOut);
        }



        public void OnConnectionLost(bool lost)
        {
        }

        /// <summary>
        /// Bit 0 of flags only logs that the pairing key is already in use; bit 1 logs an invalid
        /// key and ends the session. Both bits can be set at once, so flags 3 logs both messages
        /// and cancels.
        /// </summary>
        private void ProcessPairingResponse(Header header, SslPairingResponse data)
        {
            if (Convert.ToBoolean(data.flags & 1))
            {
                Log.WriteConnectionLine(LogType.Info, connectionText, LocalizationData.GetLocalizedText(TEXT.Párovací_klíč_už_je_použit));
            }
            if (Convert.ToBoolean(data.flags & 2))
            {
                Log.WriteConnectionLine(LogType.Info, connectionText, LocalizationData.GetLocalizedText(TEXT.Neplatný_párovací_klíč));
                IsCancelRequested = true;
            }
        }

        /// <summary>
        /// Called by UniversalConnection for each received frame. A frame that arrives after
        /// cancellation is ignored entirely, including the CanSend update. Recognised frame
        /// controls go to their handlers with data cast to the matching type, while confirmations
        /// and other codes are decoded and then dropped.
        /// </summary>
        public void ProcessMessage(UniversalConnection connection, object messageO)
        {
            byte[] message = (byte[])messageO;
            if (IsCancelRequested)
                return;

            Header header = new Header();
            object? data = null;

            if(CieMessageClass.DecodeMessage(connectionText, message, ref header, ref data))
            {
                switch (header.frameControl)
                {
                    case MESSAGE_FC.MESSAGE_FC_CONFIRMATION:
                        break;
                    case MESSAGE_FC.MESSAGE_FC_SSL_PAIRING_RESP:
                        ProcessPairingResponse(header, (SslPairingResponse)data);
                        break;
                    case MESSAGE_FC.MESSAGE_FC_REMOTE_DISPLAY_COMPATIBILITY_VERSION_RESP:
                        ProcessRemoteDisplayCompatibilityVersion(header, (RemoteDisplayVersionCheckResponse)data);
                        break;
                    case MESSAGE_FC.MESSAGE_FC_REMOTE_DISPLAY_PROFILES_REFRESH_RESP:
                        ProcessRemoteDisplayProfileRefreshResponse(header, (RemoteDisplayProfileRefreshResponse)data);
                        break;
                }
            }


            // For synchronous periphery, an empty frame is queued when nothing else is waiting, or
            // when the only item is the one currently being sent. This keeps the request/reply
            // exchange going after this reply.
            if ((((outgoingMessages.Count == 0) || ((outgoingMessages.Count == 1) && IsSending)) && (profile.SynchronousPeriphery)))
            {
                // načteme aktuální data, jinak bychom se mohli zaseknout a nic by se neodesílalo
                SendEmptyMessage();
            }

            // Any received frame, even one that failed to decode, releases the next send.
            CanSend = true;
        }

        /// <summary>
        /// Version 255 means the external code was refused or remote access is off, and it ends the
        /// session. Version 2 is the only accepted value and leads to a profile refresh request.
        /// Any other value is logged as incompatible and ends the session. Only the failing cases
        /// write an error text into ProfileState.
        /// </summary>
        private void ProcessRemoteDisplayCompatibilityVersion(Header header, RemoteDisplayVersionCheckResponse response)
        {
            string error = "";
            if (response.remoteDisplayCompatibilityVersion == 255)
            {
                error = LocalizationData.GetLocalizedText(TEXT.Neplatný_externí_přístupový_kód_nebo_není_povolený_vzdálený_přístup);
                Log.WriteConnectionLine(LogType.Info, connectionText, error);
                IsCancelRequested = true;
            }
            else if (response.remoteDisplayCompatibilityVersion == 2)
            {
                SendRemoteDisplayProfileRefreshRequest();
            }
            else
            {
                error = LocalizationData.GetLocalizedText(TEXT.Nekompatibilní_verze);
                Log.WriteConnectionLine(LogType.Error, connectionText, error);
                IsCancelRequested = true;
            }

            if (error != "")
            {
                profile.ProfileState.Error = error;
            }
        }

        /// <summary>
        /// The refresh request has an empty body; only the header with the refresh frame control
        /// and lengthW 6 carries content.
        /// </summary>
        public void SendRemoteDisplayProfileRefreshRequest()
        {
            Header header = new Header
            {
                destinationAddress = COMMUNICATION_ADDRESS.COMMUNICATION_ADDRESS_SYSTEM,//0
                sourceAddress = COMMUNICATION_ADDRESS.COMMUNICATION_ADDRESS_MASTERS,//0xF2
                frameControl = MESSAGE_FC.MESSAGE_FC_REMOTE_DISPLAY_PROFILES_REFRESH,//0xAD
                lengthW = 6,
            };
            RemoteDisplayProfileRefreshRequest message = new RemoteDisplayProfileRefreshRequest
            {
            };

            CieMessageClass messageOut = new CieMessageClass();
            messageOut.WriteStructureToList(header, message);

            SendMessage(messageOut);
        }

        private void ProcessRemoteDisplayProfileRefreshResponse(Header header, RemoteDisplayProfileRefreshResponse response)
        {
            // Each counter is read by indexing activeStateCounterGlobal with the byte value of an
            // ACTIVE_STATE_TYPE, then stored as text.
            profile.ProfileState.AlarmCount = response.activeStateCounterGlobal[ACTIVE_STATE_TYPE.ACTIVE_STATE_TYPE_ALARM.ToByte()].ToString();
            profile.ProfileState.OffCount = response.activeStateCounterGlobal[ACTIVE_STATE_TYPE.ACTIVE_STATE_TYPE_OFF.ToByte()].ToString();
            profile.ProfileState.OutputCount = response.activeStateCounterGlobal[ACTIVE_STATE_TYPE.ACTIVE_STATE_TYPE_ACTIVE_OUTPUT.ToByte()].ToString();
            profile.ProfileState.ErrorCount = response.activeStateCounterGlobal[ACTIVE_STATE_TYPE.ACTIVE_STATE_TYPE_ERROR.ToByte()].ToString();
            profile.ProfileState.TestCount = response.activeStateCounterGlobal[ACTIVE_STATE_TYPE.ACTIVE_STATE_TYPE_TEST.ToByte()].ToString();


            // Receiving this reply ends the session; the worker loop stops after its current pass.
            IsCancelRequested = true;

            // Alarm takes precedence over error. With 2 alarms and 5 errors, IsAlarm is true and
            // both IsError and IsCalm are false; with 0 alarms and 0 errors, only IsCalm is true.
            profile.ProfileState.IsAlarm = response.activeStateCounterGlobal[ACTIVE_STATE_TYPE.ACTIVE_STATE_TYPE_ALARM.ToByte()] > 0;
            profile.ProfileState.IsError = !profile.ProfileState.IsAlarm && (response.activeStateCounterGlobal[ACTIVE_STATE_TYPE.ACTIVE_STATE_TYPE_ERROR.ToByte()] > 0);
            profile.ProfileState.IsCalm = !profile.ProfileState.IsAlarm && !profile.ProfileState.IsError;
            // Combines the two counters as alarm * 256 + error and then doubles the result; with 1
            // alarm and 3 errors this gives (256 + 3) * 2 = 518.
            profile.ProfileState.AlarmErrorCount = (response.activeStateCounterGlobal[ACTIVE_STATE_TYPE.ACTIVE_STATE_TYPE_ALARM.ToByte()] * 256 + response.activeStateCounterGlobal[ACTIVE_STATE_TYPE.ACTIVE_STATE_TYPE_ERROR.ToByte()]) * 2;
        }


        /// <summary>
        /// Called only from ProcessMessage; unlike the other requests, this frame goes to the
        /// display address rather than the system address.
        /// </summary>
        private void SendEmptyMessage()
        {
            Header header = new Header
            {
                destinationAddress = COMMUNICATION_ADDRESS.COMMUNICATION_ADDRESS_DISPLAY, // adresa displeje
                sourceAddress = COMMUNICATION_ADDRESS.COMMUNICATION_ADDRESS_MASTERS, // adresa Master prog
                frameControl = MESSAGE_FC.MESSAGE_FC_EMPTY, // fc vazio (prázdné)
                lengthW = 6  //navázaný na velikost EmptyMessage
            };
            EmptyMessage message = new EmptyMessage();

            CieMessageClass messageOut = new CieMessageClass();
            messageOut.WriteStructureToList(header, message);

            SendMessage(messageOut);

        }

        public void SendSslPairingRequest()
        {
            Header header = new Header
            {
                destinationAddress = COMMUNICATION_ADDRESS.COMMUNICATION_ADDRESS_SYSTEM,//0
                sourceAddress = COMMUNICATION_ADDRESS.COMMUNICATION_ADDRESS_MASTERS,//0xF2
                frameControl = MESSAGE_FC.MESSAGE_FC_SSL_PAIRING,
                lengthW = 47,
            };
            SslPairingRequest message = new SslPairingRequest
            {
                isCieRequest = 0,

            };
            // The key array always holds SSL_PAIRING_KEY_SIZE bytes. Each character of
            // profile.PairingKey is cast to a byte, positions past the end of the string are set
            // to 0, and characters beyond the array size are not sent. A two-character key, for
            // example, fills positions 0 and 1 and leaves the rest 0.
            message.pairingKey = new byte[CieMessageClass.SSL_PAIRING_KEY_SIZE];
            for (byte i = 0; i < CieMessageClass.SSL_PAIRING_KEY_SIZE; i++)
            {
                if (profile.PairingKey.Length > i)
                {
                    message.pairingKey[i] = (byte)profile.PairingKey[i];
                }
                else
                {
                    message.pairingKey[i] = 0;
                }
            }

            CieMessageClass messageOut = new CieMessageClass();
            messageOut.WriteStructureToList(header, message);

            SendMessage(messageOut);
        }


        /// <summary>
        /// Adds under the list lock; a message for which == matches an entry already in the queue
        /// is not added a second time.
        /// </summary>
        public void SendMessage(CieMessageClass messageOut)
        {
            lock (outgoingMessages)
            {
                if (outgoingMessages.FirstOrDefault(m => messageOut == m) == null)
                    outgoingMessages.Add(messageOut);
            }
        }

        /// <summary>
        /// Closing callback from UniversalConnection. On a normal close with the connection still
        /// open, it queues the version request with the end marker and calls CheckOutgoingData
        /// repeatedly for 500 ms to push it out; for synchronous profiles this still needs CanSend
        /// to be true. Afterwards, or on an error close, the queue is emptied, and exceptions are
        /// only logged.
        /// </summary>
        public void OnClosing(bool onError)
        {
            try
            {
                if ((onError == false) && (connection?.IsOpen ?? false))
                {
                    SendRemoteDisplayVersionRequest(REMOTE_DISPLAY_VERSION_REQUEST.REMOTE_DISPLAY_VERSION_REQUEST_STATES_END);

                    MyStopwatch stopWatch = new MyStopwatch(DisconnectMessageWaitMs);
                    while (!stopWatch.IsTimeout())
                    {
                        CheckOutgoingData();
                    }
                }
                outgoingMessages.Clear();
            }
            catch (Exception ex)
            {
                Log.WriteExceptionLine(ex);
            }
        }

        #region Disposing

        private bool disposedValue = false; // To detect redundant calls

        /// <summary>
        /// The periodic timer is disposed and cleared on every call, while StopThread runs only on
        /// the first call, guarded by disposedValue. The worker thread itself calls this with true
        /// when its loop ends.
        /// </summary>
        protected void Dispose(bool disposing)
        {
            PeriodicSendRequestTimer?.Dispose();
            PeriodicSendRequestTimer = null;
            if (!disposedValue)
            {
                if (disposing)
                {
                }

                StopThread();

                disposedValue = true;
            }
        }


        // This code added to correctly implement the disposable pattern.
        ~CieWorkerSimple()
        {
            // Do not change this code. Put cleanup code in Dispose(bool disposing) above.
            Dispose(false);
        }

        // This code added to correctly implement the disposable pattern.
        public void Dispose()
        {
            // Do not change this code. Put cleanup code in Dispose(bool disposing) above.
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion
    }
}
