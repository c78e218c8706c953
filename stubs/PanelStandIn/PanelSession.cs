// Stand-in for the fire-alarm control panel, for tests and tries on this machine; not the panel's firmware.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;

namespace Talvavio
{
    /// <summary>
    /// One client of the stand-in: answers its requests and, while started, sends display frames.
    /// </summary>
    public class PanelSession
    {
        private const int DisplayPeriodMs = 1000;
        private const ushort LineHeight = 20;

        /// <summary>
        /// The stand-in's own event history; the last one is the newest.
        /// </summary>
        private static readonly (EVENT_TYPE_LISTING Type, string Text, string Address, string UserText, DateTime Time)[] Events =
        {
            (EVENT_TYPE_LISTING.EVENT_TYPE_LISTING_ON_OFF, "Zone disabled", "Z 2", "Store room", new DateTime(2024, 5, 6, 7, 8, 9)),
            (EVENT_TYPE_LISTING.EVENT_TYPE_LISTING_ERROR, "Loop fault", "K 1/12", "", new DateTime(2024, 5, 6, 8, 30, 0)),
            (EVENT_TYPE_LISTING.EVENT_TYPE_LISTING_ALARM, "Fire alarm", "K 1/3", "Hall", new DateTime(2024, 5, 6, 9, 15, 42)),
        };

        private readonly PanelOptions options;
        private readonly Stream stream;
        private readonly string[] lines;
        private readonly byte[] lineIds;
        private volatile bool started;

        public PanelSession(PanelOptions options, Stream stream)
        {
            this.options = options;
            this.stream = stream;
            lines = new[]
            {
                "Panel stand-in",
                "Alarms " + options.Alarms + "  Faults " + options.Faults,
                "Disabled " + options.Disabled + "  Outputs " + options.Outputs + "  Tests " + options.Tests,
                "Key -",
            };
            lineIds = Enumerable.Range(1, lines.Length).Select(i => (byte)i).ToArray();
        }

        /// <summary>
        /// Reads frames until the client goes away.
        /// </summary>
        public void Run()
        {
            using Timer displayTimer = new Timer(_ => SendDisplay(0), null, DisplayPeriodMs, DisplayPeriodMs);
            byte[] buffer = new byte[1024];
            List<byte> incoming = new List<byte>();
            int count;
            while ((count = stream.Read(buffer, 0, buffer.Length)) > 0)
            {
                incoming.AddRange(buffer.Take(count));
                object frame = null;
                while (CieMessageClass.CheckForMessageUniversal("", ref incoming, ref frame))
                {
                    Answer((byte[])frame);
                }
            }
            started = false;
        }

