using System;
using System.Runtime.InteropServices;

namespace Talvavio
{
    // Wire types of the panel protocol. CieMessageClass reads and writes the fields in declaration
    // order; an enum field is one byte.

    /// <summary>
    /// Size of a byte[] or ushort[] field; a variable size stops one byte before the message end.
    /// </summary>
    public class SizeAttribute : Attribute
    {
        public int Size;
        public bool VariableSize;

        public SizeAttribute(int size, bool variableSize = false)
        {
            Size = size;
            VariableSize = variableSize;
        }
    }

    /// <summary>
    /// Width of a field packed in a bit structure, counted from the least significant bit.
    /// </summary>
    public class BitsAttribute : Attribute
    {
        public int Size;

        public BitsAttribute(int size)
        {
            Size = size;
        }
    }

    /// <summary>
    /// Name of an enum value as a row of Texts.Text.
    /// </summary>
    public class LocalizedTextAttribute : Attribute
    {
        public TEXT Text;

        public LocalizedTextAttribute(TEXT text)
        {
            Text = text;
        }
    }

    /// <summary>
    /// Name of an enum value that has no row in Texts.Text.
    /// </summary>
    public class LocalizedTextSimpleAttribute : Attribute
    {
        public string Text;

        public LocalizedTextSimpleAttribute(string text)
        {
            Text = text;
        }
    }

    /// <summary>
    /// Frame control: the type of a message.
    /// </summary>
    public enum MESSAGE_FC : byte
    {
        MESSAGE_FC_EMPTY = 0x00,
        MESSAGE_FC_CONFIRMATION = 0x01,
        MESSAGE_FC_FUNCTION = 0x10,
        MESSAGE_FC_FUNCTION_RESP = 0x11,
        MESSAGE_FC_FUNCTION_DATA = 0x12,
        MESSAGE_FC_FUNCTION_DATA_RESP = 0x13,
        MESSAGE_FC_STATE_DATA_REQUEST = 0x20,
        MESSAGE_FC_STATE_DATA = 0x21,
        MESSAGE_FC_STATE_DATA_PROGRESSIVE_RESP = 0x22,
        MESSAGE_FC_DIAGNOSTIC_EVENTS = 0x30,
        MESSAGE_FC_DIAGNOSTIC_EVENTS_RESP = 0x31,
        MESSAGE_FC_EVENT_INFO = 0x32,
        MESSAGE_FC_EVENT_INFO_RESP = 0x33,
        MESSAGE_FC_FIND_EVENT = 0x34,
        MESSAGE_FC_FIND_EVENT_RESP = 0x35,
        MESSAGE_FC_SEND_OUT_SMS_RESP = 0x41,
        MESSAGE_FC_CONFIGURATION_IDENTIFICATION_RESP = 0x51,
        MESSAGE_FC_CONFIGURATION_OPERATION_RESP = 0x53,
        MESSAGE_FC_ADR_INFO_RESP_NADSTAVBA = 0x61,
        MESSAGE_FC_STATUS_NADSTAVBA = 0x62,
        MESSAGE_FC_REMOTE_DISPLAY_DATA = 0xA0,
        MESSAGE_FC_REMOTE_DISPLAY_STATUS_DATA = 0xA1,
        MESSAGE_FC_REMOTE_DISPLAY_COMPATIBILITY_VERSION = 0xA2,
        MESSAGE_FC_REMOTE_DISPLAY_COMPATIBILITY_VERSION_RESP = 0xA3,
        MESSAGE_FC_SSL_PAIRING = 0xA4,
        MESSAGE_FC_SSL_PAIRING_RESP = 0xA5,
        MESSAGE_FC_REMOTE_DISPLAY_PROFILES_REFRESH = 0xAD,
        MESSAGE_FC_REMOTE_DISPLAY_PROFILES_REFRESH_RESP = 0xAE,
    }

    /// <summary>
    /// Header of every message; lengthW counts the whole frame, header and checksum included.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct Header
    {
        public COMMUNICATION_ADDRESS destinationAddress;
        public COMMUNICATION_ADDRESS sourceAddress;
        public MESSAGE_FC frameControl;
        public ushort lengthW;
    }

