/*
 * Packed layouts for asking a device for a block of diagnostic events and for its reply, together
 * with the event code list and a detector setup descriptor. With Pack = 1 the fields sit back to
 * back in declared order with no padding, so the request is 1 + 2 + 1 = 4 bytes. Both messages
 * begin with an extended address byte and a 16-bit start id, and both end with a one-byte
 * checksum. The reply places a fixed block of 64 event entries between the id and the checksum.
 */
using System.Runtime.InteropServices;

namespace Talvavio
{
    //------------------------------------------------------------------------------
    public struct DetectorTypeParameters
    {
        /// <summary>
        /// Unlike the message structs here, this struct has no StructLayout attribute, so it uses
        /// the default sequential layout with normal alignment rather than Pack = 1.
        /// </summary>
        public uint detectorsdefaultSetup;      //Default nastaveni 
        /// <summary>
        /// Both arrays are reference fields. A default-constructed value holds null in them until
        /// arrays are assigned, and the Size(2) attribute does not allocate them.
        /// </summary>
        [Size(2)] public ushort[] usedBitsSetupWordMap;
        [Size(2)] public byte[] readParameters;           //Jak se budou cist parametry 0x0000 nic nedela, 0x0003 nadefinovane bity v
        //DetectorsUsedBitsSetupWord se precte na adrese s DetectorsUsedBitsSetupWordNumber - mapa dostupnych nastaveni
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct DiagnosticEventsRequest
    {
        public byte extendedAddress;
        /// <summary>
        /// A 16-bit unsigned value that, with Pack = 1, occupies the two bytes directly after
        /// extendedAddress.
        /// </summary>
        public ushort startIdW;
        /// <summary>
        /// The checksum is the last byte, at offset 3 of the 4-byte request.
        /// </summary>
        public byte checksum;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct DiagnosticEventsResponse
    {
        public byte extendedAddress;
        public ushort startIdW;
        /// <summary>
        /// The 64 CieEventStructure entries sit between startIdW and checksum, so the checksum
        /// comes after the whole block.
        /// </summary>
        [Size(64, true)] public CieEventStructure[] cieEvent;
        public byte checksum;
    }
    //------------------------------------------------------------------------------
    public enum EVENT
        : int
    {
        /// <summary>
        /// Codes 0 to 118 run without gaps, most written in hex and the last two in decimal.
        /// EVENT_COUNT = 119 is one past the last of them, so it equals the number of codes 0–118.
        /// Every code from 249 upward lies beyond that count.
        /// </summary>
        EVENT_EMPTY = 0x0000,
        EVENT_CALM = 0x0001,
        EVENT_PREALARM = 0x0002,
        EVENT_INPUT_ACTIVATED = 0x0003,
        EVENT_UNDEFINED_ERROR = 0x0004,	//nemělo by nastat
        EVENT_CPU_RESTART = 0x0005,
        EVENT_FET_ERROR = 0x0006,
        EVENT_NOT_STABILIZED = 0x0007,
        EVENT_HIGH_TEMPERATURE_VOLTAGE = 0x0008,
        EVENT_LOW_TEMPERATURE_VOLTAGE = 0x0009,
        EVENT_DUSTY_CHAMBER = 0x000A,
        EVENT_BATERY_EXTERNAL_POWER_ERROR = 0x000B,
        EVENT_MEMORY_ERROR = 0x000C,
        EVENT_EXTERNAL_ERROR = 0x000D,
        EVENT_DETECTOR_OVERSHADOWED = 0x000E,
        EVENT_DETECTOR_DAZZLED = 0x000F,
        EVENT_DETECTOR_NOT_SET = 0x0010,
        EVENT_CASING_OPENED = 0x0011,
        EVENT_WIRING_CUT_OFF = 0x0012,
        EVENT_WIRING_SHORT_CIRCUIT = 0x0013,
        EVENT_ADDRESS_LOST = 0x0014,
        EVENT_MULTIPLE_ADDRESS = 0x0015,
        EVENT_LEAKAGE = 0x0016,
        EVENT_COMMUNICATION_ERROR = 0x0017,
        EVENT_TYPE_ERROR = 0x0018,
        EVENT_SETUP_ERROR = 0x0019,
        EVENT_COMMUNICATION_INTERFERENCE = 0x001a,
        EVENT_PARITY_ERROR = 0x001b,
        EVENT_CONDITIONAL_ALARM = 0x001c,
        EVENT_SECTION_ALARM = 0x001d,
        EVENT_ALARM = 0x001e,
        EVENT_MANUAL_ALARM = 0x001f,
        EVENT_TECHNOLOGICAL_ERROR = 0x0020,
        EVENT_TECHNOLOGICAL_ALARM = 0x0021,
        EVENT_TECHNOLOGICAL_ALARM_END = 0x0022,
        EVENT_TECHNOLOGICAL_EVENT = 0x0023,
        EVENT_TECHNOLOGICAL_EVENT_END = 0x0024,
        EVENT_ADDRESS_OFF = 0x0025,
        EVENT_ADDRESS_ON = 0x0026,
        EVENT_SIREN_OFF = 0x0027,
        /// <summary>
        /// Written as 0x28 = 40, the same value as the four-digit hex form used around it.
        /// </summary>
        EVENT_SIREN_ON = 0x28,
        EVENT_FIRE_CONTROL_OFF = 0x0029,
        EVENT_FIRE_CONTROL_ON = 0x002A,
        EVENT_ADDRESS_TEST_START = 0x002B,
        EVENT_ADDRESS_TEST_END = 0x002C,
        EVENT_ADDRESS_TEST_CALM = 0x002D,
        EVENT_ADDRESS_TEST_INPUT_ACTIVATED = 0x002E,
        EVENT_ADDRESS_TEST_OUTPUT_ACTIVATED = 0x002F,
        EVENT_ADDRESS_TEST_OUTPUT_DEACTIVATED = 0x0030,
        EVENT_ADDRESS_TEST_ERROR = 0x0031,
        EVENT_SIGNALIZATION_TEST = 0x0032,
        EVENT_ZDP_TEST = 0x0033,
        EVENT_MULTIPLE_ADDRESSES_LOST = 0x0034,
        EVENT_INTERNAL_ERROR = 0x0035,
        EVENT_MAIN_POWER_FAILURE = 0x0036,
        EVENT_GROUND_ZERO_SHORT_CIRCUIT = 0x0037,
        EVENT_24V_OUTPUT_SHORT_CIRCUIT = 0x0038,
        EVENT_BATTERY_CHARGER_ERROR = 0x0039,    // nactiva se porucha 3V
        // baterie se odpoji
        EVENT_BATTERY_BAD = 0x003a,
        EVENT_BATTERY_LOW = 0x003b,
        EVENT_COMPLETE_POWER_FAILURE = 0x003c,   // nemělo by nastat
        EVENT_DEVICE_RESTART = 0x003d,
        EVENT_CONFIGURATION_ERROR = 0x003e,
        EVENT_FIRMWARE_ERROR = 0x003f,          // Neshodna verze firmwaru
        EVENT_ERROR_END = 0x0040,

        EVENT_SUMMARY_ERROR = 0x0041,
        EVENT_SUMMARY_ERROR_END = 0x0042,
        EVENT_ZDP_ACTIVATED = 0x0043,
        EVENT_SHZ_ACTIVATED = 0x0044,
        EVENT_OUTPUT_ACTIVATED = 0x0045,
        EVENT_OUTPUT_DEACTIVATED = 0x0046,
        EVENT_DEVICE_START = 0x0047,
        EVENT_DAY_ACTIVATED = 0x0048,
        EVENT_NIGHT_ACTIVATED = 0x0049,
        EVENT_RESET = 0x004A,
        EVENT_USER_TIMER_ACTIVATED = 0x004B,
        EVENT_USER_FUNCTION_ACTIVATED = 0x004C,
        EVENT_ALARM_CONFIRMED = 0x004D,
        EVENT_PRIMARY_SETUP_ACTIVATED = 0x004E,
        EVENT_SECONDARY_SETUP_ACTIVATED = 0x004F,
        EVENT_EVENTS_DELETED = 0x0050,
        EVENT_PASSWORD_ERROR = 0x0051,
        EVENT_CONFIGURATION_START = 0x0052,
        EVENT_CONFIGURATION_END = 0x0053,

        EVENT_WEEK_SETUP_CHANGED = 0x0054,

        EVENT_SERVICE_LEVEL_OPENED = 0x0055,
        EVENT_UNDEFINED = 0x0056,
        EVENT_LOW_SUPPLY_VOLTAGE = 0x0057,
        EVENT_BATTERY_3V_LOW_VOLTAGE = 0x0058,
        EVENT_ERROR_EXTERNAL_DEVICE_WIRES = 0x0059,
        EVENT_INCOMPATIBLE_HARDWARE = 0x005A,
        EVENT_SILENT_ACTIVATION = 0x005B,
        EVENT_SILENT_DEACTIVATION = 0x005C,
        EVENT_SUMMARY_ERROR_AS_ERROR = 0x005D,
        EVENT_DATA_INITIALIZED = 0x005E,
        EVENT_REMOTE_DISPLAY_LOGIN = 0x005F,
        EVENT_REMOTE_DISPLAY_LOGOUT = 0x0060,
        EVENT_REMOTE_DISPLAY_ALLOWED = 0x0061,
        EVENT_REMOTE_DISPLAY_BLOCKED = 0x0062,
        /// <summary>
        /// Thirteen reserved entries take 0x63 to 0x6F (99 to 111) and keep the sequence contiguous
        /// up to the added codes that start at 112.
        /// </summary>
        EVENT_REZERVA_HLASICE_1 = 0x0063,
        EVENT_REZERVA_HLASICE_2 = 0x0064,
        EVENT_REZERVA_HLASICE_3 = 0x0065,
        EVENT_REZERVA_HLASICE_4 = 0x0066,
        EVENT_REZERVA_HLASICE_5 = 0x0067,
        EVENT_REZERVA_HLASICE_6 = 0x0068,
        EVENT_REZERVA_HLASICE_7 = 0x0069,
        EVENT_REZERVA_HLASICE_8 = 0x006A,
        EVENT_REZERVA_HLASICE_9 = 0x006B,
        EVENT_REZERVA_HLASICE_10 = 0x006C,
        EVENT_REZERVA_HLASICE_11 = 0x006D,
        EVENT_REZERVA_HLASICE_12 = 0x006E,
        EVENT_REZERVA_HLASICE_13 = 0x006F,
        // Dodane do protokolu
        EVENT_POWER_WIRING_CUT_OFF = 0x0070,    // 112 - Přerušená kabeláž napájení
        EVENT_SIMULATED_ACTIVATION = 0x0071,    // 113 - Simulovaná aktivace                                                                                 
        EVENT_SIMULATED_ERROR = 0x0072,    // 114 - Simulovaná porucha                                                                                  
        EVENT_BLOCKED_ALARMS_START = 0x0073,    // 115 - Start - zablokování ALARM-REL kontaktu                                                              
        EVENT_BLOCKED_ALARMS_END = 0x0074,    // 116 - End - zablokování ALARM-REL kontaktu                                                                
        /// <summary>
        /// 117 and 118 follow 0x74 = 116 directly, only written in decimal.
        /// </summary>
        EVENT_GROUP_TEST_START = 117,
        EVENT_GROUP_TEST_END = 118,

        EVENT_COUNT = 119,  //119
        EVENT_ZDP_OFF = 0xf9, //249
        /// <summary>
        /// From here on members have no explicit value, so each takes the previous value plus one,
        /// starting after 0xF9. Inserting or reordering a member between EVENT_ZDP_OFF and
        /// EVENT_NO_EVENT would shift every later code.
        /// </summary>
        EVENT_ZDP_ON,       //250

        EVENT_USER_LED_1,   //251
        EVENT_USER_LED_2,   //252
        EVENT_USER_LED_3,   //253
        EVENT_USER_LED_4,   //254
        EVENT_NO_EVENT,    //255
    }
}