        private void Answer(byte[] frame)
        {
            Header header = new Header();
            object data = null;
            if (!CieMessageClass.DecodeMessage("", frame, ref header, ref data) || data == null)
            {
                return;
            }
            switch (header.frameControl)
            {
                case MESSAGE_FC.MESSAGE_FC_REMOTE_DISPLAY_COMPATIBILITY_VERSION:
                    RemoteDisplayVersionCheckRequest version = (RemoteDisplayVersionCheckRequest)data;
                    bool validCode = version.externalPassword == options.AccessCode;
                    if (version.start == REMOTE_DISPLAY_VERSION_REQUEST.REMOTE_DISPLAY_VERSION_REQUEST_START.ToByte() && validCode)
                    {
                        started = true;
                    }
                    else if (version.start == REMOTE_DISPLAY_VERSION_REQUEST.REMOTE_DISPLAY_VERSION_REQUEST_END.ToByte())
                    {
                        started = false;
                    }
                    Send(MESSAGE_FC.MESSAGE_FC_REMOTE_DISPLAY_COMPATIBILITY_VERSION_RESP,
                        new RemoteDisplayVersionCheckResponse { remoteDisplayCompatibilityVersion = (byte)(validCode ? 2 : 0xFF) });
                    break;
                case MESSAGE_FC.MESSAGE_FC_SSL_PAIRING:
                    bool validKey = Common.GetString(((SslPairingRequest)data).pairingKey) == options.PairingKey;
                    Send(MESSAGE_FC.MESSAGE_FC_SSL_PAIRING_RESP, new SslPairingResponse { flags = (byte)(validKey ? 0 : 2) });
                    break;
                case MESSAGE_FC.MESSAGE_FC_REMOTE_DISPLAY_PROFILES_REFRESH:
                    // The writer writes no ushort[], so the counters are encoded here, high byte first.
                    ushort[] counters = new ushort[(int)ACTIVE_STATE_TYPE.ACTIVE_STATE_TYPE_ALL];
                    counters[(int)ACTIVE_STATE_TYPE.ACTIVE_STATE_TYPE_ALARM] = options.Alarms;
                    counters[(int)ACTIVE_STATE_TYPE.ACTIVE_STATE_TYPE_ERROR] = options.Faults;
                    counters[(int)ACTIVE_STATE_TYPE.ACTIVE_STATE_TYPE_OFF] = options.Disabled;
                    counters[(int)ACTIVE_STATE_TYPE.ACTIVE_STATE_TYPE_ACTIVE_OUTPUT] = options.Outputs;
                    counters[(int)ACTIVE_STATE_TYPE.ACTIVE_STATE_TYPE_TEST] = options.Tests;
                    Send(MESSAGE_FC.MESSAGE_FC_REMOTE_DISPLAY_PROFILES_REFRESH_RESP, counters.SelectMany(Word).ToArray());
                    break;
                case MESSAGE_FC.MESSAGE_FC_FUNCTION:
                    FunctionW function = (FunctionW)data;
                    if (function.functionNumber == FUNCTION_REQUEST.FUNCTION_REQUEST_KEY_SEND)
                    {
                        int keyLine = lines.Length - 1;
                        lines[keyLine] = "Key " + (KEY)function.parametersW[1];
                        lineIds[keyLine]++;
                        SendDisplay(keyLine);
                    }
                    else if (function.functionNumber == FUNCTION_REQUEST.FUNCTION_REQUEST_REMOTE_DISPLAY_RESEND)
                    {
                        SendDisplay(function.parametersW[1] == 0xFF ? 0 : function.parametersW[1]);
                    }
                    Send(MESSAGE_FC.MESSAGE_FC_CONFIRMATION, new EmptyMessage());
                    break;
                case MESSAGE_FC.MESSAGE_FC_FIND_EVENT:
                    // The client swaps the id's bytes before it unpacks the position.
                    ushort eventId = Events.Length == 0 ? (ushort)0xFFFF : Common.ReverseBytesWord((ushort)(Events.Length - 1));
                    Send(MESSAGE_FC.MESSAGE_FC_FIND_EVENT_RESP, new FindEventResponse { eventId = eventId });
                    break;
                case MESSAGE_FC.MESSAGE_FC_EVENT_INFO:
                    SendEventInfo(((EventInfoRequest)data).position);
                    break;
                case MESSAGE_FC.MESSAGE_FC_EMPTY:
                    Send(MESSAGE_FC.MESSAGE_FC_CONFIRMATION, new EmptyMessage());
                    break;
            }
        }

        /// <summary>
        /// Hand-encoded; a position past the last event gets an empty item.
        /// </summary>
        private void SendEventInfo(ushort position)
        {
            List<byte> payload = new List<byte> { 0 };
            payload.AddRange(Word(position));
            if (position < Events.Length)
            {
                var item = Events[position];
                // ShrinkTimeUnpacked from bit 0: sec 6, min 6, hour 5, day 5, month 4, year 6.
                uint time = (uint)(item.Time.Second | item.Time.Minute << 6 | item.Time.Hour << 12 | item.Time.Day << 17
                    | item.Time.Month << 22 | (item.Time.Year - CieMessageClass.YEAR_OFFSET_REAL) << 26);
                payload.AddRange(Word((ushort)(time >> 16)).Concat(Word((ushort)time)));
                payload.Add((byte)item.Type);
                payload.AddRange(Text(item.Text, CieMessageClass.MAX_LINE_TEXT_LENGTH));
                payload.AddRange(Text(item.Address, CieMessageClass.MAX_ADDRESS_TEXT_LENGTH));
                payload.AddRange(Text(item.UserText, item.UserText.Length + 1));
            }
            else
            {
                payload.AddRange(new byte[5]);
                payload.AddRange(Text("", CieMessageClass.MAX_LINE_TEXT_LENGTH));
                payload.AddRange(Text("---", CieMessageClass.MAX_ADDRESS_TEXT_LENGTH));
                payload.Add(0);
            }
            Send(MESSAGE_FC.MESSAGE_FC_EVENT_INFO_RESP, payload.ToArray());
        }