    /// <summary>
    /// Address of a component: low byte the component, high byte the module.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct NetworkAddress
    {
        public byte address;
        public byte module;

        public NetworkAddress(int networkAddress)
        {
            address = (byte)networkAddress;
            module = (byte)(networkAddress >> 8);
        }
    }

    public enum KEY : byte
    {
        KEY_ALARM = 0x01,
        KEY_BUZZER = 0x02,
        KEY_RESET = 0x03,
        KEY_SIREN = 0x04,
        KEY_ESC = 0x05,
        KEY_OK = 0x06,
        KEY_LEFT_ARROW = 0x07,
        KEY_RIGHT_ARROW = 0x08,
        KEY_UP_ARROW = 0x09,
        KEY_DOWN_ARROW = 0x0A,
        KEY_ASTERISK = 0x2A,
        KEY_0 = 0x30,
        KEY_1 = 0x31,
        KEY_2 = 0x32,
        KEY_3 = 0x33,
        KEY_4 = 0x34,
        KEY_5 = 0x35,
        KEY_6 = 0x36,
        KEY_7 = 0x37,
        KEY_8 = 0x38,
        KEY_9 = 0x39,
        KEY_REPORT_SCAN = 0x40,
        KEY_DETECTOR = 0x41,
        KEY_SYSTEM_INFO = 0x42,
        KEY_FAULT = 0x43,
        KEY_SUPERV_ERR = 0x44,
        KEY_EQUIPMENT_ERR = 0x45,
        KEY_DISABLE_PROP = 0x46,
        KEY_TEST = 0x47,
        KEY_FUNCTION1 = 0x48,
        KEY_FUNCTION4 = 0x4B,
    }

    /// <summary>
    /// Sound of the panel's buzzer; the alarm levels 1 to 3 follow ALARM_BASE.
    /// </summary>
    public enum BUZZER_STATE : byte
    {
        BUZZER_STATE_OFF = 0,
        BUZZER_STATE_ERROR = 1,
        BUZZER_STATE_ALARM_BASE = 2,
        BUZZER_STATE_ALARM_2 = 3,
        BUZZER_STATE_ALARM_3 = 4,
        NADSTAVBA_BUZZER_STATE_SYSTEM_ERROR = 5,
    }

    /// <summary>
    /// Kind of an active state; also the index of its counter. PACKED marks a packed map.
    /// </summary>
    public enum ACTIVE_STATE_TYPE : byte
    {
        ACTIVE_STATE_TYPE_NONE = 0,
        ACTIVE_STATE_TYPE_ALARM = 1,
        ACTIVE_STATE_TYPE_ERROR = 2,
        ACTIVE_STATE_TYPE_OFF = 3,
        ACTIVE_STATE_TYPE_TEST = 4,
        ACTIVE_STATE_TYPE_ACTIVE_INPUT = 5,
        ACTIVE_STATE_TYPE_ACTIVE_OUTPUT = 6,
        ACTIVE_STATE_TYPE_ALL = 7,
        ACTIVE_STATE_TYPE_PACKED = 0x80,
    }

    public enum REMOTE_DISPLAY_TYPE : byte
    {
        REMOTE_DISPLAY_TYPE_TEXT = 0,
        REMOTE_DISPLAY_TYPE_CURSOR = 1,
        REMOTE_DISPLAY_TYPE_LINE = 2,
        REMOTE_DISPLAY_TYPE_SCROLLBAR = 3,
    }

    /// <summary>
    /// END and START follow the view's Connected flag; the STATES forms ask only for the counters.
    /// </summary>
    public enum REMOTE_DISPLAY_VERSION_REQUEST : byte
    {
        REMOTE_DISPLAY_VERSION_REQUEST_END = 0,
        REMOTE_DISPLAY_VERSION_REQUEST_START = 1,
        REMOTE_DISPLAY_VERSION_REQUEST_STATES_START = 2,
        REMOTE_DISPLAY_VERSION_REQUEST_STATES_END = 3,
    }

    [Flags]
    public enum FindEventRequestFlags : byte
    {
        searchBackwards = 0x01,
        processFirst = 0x02,
        startFromNewestEvent = 0x04,
        stopOnOldestEvent = 0x08,
    }

