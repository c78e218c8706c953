/*
 * Runs one client session with a remote display over TCP (with or without the SSL flag) or a
 * serial port. A background thread drives the connection, sends queued frames one per pass and
 * retries event-download requests, while a timer queues a version request every 5000 ms, plus a
 * pairing request for the SSL profile. Incoming frames reach ProcessMessage, which decodes them
 * and passes display data into RemoteDisplayBuffer, status data into LED, buzzer and redraw
 * updates, and event, version and pairing responses to their handlers. Every outgoing frame goes
 * through SendMessage into the locked outgoingMessages list, and CheckOutgoingData drains it. UI
 * work is handed to the main thread through MyDispatcher, and Dispose stops the timer, the thread
 * and the audio.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace Talvavio
{
    /// <summary>
    /// Owns one connection, its worker thread, its periodic timer and its PcAudio for the lifetime
    /// of one session with the selected profile.
    /// </summary>
    [DesignerCategory("")]
    public class CieWorker
        : StopAbleThread
        , IDisposable
    {
        public RemoteDisplayViewModel viewModel;
        /// <summary>
        /// While true, a system-error buzzer state taken from status data is played as off; status
        /// processing clears it as soon as a status arrives without SYSTEM_ERROR_ACUSTIC.
        /// </summary>
        public bool SystemErrorSilenced = false;
        /// <summary>
        /// Fires DisplayDataPeriodicRequest on a thread-pool thread, so its sends only queue frames
        /// and never write to the port directly.
        /// </summary>
        protected System.Threading.Timer PeriodicSendRequestTimer;

        /// <summary>
        /// Period of the timer in milliseconds; the first tick has no delay.
        /// </summary>
        public const ushort PeriodicRequestTimeoutMs = 5000;
        /// <summary>
        /// How long OnClosing keeps flushing the queue after it queues the end request.
        /// </summary>
        public const ushort DisconnectMessageWaitMs = 500;

        /// <summary>
        /// Frames waiting to be sent, oldest first; add, remove and clear take a lock on the list
        /// itself, because the timer, the worker and the message callbacks all use it.
        /// </summary>
        private List<CieMessageClass> outgoingMessages = new List<CieMessageClass>();
        /// <summary>
        /// Elapsed.Seconds value at the last statistics publish, compared in ten-second buckets.
        /// </summary>
        public int incomingBytesSeconds = 0;
        /// <summary>
        /// One slot per display position, filled by display-data frames and read by
        /// DrawBufferedData up to the used count of each status frame.
        /// </summary>
        protected RemoteDisplayData[] RemoteDisplayBuffer = new RemoteDisplayData[CieMessageClass.MAX_REMOTE_DISPLAY_POSITIONS];
        /// <summary>
        /// Set by every processed incoming frame and cleared on each send, so in synchronous mode
        /// one frame is sent per frame received.
        /// </summary>
        protected bool CanSend = false;
        /// <summary>
        /// True only while CheckOutgoingData is writing a frame, so ProcessMessage can treat a
        /// single queued frame as already being sent.
        /// </summary>
        protected bool IsSending = false;
        private bool disposedValue = false;

        public CieWorker(RemoteDisplayViewModel viewModel)
        {
            Log.WriteDebugLine("CieWorker created");
            this.viewModel = viewModel;

            // The label used in logs and as the thread name is the profile name, or the selected
            // port name when the name is blank.
            connectionText = viewModel.SelectedProfile?.Name;
            if (connectionText.Trim() == "")
                connectionText = viewModel.SelectedProfile?.PortNamesSelectedItem;
            // Sized up front so the first status comparison has a previous LED array of the same
            // length to index.
            LastStatus.userLedState = new byte[CieMessageClass.MAX_USER_LED];

            IConnection connection = null;
            // The transport is chosen by comparing the port selection with localized item texts:
            // the LAN text gives plain TCP, the SSL_server text gives TCP with the flag set to
            // true, and anything else is taken as a serial port name at SerialPortSpeed.
            if (viewModel.SelectedProfile?.PortNamesSelectedItem == LocalizationData.GetLocalizedText(TEXT.LAN))
            {
                connection = new TcpClientConnection(viewModel.SelectedProfile?.IpAddress, viewModel.SelectedProfile?.IpPort, false, connectionText);
            }
            else if (viewModel.SelectedProfile?.PortNamesSelectedItem == LocalizationData.GetLocalizedText(TEXT.SSL_server))
            {
                connection = new TcpClientConnection(viewModel.SelectedProfile?.IpAddress, viewModel.SelectedProfile?.IpPort, true, connectionText);
            }
            else
            {
                connection = new SerialPortConnection(viewModel.SelectedProfile?.PortNamesSelectedItem, SerialPortSpeed, connectionText);
            }

            // The wrapper calls back into this class: ProcessMessage for each complete frame found
            // by CheckForMessageUniversal, OnConnectionLost on link state changes and OnClosing
            // when it shuts down.
            this.connection = new UniversalConnection(connection,
                ProcessMessage, OnConnectionLost, CieMessageClass.CheckForMessageUniversal, OnClosing);

            // The thread is a background thread so it does not keep the process alive; it is
            // started before the timer so the queue has a consumer when the first request arrives.
            Thread = new System.Threading.Thread(Worker_UniversalCommunication) { IsBackground = true };
            Thread.Start();

            // A due time of 0 queues the first version request right away, then again every
            // PeriodicRequestTimeoutMs.
            PeriodicSendRequestTimer = new System.Threading.Timer(DisplayDataPeriodicRequest, null, 0, PeriodicRequestTimeoutMs);
        }

        /// <summary>
        /// Sends at most the oldest queued frame and reports whether it sent one, so the worker
        /// loop only polls the port when there was nothing to send.
        /// </summary>
        public bool CheckOutgoingData()
        {
            // A frame goes out when CanSend is set, or at any time when the profile is not
            // synchronous; a null profile makes the comparison with false fail, so it then waits
            // for CanSend like a synchronous one.
            if (outgoingMessages.Count > 0 && !CanSend && viewModel.SelectedProfile?.SynchronousPeriphery == false || outgoingMessages.Count > 0 && CanSend)
            {
                IsSending = true;
                // Clearing CanSend before the write means the next send in synchronous mode waits
                // for another incoming frame.
                CanSend = false;
                CieMessageClass message = outgoingMessages.First();
                connection.SendData(message.ToArray(), 0, message.Count());
                // The frame is removed only after SendData returns, so a write that throws leaves
                // it at the head, and the worker's catch then clears the whole queue.
                lock (outgoingMessages)
                {
                    outgoingMessages.Remove(message);
                }

                IsSending = false;
                return true;
            }
            return false;
        }

        public const byte SourceAddress = 0;

        /// <summary>
        /// Main thread for communication with CIE51 remote display. "Universal" version, works for all types of IConnection
        /// </summary>
        private void Worker_UniversalCommunication()
        {
            // IsWorking stays true for the whole loop, including passes that threw, and drops to
            // false only after cancellation.
            IsWorking = true;

            if (System.Threading.Thread.CurrentThread.Name == null)
            {
                // Names the thread after the connection so log lines can be told apart; a name
                // already set is left as is.
                System.Threading.Thread.CurrentThread.Name = connectionText;
            }

            while (!IsCancelRequested)
            {
                try
                {
                    // Lets the connection wrapper run its own upkeep on this thread once per pass
                    // before any sending.
                    connection.MainConnection();

                    // Retries the pending event request once its stopwatch has timed out; the
                    // short-circuit keeps the stopwatch from being read before any request has
                    // created it, because a download can only be pending after one of the send
                    // methods has assigned it.
                    if (IsEventDownloadRequested() && eventRequestStopwatch.IsTimeout())
                    {
                        if (eventNewestRequest)
                        {
                            SendFindEventRequest();
                        }
                        else
                        {
                            SendEventInfoRequest();
                        }
                    }

                    // Sending takes priority over reading; the thread sleeps only when it had
                    // nothing to send and CheckPortData reports no data, which keeps an idle
                    // session from spinning.
                    if (!CheckOutgoingData())
                    {
                        if (!connection.CheckPortData())
                            System.Threading.Thread.Sleep(UniversalConnection.WORKER_SLEEP_MS);
                    }
                }
                catch (Exception e)
                {
                    // After any failure the pending frames are dropped, so the next pass starts
                    // with an empty queue rather than resending something half written.
                    lock (outgoingMessages)
                    {
                        outgoingMessages.Clear();
                    }
                    Log.WriteExceptionLine(e);
                }
            }
            Log.WriteConnectionLine(LogType.Info, connectionText, LocalizationData.GetLocalizedText(TEXT.Spojení_ukončeno));
            IsWorking = false;
        }

        /// <summary>
        /// Runs on the timer thread; for the SSL profile the pairing request is queued ahead of the
        /// version request, so it goes out first.
        /// </summary>
        private void DisplayDataPeriodicRequest(object state)
        {
            if (viewModel.SelectedProfile?.PortNamesSelectedItem == LocalizationData.GetLocalizedText(TEXT.SSL_server))
            {
                SendSslPairingRequest();
            }
            // The start field is the Connected flag turned into a byte and cast to the request
            // enum, so the request reflects whether the view is showing the display.
            SendRemoteDisplayVersionRequest((REMOTE_DISPLAY_VERSION_REQUEST)viewModel.Connected.ToByte());
        }

        #region Connection lost
        /// <summary>
        /// The error tone plays only when the state changes from connected to lost; any other call,
        /// including a repeated loss, turns the buzzer off, and both cases bring the window
        /// forward.
        /// </summary>
        public void OnConnectionLost(bool lost)
        {
            // After cancellation link events are ignored, so closing the session raises no alarm.
            if (IsCancelRequested) return;

            if (!viewModel.ConnectionLost && lost)
            {
                SetAcustic(BUZZER_STATE.BUZZER_STATE_ERROR);
                ActivateWindow();
            }
            else
            {
                SetAcustic(BUZZER_STATE.BUZZER_STATE_OFF);
                ActivateWindow();
            }
            viewModel.ConnectionLost = lost;
        }
        #endregion

        #region Display data
        /// <summary>
        /// Stores a frame in the slot given by its position; positions outside the buffer are
        /// dropped, and frames flagged as coming from the buffer are not stored again.
        /// </summary>
        private void ProcessMessageRemoteDisplayData(RemoteDisplayData response, Boolean fromBuffer)
        {
            if (!fromBuffer && response.position >= 0 && response.position < RemoteDisplayBuffer.Length)
            {
                RemoteDisplayBuffer[response.position] = response;
            }
        }

        /// <summary>
        /// Draw buffered display data (from RemoteDisplayData packet) from 0 to usedPositions
        /// </summary>
        /// <param name="usedPositions">How many data to draw</param>
        public void DrawBufferedData(byte usedPositions)
        {
            MyDispatcher.InvokeOnMainThread(() =>
            {
                // Counted before the cancel check, so the cycle statistics include calls that draw
                // nothing.
                viewModel.IncomingDisplayCyclesInternal++;
                if (IsCancelRequested) return;
                // BitmapLockNr works as a re-entry guard: only the call that raises it to 1 draws,
                // and every path lowers it again, in the finally block or in the else branch.
                viewModel.BitmapLockNr++;
                if (viewModel.BitmapLockNr == 1)
                {
                    try
                    {
                        // Bounded by both the used count and the buffer length, so a used count
                        // larger than the buffer cannot index past it.
                        for (byte i = 0; i < usedPositions && i < RemoteDisplayBuffer.Length; i++)
                        {
                            RemoteDisplayData remoteDisplayData = RemoteDisplayBuffer[i];
                            // A null text marks a slot that has never been filled; it is skipped
                            // whatever its type is.
                            if (remoteDisplayData.text == null)//Blank data in buffer
                                continue;
                            switch (remoteDisplayData.type)
                            {
                                case REMOTE_DISPLAY_TYPE.REMOTE_DISPLAY_TYPE_TEXT:
                                    viewModel.DisplayBitmap.DrawString(remoteDisplayData.text, remoteDisplayData.left,
                                        remoteDisplayData.top, remoteDisplayData.font, remoteDisplayData.right);
                                    break;

                                case REMOTE_DISPLAY_TYPE.REMOTE_DISPLAY_TYPE_CURSOR:
                                    // left - pixely, top - radky, right - pixely, bottom - radky
                                    viewModel.DisplayBitmap.InvertRect(remoteDisplayData.left, remoteDisplayData.top,
                                        remoteDisplayData.right, remoteDisplayData.bottom);
                                    break;
                                case REMOTE_DISPLAY_TYPE.REMOTE_DISPLAY_TYPE_LINE:
                                    // left - radek, top - znak, right - radek, bottom - znak
                                    viewModel.DisplayBitmap.DrawLine(remoteDisplayData.left, remoteDisplayData.top,
                                        remoteDisplayData.right, remoteDisplayData.bottom);
                                    break;

                                case REMOTE_DISPLAY_TYPE.REMOTE_DISPLAY_TYPE_SCROLLBAR:
                                    // top - radek odkud, bottom - radek doklad, left - max. pocet radku, right - aktualni pocet radku
                                    viewModel.DisplayBitmap.DrawScrollbar(remoteDisplayData.top, remoteDisplayData.bottom,
                                        remoteDisplayData.left, remoteDisplayData.right);
                                    break;
                            }
                        }

                        // The drawing calls above only change the bitmap; it is pushed out by
                        // DrawBitmap and only while the view is connected.
                        if (viewModel.Connected)
                        {
                            viewModel.DisplayBitmap.DrawBitmap();
                        }
                    }
                    finally
                    {
                        viewModel.BitmapLockNr--;
                    }
                }
                else
                {
                    // Another draw is in progress, so this cycle is skipped; its counter increment
                    // is undone here because no finally block runs on this path.
                    Log.WriteDebugLine("ZOBRAZENI BLOKOVANO");
                    viewModel.BitmapLockNr--;
                }
            });
        }
        #endregion

        #region Status data
        /// <summary>
        /// Represents last received status.
        /// </summary>
        public RemoteDisplayStatusData LastStatus = new RemoteDisplayStatusData();

        /// <summary>
        /// Handles one status frame in this order: statistics, moving new events to the list,
        /// redraw, resend check, LEDs and buzzer, and finally storing it as LastStatus, so every
        /// comparison in between is against the previous frame.
        /// </summary>
        private void ProcessMessageRemoteDisplayStatusData(RemoteDisplayStatusData response)
        {
            // Masking the unused bits first keeps them out of both the flag comparison that
            // triggers LED updates and the stored LastStatus.
            response.flags = response.flags & ~RemoteDisplayStatusDataFlags.UNUSED_BITS;
            
            // Elapsed.Seconds is the 0–59 seconds part, so dividing by 10 compares ten-second
            // buckets; for example a stored 17 and a current 21 give buckets 1 and 2, the bytes,
            // display cycles and pixel writes counted so far are published and reset, and 21 is
            // stored.
            if (viewModel.watch.Elapsed.Seconds / 10 != incomingBytesSeconds / 10)
            {
                viewModel.IncomingBytes = viewModel.IncomingBytesInternal; viewModel.IncomingBytesInternal = 0;
                incomingBytesSeconds = viewModel.watch.Elapsed.Seconds;
                viewModel.IncomingDisplayCycles = viewModel.IncomingDisplayCyclesInternal; viewModel.IncomingDisplayCyclesInternal = 0;
                viewModel.PixelWrites = viewModel.DisplayBitmap.WritePixelCountInternal; viewModel.DisplayBitmap.WritePixelCountInternal = 0;
            }
            if (viewModel.CieEventsNew.Count > 0)
            {
                // Moving new events to the visible list is throttled by RefreshEventsStopwatch,
                // which is restarted before the move is queued, so later status frames skip it
                // until it times out again.
                if (viewModel.RefreshEventsStopwatch.IsTimeout())
                {
                    viewModel.RefreshEventsStopwatch.Start();
                    MyDispatcher.InvokeOnMainThread(() =>
                    {
                        if (viewModel.Connected)
                        {
                            // The move runs inside CieEvents.Execute on the main thread, draining
                            // CieEventsNew from the front to keep order, then updating the count
                            // text against EVENTS_MAX_COUNT.
                            viewModel.CieEvents.Execute(items =>
                            {
                                while (viewModel.CieEventsNew.Count > 0)
                                {
                                    items.Add(viewModel.CieEventsNew[0]);
                                    viewModel.CieEventsNew.RemoveAt(0);
                                }
                                viewModel.EventCountString = viewModel.CieEvents.Count + "/" + RemoteDisplayViewModel.EVENTS_MAX_COUNT;
                            });
                        }
                    });
                }
            }
            // The buffer is drawn before its completeness is checked, so an incomplete frame is
            // still shown while the missing position is requested.
            viewModel.IncomingBufferPosition = response.usedPositions;
            DrawBufferedData(response.usedPositions);

            // Compares each used slot's positionId with the one the status frame expects; only the
            // first mismatch triggers a resend request, so each status frame asks for at most one
            // position.
            for (byte i = 0; i < response.usedPositions && i < RemoteDisplayBuffer.Length && i < response.positionId.Length; i++)
            {
                if (response.positionId[i] != RemoteDisplayBuffer[i].positionId)
                {
                    SendRemoteDisplayResendRequest(i);
                    Log.WriteDebugLine("Zobrazení nekompletní {0}/{1} Ids: mám {2}, měl bych mít {3}", i, response.usedPositions, RemoteDisplayBuffer[i].positionId, response.positionId[i]);
                    break;
                }
            }

            RemoteDisplayStatusData lastStatus = this.LastStatus;

            // Clears the silence setting as soon as the device stops reporting the acoustic system
            // error, so the next one sounds again.
            if ((response.flags & RemoteDisplayStatusDataFlags.SYSTEM_ERROR_ACUSTIC) == 0)
                    SystemErrorSilenced = false;

            // If any user LED differs from the previous status, all of them are set up again; the
            // low three bits of each state select one of eight timer items.
            for (int i = 0; i < CieMessageClass.MAX_USER_LED; i++)
            {
                if (response.userLedState[i] != lastStatus.userLedState[i])
                {
                    for (int j = 0; j < CieMessageClass.MAX_USER_LED; j++)
                    {
                        viewModel.LedUserColorTimer[j].LedColorTimerSetup(LedColorTimer.LedUserTimerItems[response.userLedState[j] & 0b111]);
                    }
                    break;
                }
            }
            // The alarm value indexes the T1, T2 and new-alarm item tables directly, and each flag
            // value from GetFlag indexes the brush table; nothing here runs unless the flags or
            // the alarm changed.
            if (response.flags != lastStatus.flags || response.alarm != lastStatus.alarm)
            {
                viewModel.LedT1ColorTimer.LedColorTimerSetup(LedColorTimer.LedT1TimerItems[response.alarm]);
                viewModel.LedT2ColorTimer.LedColorTimerSetup(LedColorTimer.LedT2TimerItems[response.alarm]);
                viewModel.LedAlarmNewColorTimer.LedColorTimerSetup(LedColorTimer.LedAlarmNewTimerItems[response.alarm]);
                viewModel.LedOffBrush = LedColorTimer.LedStateBrush[Common.GetFlag(response.flags, RemoteDisplayStatusDataFlags.LED_OFF)];
                viewModel.LedTestBrush = LedColorTimer.LedStateBrush[Common.GetFlag(response.flags, RemoteDisplayStatusDataFlags.LED_TEST)];
                // A system error LED also forces the error LED to item 2; otherwise the error LED
                // follows the LED_ERROR flag.
                if (Common.GetFlag(response.flags, RemoteDisplayStatusDataFlags.SYSTEM_ERROR_LED) == 1)
                {
                    viewModel.LedSystemErrorColorTimer.LedColorTimerSetup(LedColorTimer.LedSystemErrorTimerItems[1]);
                    viewModel.LedErrorColorTimer.LedColorTimerSetup(LedColorTimer.LedErrorTimerItems[2]);
                }
                else
                {
                    viewModel.LedSystemErrorColorTimer.LedColorTimerSetup(LedColorTimer.LedSystemErrorTimerItems[0]);
                    viewModel.LedErrorColorTimer.LedColorTimerSetup(LedColorTimer.LedErrorTimerItems[Common.GetFlag(response.flags, RemoteDisplayStatusDataFlags.LED_ERROR)]);
                }
            }

            // The base alarm buzzer state is moved on by alarm minus one; for example an alarm
            // value of 3 selects the state two steps past the base.
            if (response.buzzerState == BUZZER_STATE.BUZZER_STATE_ALARM_BASE)
                response.buzzerState = (BUZZER_STATE)((byte)response.buzzerState + response.alarm - 1);
            // The acoustic system-error flag replaces any alarm tone worked out above, and the
            // silence setting can then turn it off.
            if (Common.GetFlag(response.flags, RemoteDisplayStatusDataFlags.SYSTEM_ERROR_ACUSTIC) > 0)
                response.buzzerState = BUZZER_STATE.NADSTAVBA_BUZZER_STATE_SYSTEM_ERROR;
            if(response.buzzerState == BUZZER_STATE.NADSTAVBA_BUZZER_STATE_SYSTEM_ERROR && SystemErrorSilenced)
                response.buzzerState = BUZZER_STATE.BUZZER_STATE_OFF;
            SetAcustic(response.buzzerState);

            // A change in countersFraction brings the window forward, even when the LED and buzzer
            // states did not change.
            if (response.countersFraction != lastStatus.countersFraction)
            {
                ActivateWindow();
            }

            LastStatus = response;
        }

        /// <summary>
        /// While the wrong-version message is visible, every buzzer state ordered at or below the
        /// error state is raised to the error state, so that warning cannot be silenced by normal
        /// status frames.
        /// </summary>
        public void SetAcustic(BUZZER_STATE buzzerState)
        {
            if (viewModel.IsWrongVersionVisible && buzzerState <= BUZZER_STATE.BUZZER_STATE_ERROR)
            {
                buzzerState = BUZZER_STATE.BUZZER_STATE_ERROR;
            }
            SetAcusticInternal(buzzerState);
        }

        public void SetAcusticInternal(BUZZER_STATE buzzerState)
        {
            this.PcAudio.SetAcustic(buzzerState);
        }
        #endregion

        /// <summary>
        /// Queued to the main thread without waiting; it looks for the one remote display window
        /// that is not active, restores it if it is minimized and activates it, and does nothing
        /// when every such window is already active.
        /// </summary>
        public void ActivateWindow()
        {
            MyDispatcher.BeginInvokeOnMainThread(() =>
            {
                var window = System.Windows.Application.Current.Windows.OfType<RemoteDisplayWindow>().SingleOrDefault(
                    x => !x.IsActive);
                if (window != null)
                {
                    if (window.WindowState == System.Windows.WindowState.Minimized)
                        window.WindowState = System.Windows.WindowState.Normal;
                    window.Activate();
                }
            });
        }

        #region SSL pairing
        /// <summary>
        /// Bit 0 of the flags only logs; bit 1 logs, then disconnects and switches to the log view
        /// on the main thread.
        /// </summary>
        private void ProcessPairingResponse(Header header, SslPairingResponse data)
        {
            if (Convert.ToBoolean(data.flags & 0b0000_0001))
            {
                Log.WriteConnectionLine(LogType.Info, connectionText, LocalizationData.GetLocalizedText(TEXT.Párovací_klíč_už_je_použit));
            }
            if (Convert.ToBoolean(data.flags & 0b0000_0010))
            {
                Log.WriteConnectionLine(LogType.Info, connectionText, LocalizationData.GetLocalizedText(TEXT.Neplatný_párovací_klíč));
                MyDispatcher.BeginInvokeOnMainThread(() =>
                {
                    viewModel.DisconnectCommand.Execute(null);
                    viewModel.GotoLog();
                });
            }   
        }

        #endregion
        #region Incomming messages

        /// <summary>
        /// Called by the connection wrapper for each complete frame; frames are dropped without
        /// decoding while the view is not connected.
        /// </summary>
        public void ProcessMessage(UniversalConnection connection, object messageO)
        {
            Byte[] message = ((Byte[])messageO);
            if (!viewModel.Connected) return;//nezpracovava se pokud nezobrazuje!

            Header header = default(Header);
            object payload = null;
            if (CieMessageClass.DecodeMessage(connectionText, message, ref header, ref payload))
            {
                // Counts the frame's lengthW from the header, not the size of the received array,
                // toward the incoming statistics.
                viewModel.IncomingBytesInternal += header.lengthW;
                switch (header.frameControl)
                {
                    case MESSAGE_FC.MESSAGE_FC_REMOTE_DISPLAY_DATA:
                        ProcessMessageRemoteDisplayData((RemoteDisplayData)payload, false);
                        break;

                    case MESSAGE_FC.MESSAGE_FC_REMOTE_DISPLAY_STATUS_DATA:
                        ProcessMessageRemoteDisplayStatusData((RemoteDisplayStatusData)payload);
                        break;

                    case MESSAGE_FC.MESSAGE_FC_CONFIRMATION:
                        break;
                    case MESSAGE_FC.MESSAGE_FC_EVENT_INFO_RESP:
                        ProcessEventInfoResponse(header, (EventInfoResponse)payload);
                        break;
                    case MESSAGE_FC.MESSAGE_FC_FIND_EVENT_RESP:
                        ProcessFindEventResponse(header, (FindEventResponse)payload);
                        break;
                    case MESSAGE_FC.MESSAGE_FC_REMOTE_DISPLAY_COMPATIBILITY_VERSION_RESP:
                        ProcessRemoteDisplayCompatibilityVersion(header, (RemoteDisplayVersionCheckResponse)payload);
                        break;
                    case MESSAGE_FC.MESSAGE_FC_SSL_PAIRING_RESP:
                        ProcessPairingResponse(header, (SslPairingResponse)payload);
                        break;
                }
            }
            // In synchronous mode an empty frame is queued whenever nothing else is waiting, a
            // lone queued frame that is being sent counting as nothing, so every received frame
            // gets a reply; a null profile skips this.
            if ((outgoingMessages.Count == 0 || (outgoingMessages.Count == 1 && IsSending)) && viewModel.SelectedProfile != null && viewModel.SelectedProfile.SynchronousPeriphery)
                SendEmptyMessage();
            // Set even when decoding failed or the frame type was unknown, so any received frame
            // allows the next send.
            CanSend = true;
        }

        private void SendEmptyMessage()
        {
            Header requestHeader = new Header
            {
                destinationAddress = COMMUNICATION_ADDRESS.COMMUNICATION_ADDRESS_DISPLAY,
                sourceAddress = COMMUNICATION_ADDRESS.COMMUNICATION_ADDRESS_MASTERS,
                frameControl = MESSAGE_FC.MESSAGE_FC_EMPTY,
                lengthW = 6,
            };
            EmptyMessage requestPayload = new EmptyMessage()
            {
            };
            CieMessageClass requestMessage = new CieMessageClass();
            requestMessage.WriteStructureToList(requestHeader, requestPayload);
            SendMessage(requestMessage);
        }

        /// <summary>
        /// Puts the download back into its idle state, so the worker stops retrying and late
        /// responses no longer match.
        /// </summary>
        public void StopEventDownload()
        {
            eventRequestRequestedPosition = 0xFFFF;
            eventNewestRequest = false;
        }

        /// <summary>
        /// Queues a key press as a function request; the key goes in the second parameter byte
        /// after a zero.
        /// </summary>
        public void SendKeyRequest(KEY key)
        {
            Header requestHeader = new Header
            {
                destinationAddress = COMMUNICATION_ADDRESS.COMMUNICATION_ADDRESS_DISPLAY,
                sourceAddress = COMMUNICATION_ADDRESS.COMMUNICATION_ADDRESS_MASTERS,
                frameControl = MESSAGE_FC.MESSAGE_FC_FUNCTION,
                lengthW = 10,//FunctionW.extendedAddress
            };
            FunctionW requestPayload = new FunctionW()
            {
                functionNumber = FUNCTION_REQUEST.FUNCTION_REQUEST_KEY_SEND,
                extendedAddress = 0,
                parametersW = new Byte[] { 0, key.ToByte() }
            };
            CieMessageClass requestMessage = new CieMessageClass();
            requestMessage.WriteStructureToList(requestHeader, requestPayload);
            SendMessage(requestMessage);
        }

        /// <summary>
        /// Asks the display to send the given buffer position again, in the same function frame
        /// layout as a key request.
        /// </summary>
        public void SendRemoteDisplayResendRequest(byte position)
        {
            Header requestHeader = new Header
            {
                destinationAddress = COMMUNICATION_ADDRESS.COMMUNICATION_ADDRESS_DISPLAY,
                sourceAddress = COMMUNICATION_ADDRESS.COMMUNICATION_ADDRESS_MASTERS,
                frameControl = MESSAGE_FC.MESSAGE_FC_FUNCTION,
                lengthW = 10,//FunctionW.extendedAddress
            };
            FunctionW requestPayload = new FunctionW()
            {
                functionNumber = FUNCTION_REQUEST.FUNCTION_REQUEST_REMOTE_DISPLAY_RESEND,
                extendedAddress = 0,
                parametersW = new Byte[] { 0, position }
            };
            CieMessageClass requestMessage = new CieMessageClass();
            requestMessage.WriteStructureToList(requestHeader, requestPayload);

            SendMessage(requestMessage);
        }
        public const ushort SerialPortSpeed = 38400;

        /// <summary>
        /// Queues the version check with the profile's external password, then a resend request
        /// with position 0xFF, so the two go out one after the other on each timer tick.
        /// </summary>
        public void SendRemoteDisplayVersionRequest(REMOTE_DISPLAY_VERSION_REQUEST start)
        {
            Header requestHeader = new Header
            {
                destinationAddress = COMMUNICATION_ADDRESS.COMMUNICATION_ADDRESS_SYSTEM,
                sourceAddress = COMMUNICATION_ADDRESS.COMMUNICATION_ADDRESS_MASTERS,
                frameControl = MESSAGE_FC.MESSAGE_FC_REMOTE_DISPLAY_COMPATIBILITY_VERSION,
                lengthW = 9,
            };

            RemoteDisplayVersionCheckRequest requestPayload = new RemoteDisplayVersionCheckRequest()
            {
                externalPassword = (ushort)viewModel.SelectedProfile?.ExternalPassword,
                start = start.ToByte(),
            };
            CieMessageClass requestMessage = new CieMessageClass();
            requestMessage.WriteStructureToList(requestHeader, requestPayload);

            SendMessage(requestMessage);
            SendRemoteDisplayResendRequest(0xFF);

        }

        public void SendSslPairingRequest()
        {
            Header requestHeader = new Header
            {
                destinationAddress = COMMUNICATION_ADDRESS.COMMUNICATION_ADDRESS_SYSTEM,
                sourceAddress = COMMUNICATION_ADDRESS.COMMUNICATION_ADDRESS_MASTERS,
                frameControl = MESSAGE_FC.MESSAGE_FC_SSL_PAIRING,
                lengthW = 47
            };
            SslPairingRequest requestPayload = new SslPairingRequest()
            {
                isCieRequest = 0x00,
            };
            // The key is always SSL_PAIRING_KEY_SIZE bytes: the profile's key bytes are copied and
            // the remaining bytes are zero filled, so a short key still yields a full field.
            requestPayload.pairingKey = new byte[CieMessageClass.SSL_PAIRING_KEY_SIZE];
            for (byte i = 0; i < CieMessageClass.SSL_PAIRING_KEY_SIZE; i++)
            {
                if (viewModel.SelectedProfile?.PairingKey.Length > i)
                {
                    requestPayload.pairingKey[i] = (byte)viewModel.SelectedProfile?.PairingKey[i];
                }
                else
                {
                    requestPayload.pairingKey[i] = 0x00;
                }
            }

            CieMessageClass requestMessage = new CieMessageClass();
            requestMessage.WriteStructureToList(requestHeader, requestPayload);

            SendMessage(requestMessage);
        } 
        #endregion

        /// <summary>
        /// Created by each event request; the worker loop resends the current request when it times
        /// out.
        /// </summary>
        MyStopwatch eventRequestStopwatch;
        /// <summary>
        /// Position of the event being requested; 0xFFFF means no per-event download is running.
        /// </summary>
        private ushort eventRequestRequestedPosition = 0xFFFF;
        /// <summary>
        /// True while a find-newest-event request is outstanding; the worker resends that request
        /// instead of the per-event one.
        /// </summary>
        private bool eventNewestRequest = false;

        /// <summary>
        /// Requests the event at eventRequestRequestedPosition and restarts the retry stopwatch;
        /// clearing eventNewestRequest moves the download from finding the newest event to walking
        /// events one by one.
        /// </summary>
        public void SendEventInfoRequest()
        {
            eventRequestStopwatch = new MyStopwatch(3000);
            eventNewestRequest = false;
            Header requestHeader = new Header
            {
                destinationAddress = COMMUNICATION_ADDRESS.COMMUNICATION_ADDRESS_SYSTEM,
                sourceAddress = COMMUNICATION_ADDRESS.COMMUNICATION_ADDRESS_MASTERS,
                frameControl = MESSAGE_FC.MESSAGE_FC_EVENT_INFO,
                lengthW = 9
            };
            EventInfoRequest requestPayload = new EventInfoRequest()
            {
                position = eventRequestRequestedPosition,
                extendedAddress = 0x00,
            };
            CieMessageClass requestMessage = new CieMessageClass();
            requestMessage.WriteStructureToList(requestHeader, requestPayload);
            SendMessage(requestMessage);
        }
        /// <summary>
        /// Label used in log lines and as the worker thread's name; set in the constructor.
        /// </summary>
        private string connectionText = "";
        public PcAudio PcAudio = new PcAudio("GeneratedSound.wav");

        /// <summary>
        /// A response for any position other than the requested one is ignored, so stale or
        /// repeated answers cannot add events or move the walk.
        /// </summary>
        private void ProcessEventInfoResponse(Header header, EventInfoResponse response)
        {
            if (eventRequestRequestedPosition != response.position)
            {
                return;
            }

            EventItem eventItem = new EventItem
            {
                AddressText = Common.GetString(response.addressText),
                UserText = Common.GetString(response.eventUserText),
                EventText = Common.GetString(response.eventText),
            };

            // The packed date field is unpacked into parts and the year is taken as an offset from
            // 2000; parts that make no valid date leave DateTime unset and the event is still
            // added.
            ShrinkTimeUnpacked time = new ShrinkTimeUnpacked();

            CieMessageClass.ReadBitField(ref time, response.dateTime);
            try
            {
                eventItem.DateTime = new DateTime(time.year + 2000, time.month, time.day, time.hour, time.min,
                    time.sec);
            }
            catch (Exception)
            {
            }
            // Unknown listing types fall through to the same text as the other type.
            switch ((EVENT_TYPE_LISTING)response.eventListingType)
            {
                case EVENT_TYPE_LISTING.EVENT_TYPE_LISTING_ALARM:
                    eventItem.EventTypeText = LocalizationData.GetLocalizedText(TEXT.Poplach);
                    break;
                case EVENT_TYPE_LISTING.EVENT_TYPE_LISTING_ERROR:
                    eventItem.EventTypeText = LocalizationData.GetLocalizedText(TEXT.Porucha);
                    break;
                case EVENT_TYPE_LISTING.EVENT_TYPE_LISTING_ON_OFF:
                    eventItem.EventTypeText = LocalizationData.GetLocalizedText(TEXT.Vypnutí);
                    break;
                case EVENT_TYPE_LISTING.EVENT_TYPE_LISTING_TEST:
                    eventItem.EventTypeText = LocalizationData.GetLocalizedText(TEXT.Test);
                    break;
                case EVENT_TYPE_LISTING.EVENT_TYPE_LISTING_INPUT_OUTPUT:
                    eventItem.EventTypeText = LocalizationData.GetLocalizedText(TEXT.Vstup_výstup);
                    break;
                default:
                case EVENT_TYPE_LISTING.EVENT_TYPE_LISTING_OTHER:
                    eventItem.EventTypeText = LocalizationData.GetLocalizedText(TEXT.Ostatní);
                    break;
            }
            // The total counts both lists plus this event; for example 10 shown and 5 pending give
            // 16, and while that stays below EVENTS_MAX_COUNT the next older position is
            // requested.
            int count = viewModel.CieEvents.Count + 1;
            count += viewModel.CieEventsNew.Count;
            viewModel.CieEventsNew.Add(eventItem);
            if (count < RemoteDisplayViewModel.EVENTS_MAX_COUNT)
            {

                if (eventRequestRequestedPosition > 0)
                {
                    eventRequestRequestedPosition--;
                    SendEventInfoRequest();
                }
                else
                {
                    // Going below position 0 wraps to 0x1FFF, so the walk continues from the top
                    // of the position range.
                    eventRequestRequestedPosition = 0x1FFF;
                    SendEventInfoRequest();
                }
            }
            else
            {
                // Once the limit is reached the download returns to idle and the worker stops
                // retrying.
                eventRequestRequestedPosition = 0xFFFF;
                eventNewestRequest = false;
            }
        }

        /// <summary>
        /// Starts a download by asking for the newest event across all types and states, searching
        /// backwards from the newest and stopping at the oldest; the position is reset to idle and
        /// only the newest flag keeps the request retried.
        /// </summary>
        public void SendFindEventRequest()
        {
            eventRequestStopwatch = new MyStopwatch(3000);
            eventRequestRequestedPosition = 0xFFFF;
            eventNewestRequest = true;
            Header requestHeader = new Header
            {
                destinationAddress = COMMUNICATION_ADDRESS.COMMUNICATION_ADDRESS_SYSTEM,
                sourceAddress = COMMUNICATION_ADDRESS.COMMUNICATION_ADDRESS_MASTERS,
                frameControl = MESSAGE_FC.MESSAGE_FC_FIND_EVENT,
                lengthW = 14
            };
            FindEventRequest requestPayload = new FindEventRequest()
            {
                networkAddressWord = 0xFFFF,
                displayType = EVENT_TYPE_DISPLAY.EVENT_TYPE_DISPLAY_ALL,
                listingType = EVENT_TYPE_LISTING.EVENT_TYPE_LISTING_ALL,
                stateType = ACTIVE_STATE_TYPE.ACTIVE_STATE_TYPE_ALL,
                startEventId = 0xFFFF,
                flags = FindEventRequestFlags.searchBackwards | FindEventRequestFlags.processFirst |
                  FindEventRequestFlags.startFromNewestEvent | FindEventRequestFlags.stopOnOldestEvent
            };
            CieMessageClass requestMessage = new CieMessageClass();
            requestMessage.WriteStructureToList(requestHeader, requestPayload);
            SendMessage(requestMessage);
        }

        /// <summary>
        /// A download is pending while a position is set or a find-newest request is outstanding;
        /// the worker loop checks this before it reads the stopwatch.
        /// </summary>
        public bool IsEventDownloadRequested()
        {
            return eventRequestRequestedPosition != 0xFFFF || eventNewestRequest;
        }

        /// <summary>
        /// Only answered while a find-newest request is outstanding; later responses are ignored
        /// once per-event requests have started.
        /// </summary>
        private void ProcessFindEventResponse(Header header, FindEventResponse response)
        {
            if (!eventNewestRequest)
            {
                return;
            }
            // Runs on the main thread: it clears the pending events, and the visible ones too
            // while connected, before the walk starts from the newest event's position.
            MyDispatcher.BeginInvokeOnMainThread(() =>
               {
                   viewModel.CieEventsNew.Clear();
                   if (viewModel.Connected)
                   {
                       viewModel.CieEvents.Clear();
                   }

                   EventIdUnpacked id = new EventIdUnpacked();

                   // The event id's two bytes are swapped before it is unpacked, and only the
                   // position part is used.
                   CieMessageClass.ReadBitField(ref id, Common.ReverseBytesWord(response.eventId));

                   eventRequestRequestedPosition = id.position;
                   // An id of 0xFFFF means no event was found, so the download returns to idle
                   // instead of requesting events.
                   if (response.eventId != 0xFFFF)
                   {
                       SendEventInfoRequest();
                   }
                   else
                   {
                       eventRequestRequestedPosition = 0xFFFF;
                       eventNewestRequest = false;
                   }
               });
        }

        /// <summary>
        /// 0xFF logs a rejected access code or disabled remote access and disconnects if the view
        /// is still connected; versions 1 and 2 are accepted; any other value is logged and sounded
        /// only on the change to wrong version, not on every repeated response.
        /// </summary>
        private void ProcessRemoteDisplayCompatibilityVersion(Header header, RemoteDisplayVersionCheckResponse response)
        {
            if (response.remoteDisplayCompatibilityVersion == 0xFF)
            {
                Log.WriteConnectionLine(LogType.Info, connectionText, LocalizationData.GetLocalizedText(TEXT.Neplatný_externí_přístupový_kód_nebo_není_povolený_vzdálený_přístup));
                MyDispatcher.BeginInvokeOnMainThread(() =>
                {
                    if (viewModel.Connected)
                    {
                        viewModel.DisconnectCommand.Execute(null);
                        viewModel.GotoLog();
                    }
                });
            }
            else if (response.remoteDisplayCompatibilityVersion == 0x02 || response.remoteDisplayCompatibilityVersion == 0x01)
            {
                viewModel.WrongVersion = false;
            }
            else
            {
                if (!viewModel.WrongVersion)
                {
                    Log.WriteConnectionLine(LogType.Error, connectionText, LocalizationData.GetLocalizedText(TEXT.Nekompatibilní_verze));
                    viewModel.WrongVersion = true;
                    SetAcustic(BUZZER_STATE.BUZZER_STATE_ERROR);
                    ActivateWindow();
                }
            }
        }

        /// <summary>
        /// Queues a frame unless the same one, as compared by ==, is already waiting, so repeated
        /// queuing of one instance adds it once.
        /// </summary>
        public void SendMessage(CieMessageClass messageOut)
        {
            lock (outgoingMessages)
            {
                if (outgoingMessages.FirstOrDefault(m => messageOut == m) == null)
                {
                    outgoingMessages.Add(messageOut);
                }
            }
        }

        #region OnClosing
        /// <summary>
        /// On a normal close with the link open, queues the end version request and keeps calling
        /// CheckOutgoingData for DisconnectMessageWaitMs so it can go out; the queue is then
        /// cleared and any exception is only logged.
        /// </summary>
        public void OnClosing(Boolean onError)
        {
            try
            {
                if (!onError && connection?.IsOpen == true)
                {
                    SendRemoteDisplayVersionRequest(REMOTE_DISPLAY_VERSION_REQUEST.REMOTE_DISPLAY_VERSION_REQUEST_END);
                    MyStopwatch sw = new MyStopwatch(DisconnectMessageWaitMs);
                    while (!sw.IsTimeout())
                    {
                        CheckOutgoingData();
                    }
                }
                outgoingMessages.Clear();
            }
            catch (Exception e)
            {
                Log.WriteExceptionLine(e);
            }
        }
        #endregion

        #region Dispose
        /// <summary>
        /// Disposes the timer before stopping the thread, so no new periodic requests are queued
        /// while it stops, then closes the audio; disposedValue makes repeated calls do nothing,
        /// and both values of disposing run the same cleanup.
        /// </summary>
        protected void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                // Timer disposal is needed
                PeriodicSendRequestTimer?.Dispose();
                PeriodicSendRequestTimer = null;

                StopThread();
                this.PcAudio?.Close();

                disposedValue = true;
            }
        }

        ~CieWorker()
        {
            // Do not change this code. Put cleanup code in 'Dispose(bool disposing)' method
            Dispose(disposing: false);
        }

        // This code added to correctly implement the disposable pattern.
        public void Dispose()
        {
            // Do not change this code. Put cleanup code in 'Dispose(bool disposing)' method
            Dispose(disposing: true);
            // The finalizer is not needed after an explicit Dispose, so the GC is told to skip it.
            GC.SuppressFinalize(this);
        }
        #endregion
    }
}