        /// <summary>
        /// Display items from the given position on, then the status; only while started.
        /// </summary>
        private void SendDisplay(int fromPosition)
        {
            if (!started)
            {
                return;
            }
            try
            {
                for (int i = fromPosition; i < lines.Length; i++)
                {
                    Send(MESSAGE_FC.MESSAGE_FC_REMOTE_DISPLAY_DATA, new RemoteDisplayData
                    {
                        position = (byte)i,
                        positionId = lineIds[i],
                        type = REMOTE_DISPLAY_TYPE.REMOTE_DISPLAY_TYPE_TEXT,
                        font = 1,
                        left = 0,
                        top = (ushort)(i * LineHeight),
                        right = 0,
                        bottom = (ushort)((i + 1) * LineHeight - 1),
                        text = Text(lines[i], lines[i].Length + 1),
                    });
                }

                RemoteDisplayStatusDataFlags flags = 0;
                flags |= options.Faults > 0 ? RemoteDisplayStatusDataFlags.LED_ERROR : 0;
                flags |= options.Disabled > 0 ? RemoteDisplayStatusDataFlags.LED_OFF : 0;
                flags |= options.Tests > 0 ? RemoteDisplayStatusDataFlags.LED_TEST : 0;
                RemoteDisplayStatusData status = new RemoteDisplayStatusData
                {
                    flags = flags,
                    alarm = (byte)(options.Alarms > 0 ? 1 : 0),
                    buzzerState = options.Alarms > 0 ? BUZZER_STATE.BUZZER_STATE_ALARM_BASE
                        : options.Faults > 0 ? BUZZER_STATE.BUZZER_STATE_ERROR : BUZZER_STATE.BUZZER_STATE_OFF,
                    usedPositions = (byte)lines.Length,
                    positionId = new byte[CieMessageClass.MAX_REMOTE_DISPLAY_POSITIONS],
                    userLedState = new byte[CieMessageClass.MAX_USER_LED],
                };
                lineIds.CopyTo(status.positionId, 0);
                Send(MESSAGE_FC.MESSAGE_FC_REMOTE_DISPLAY_STATUS_DATA, status);
            }
            catch (Exception e)
            {
                Console.WriteLine("Display frames stopped: " + e.Message);
                started = false;
            }
        }

        /// <summary>
        /// A payload struct, written by the project's writer.
        /// </summary>
        private void Send<T>(MESSAGE_FC frameControl, T payload)
        {
            CieMessageClass body = new CieMessageClass();
            body.WriteItemToList(payload, 0);
            // The writer wrote the checksum field too; Send adds it again.
            Send(frameControl, body.message.Take(body.Count() - 1).ToArray());
        }

        /// <summary>
        /// Header, payload and checksum; the reply goes from the system to the masters.
        /// </summary>
        private void Send(MESSAGE_FC frameControl, byte[] payload)
        {
            Header header = new Header
            {
                destinationAddress = COMMUNICATION_ADDRESS.COMMUNICATION_ADDRESS_MASTERS,
                sourceAddress = COMMUNICATION_ADDRESS.COMMUNICATION_ADDRESS_SYSTEM,
                frameControl = frameControl,
                lengthW = (ushort)(CieMessageClass.HEADER_SIZE + payload.Length + 1),
            };
            CieMessageClass message = new CieMessageClass();
            message.WriteItemToList(header, 0);
            message.WriteDataToList(payload);
            message.WriteDataToList(new byte[1]);
            message.SetCieMessageChecksum();
            lock (stream)
            {
                stream.Write(message.ToArray(), 0, message.Count());
                stream.Flush();
            }
        }

        private static byte[] Word(ushort value)
        {
            return new[] { (byte)(value >> 8), (byte)value };
        }

        /// <summary>
        /// Text in the display font's codes (ASCII is the same), zero-padded to size.
        /// </summary>
        private static byte[] Text(string text, int size)
        {
            byte[] bytes = new byte[size];
            Encoding.ASCII.GetBytes(text, 0, Math.Min(text.Length, size - 1), bytes, 0);
            return bytes;
        }
    }
}