    [Flags]
    public enum RemoteDisplayStatusDataFlags : byte
    {
        LED_OFF = 0x01,
        LED_TEST = 0x02,
        LED_ERROR = 0x04,
        SYSTEM_ERROR_LED = 0x08,
        SYSTEM_ERROR_ACUSTIC = 0x40,
        UNUSED_BITS = 0xB0,
    }

    public enum MASTER_TYPE : byte
    {
    }

    public enum ACCESS_LEVEL : byte
    {
    }

    public enum SystemModuleAddresses : byte
    {
    }

    public enum MODULE_NUMBER : byte
    {
        MODULE_SYSTEM = 15,
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct RemoteDisplayVersionCheckRequest
    {
        public ushort externalPassword;
        public byte start;
        public byte checkSum;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct RemoteDisplayVersionCheckResponse
    {
        public byte remoteDisplayCompatibilityVersion;
        public byte checkSum;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct SslPairingRequest
    {
        public byte isCieRequest;
        [Size(CieMessageClass.SSL_PAIRING_KEY_SIZE)] public byte[] pairingKey;
        public byte checkSum;
    }

    /// <summary>
    /// Bit 0 of flags: the key is already in use; bit 1: the key is invalid.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct SslPairingResponse
    {
        public byte flags;
        public byte checkSum;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct FindEventRequest
    {
        public ushort networkAddressWord;
        public EVENT_TYPE_DISPLAY displayType;
        public EVENT_TYPE_LISTING listingType;
        public ACTIVE_STATE_TYPE stateType;
        public ushort startEventId;
        public FindEventRequestFlags flags;
        public byte checkSum;
    }

    /// <summary>
    /// eventId is sent low byte first (see EventIdUnpacked); 0xFFFF means no event.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct FindEventResponse
    {
        public ushort eventId;
        public byte checkSum;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct FunctionW
    {
        public FUNCTION_REQUEST functionNumber;
        public byte extendedAddress;
        [Size(2)] public byte[] parametersW;
        public byte checkSum;
    }

    /// <summary>
    /// One item of the panel's display; text is in the display font's codes.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct RemoteDisplayData
    {
        public byte position;
        public byte positionId;
        public REMOTE_DISPLAY_TYPE type;
        public byte font;
        public ushort left;
        public ushort top;
        public ushort right;
        public ushort bottom;
        [Size(CieMessageClass.MAX_LINE_TEXT_LENGTH, true)] public byte[] text;
        public byte checkSum;
    }

    /// <summary>
    /// State of the panel's LEDs and buzzer, and the ids of the display items in use.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct RemoteDisplayStatusData
    {
        public RemoteDisplayStatusDataFlags flags;
        public byte alarm;
        public BUZZER_STATE buzzerState;
        public byte countersFraction;
        public byte usedPositions;
        [Size(CieMessageClass.MAX_REMOTE_DISPLAY_POSITIONS)] public byte[] positionId;
        [Size(CieMessageClass.MAX_USER_LED)] public byte[] userLedState;
        public byte checkSum;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct RemoteDisplayProfileRefreshRequest
    {
        public byte checkSum;
    }

    /// <summary>
    /// Counter of each ACTIVE_STATE_TYPE below ALL.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct RemoteDisplayProfileRefreshResponse
    {
        [Size((int)ACTIVE_STATE_TYPE.ACTIVE_STATE_TYPE_ALL)] public ushort[] activeStateCounterGlobal;
        public byte checkSum;
    }

    /// <summary>
    /// Packed date and time of an event, from the least significant bit.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct ShrinkTimeUnpacked
    {
        [Bits(6)] public byte sec;
        [Bits(6)] public byte min;
        [Bits(5)] public byte hour;
        [Bits(5)] public byte day;
        [Bits(4)] public byte month;
        [Bits(6)] public byte year; // from YEAR_OFFSET_REAL
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct AddressInfoResponse
    {
        public byte checkSum;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct StatusMessageNadstavba
    {
        public byte checkSum;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct FunctionDataRequest
    {
        public byte checkSum;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct FunctionDataResponse
    {
        public byte checkSum;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct StateDataRequest
    {
        public byte checkSum;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct StateData
    {
        public byte checkSum;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct SmsResponse
    {
        public byte checkSum;
    }
}
