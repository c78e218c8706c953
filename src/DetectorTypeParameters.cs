/*
 * Numeric codes for device subtypes, device types and the event categories used for display and
 * listing, with most members tied to a text through LocalizedTextSimple or LocalizedText
 * attributes. DEVICE_SUB_TYPE packs several families into one int enum by splitting the number
 * range into blocks: detector subtypes from 0, input/output module subtypes from 0x40, slave types
 * from 0x80 and master types from 0xC0, plus a few fixed special values. DEVICE_TYPE keeps module
 * kinds at low numbers and addressable elements from 132 upward. The two EVENT_TYPE enums are bit
 * masks in which each category owns one bit, with ALL and NONE as extra values.
 */
namespace Talvavio
{
    //------------------------------------------------------------------------------
    public enum DEVICE_SUB_TYPE : int
    {
        /// <summary>
        /// Detector subtypes run without gaps from 0 to 63, and 64 is taken by
        /// IO_MODULE_SUBTYPE_BASE. A new detector code therefore cannot take the next number
        /// without sharing a value with the input/output block.
        /// </summary>
        [LocalizedTextSimple("Nenalezen interaktivní prvek")]                                                       DETECTOR_SUB_TYPE_Nenalezen_interaktivní_prvek = 0,
        [LocalizedTextSimple("MHG 661")]                                                                            DETECTOR_SUB_TYPE_MHG_661 = 1,
        [LocalizedTextSimple("MHG 261")]                                                                            DETECTOR_SUB_TYPE_MHG_261 = 2,
        [LocalizedTextSimple("MHG 283")]                                                                            DETECTOR_SUB_TYPE_MHG_283 = 3,
        [LocalizedTextSimple("MHG 161")]                                                                            DETECTOR_SUB_TYPE_MHG_161 = 4,
        [LocalizedTextSimple("MHG 662")]                                                                            DETECTOR_SUB_TYPE_MHG_662 = 5,
        [LocalizedTextSimple("MHG 262")]                                                                            DETECTOR_SUB_TYPE_MHG_262 = 6,
        [LocalizedTextSimple("MHG 262i")]                                                                           DETECTOR_SUB_TYPE_MHG_262i = 7,
        [LocalizedTextSimple("MHG 361")]                                                                            DETECTOR_SUB_TYPE_MHG_361 = 8,
        [LocalizedTextSimple("MHG 383")]                                                                            DETECTOR_SUB_TYPE_MHG_383 = 9,
        [LocalizedTextSimple("MHG 861")]                                                                            DETECTOR_SUB_TYPE_MHG_861 = 10,
        [LocalizedTextSimple("MHG 664")]                                                                            DETECTOR_SUB_TYPE_MHG_664 = 11,
        [LocalizedTextSimple("MHG 362")]                                                                            DETECTOR_SUB_TYPE_MHG_362 = 12,
        [LocalizedTextSimple(" MHG 862")]                                                                           DETECTOR_SUB_TYPE_MHG_862 = 13,
        [LocalizedTextSimple("MHG 862i")]                                                                           DETECTOR_SUB_TYPE_MHG_862i = 14,
        /// <summary>
        /// Codes 15 to 17 keep their places in the sequence with an empty text. Every member has an
        /// explicit value, so removing one would not renumber the others.
        /// </summary>
        [LocalizedTextSimple("")]                                                                                   DETECTOR_SUB_TYPE_NDF_15 = 15,
        [LocalizedTextSimple("")]                                                                                   DETECTOR_SUB_TYPE_MHY_921 = 16,
        [LocalizedTextSimple("")]                                                                                   DETECTOR_SUB_TYPE_NDF_17 = 17,
        [LocalizedTextSimple("MHY 922")]                                                                            DETECTOR_SUB_TYPE_MHY_922 = 18,
        [LocalizedTextSimple("MHG 942")]                                                                            DETECTOR_SUB_TYPE_MHG_942 = 19,
        [LocalizedTextSimple("MHG 943")]                                                                            DETECTOR_SUB_TYPE_MHG_943 = 20,
        [LocalizedTextSimple("MHY 923")]                                                                            DETECTOR_SUB_TYPE_MHY_923 = 21,
        [LocalizedTextSimple("MHY 924")]                                                                            DETECTOR_SUB_TYPE_MHY_924 = 22,
        [LocalizedTextSimple("MHY 925in")]                                                                          DETECTOR_SUB_TYPE_MHY_925in = 23,
        [LocalizedTextSimple("MHY 925out")]                                                                         DETECTOR_SUB_TYPE_MHY_925out = 24,
        [LocalizedTextSimple("MHA 142")]                                                                            DETECTOR_SUB_TYPE_MHA_142 = 25,
        [LocalizedTextSimple("MHA 145")]                                                                            DETECTOR_SUB_TYPE_MHA_145 = 26,
        [LocalizedTextSimple("MHA 184")]                                                                            DETECTOR_SUB_TYPE_MHA_184 = 27,
        [LocalizedTextSimple("MHG 243")]                                                                            DETECTOR_SUB_TYPE_MHG_243 = 28,
        [LocalizedTextSimple("MHG 162")]                                                                            DETECTOR_SUB_TYPE_MHG_162 = 29,
        [LocalizedTextSimple("MHG 186")]                                                                            DETECTOR_SUB_TYPE_MHG_186 = 30,
        [LocalizedTextSimple("MHY 419")]                                                                            DETECTOR_SUB_TYPE_MHY_419 = 31,
        [LocalizedTextSimple("MHY 926in")]                                                                          DETECTOR_SUB_TYPE_MHY_926in = 32,
        [LocalizedTextSimple("MHY 926out")]                                                                         DETECTOR_SUB_TYPE_MHY_926out = 33,
        /// <summary>
        /// Codes 34 to 47 are a run of fourteen members with empty text that fill the numbers up to
        /// 48, where the loop entries begin.
        /// </summary>
        [LocalizedTextSimple("")]                                                                                   DETECTOR_SUB_TYPE_NDF_34 = 34,
        [LocalizedTextSimple("")]                                                                                   DETECTOR_SUB_TYPE_NDF_35 = 35,
        [LocalizedTextSimple("")]                                                                                   DETECTOR_SUB_TYPE_NDF_36 = 36,
        [LocalizedTextSimple("")]                                                                                   DETECTOR_SUB_TYPE_NDF_37 = 37,
        [LocalizedTextSimple("")]                                                                                   DETECTOR_SUB_TYPE_NDF_38 = 38,
        [LocalizedTextSimple("")]                                                                                   DETECTOR_SUB_TYPE_NDF_39 = 39,
        [LocalizedTextSimple("")]                                                                                   DETECTOR_SUB_TYPE_NDF_40 = 40,
        [LocalizedTextSimple("")]                                                                                   DETECTOR_SUB_TYPE_NDF_41 = 41,
        [LocalizedTextSimple("")]                                                                                   DETECTOR_SUB_TYPE_NDF_42 = 42,
        [LocalizedTextSimple("")]                                                                                   DETECTOR_SUB_TYPE_NDF_43 = 43,
        [LocalizedTextSimple("")]                                                                                   DETECTOR_SUB_TYPE_NDF_44 = 44,
        [LocalizedTextSimple("")]                                                                                   DETECTOR_SUB_TYPE_NDF_45 = 45,
        [LocalizedTextSimple("")]                                                                                   DETECTOR_SUB_TYPE_NDF_46 = 46,
        [LocalizedTextSimple("")]                                                                                   DETECTOR_SUB_TYPE_NDF_47 = 47,
        /// <summary>
        /// Values 48 and 49 describe whole loops rather than single detector models, yet they share
        /// the detector numbering.
        /// </summary>
        [LocalizedTextSimple("Smyčka s automatickými hlásiči")]                                                     DETECTOR_SUB_TYPE_Smyčka_s_automatickými_hlásiči = 48,
        [LocalizedTextSimple("Smyčka s tlačítkovými hlásiči")]                                                      DETECTOR_SUB_TYPE_Smyčka_s_tlačítkovými_hlásiči = 49,
        /// <summary>
        /// The run resumes at 50 and ends at 63, the last value below the input/output base.
        /// </summary>
        [LocalizedTextSimple("MHY 416")]                                                                            DETECTOR_SUB_TYPE_MHY_416 = 50,
        [LocalizedTextSimple("MHG 941")]                                                                            DETECTOR_SUB_TYPE_MHG_941 = 51,
        [LocalizedTextSimple("MHG 141")]                                                                            DETECTOR_SUB_TYPE_MHG_141 = 52,
        [LocalizedTextSimple("MHG 241")]                                                                            DETECTOR_SUB_TYPE_MHG_241 = 53,
        [LocalizedTextSimple("MHG 341")]                                                                            DETECTOR_SUB_TYPE_MHG_341 = 54,
        [LocalizedTextSimple("MHG 142")]                                                                            DETECTOR_SUB_TYPE_MHG_142 = 55,
        [LocalizedTextSimple("MHG 242")]                                                                            DETECTOR_SUB_TYPE_MHG_242 = 56,
        [LocalizedTextSimple("MHA 141")]                                                                            DETECTOR_SUB_TYPE_MHA_141 = 57,
        [LocalizedTextSimple("MHA 143")]                                                                            DETECTOR_SUB_TYPE_MHA_143 = 58,
        [LocalizedTextSimple("MHA 183")]                                                                            DETECTOR_SUB_TYPE_MHA_183 = 59,
        [LocalizedTextSimple("MHA 144")]                                                                            DETECTOR_SUB_TYPE_MHA_144 = 60,
        [LocalizedTextSimple("MHY 409")]                                                                            DETECTOR_SUB_TYPE_MHY_409 = 61,
        [LocalizedTextSimple("MHY 909")]                                                                            DETECTOR_SUB_TYPE_MHY_909 = 62,
        [LocalizedTextSimple("MHY 910")]                                                                            DETECTOR_SUB_TYPE_MHY_910 = 63,
        /// <summary>
        /// 255 lies outside the 0–63 detector run and equals 0xC0 + 63, so it falls numerically
        /// inside the master range. A value's family cannot be decided from the block bases alone.
        /// </summary>
        [LocalizedTextSimple("Neinteraktivní linkový prvek")]                                                       DETECTOR_SUB_TYPE_Neinteraktivní_linkový_prvek = 255,

        /// <summary>
        /// IO_MODULE_SUBTYPE_BASE is 0x40 = 64, one above the last detector code 63, and it carries
        /// no text attribute. The DVV members are offsets from it; for example, DVV1 = 64 + 2 = 66.
        /// </summary>
        IO_MODULE_SUBTYPE_BASE                                                                                      = 0x40,
        /// <summary>
        /// DVV5 takes the base value itself, so 64 has two names. .NET does not define which of two
        /// equal-valued names ToString or Enum.GetName returns for that value.
        /// </summary>
        [LocalizedTextSimple("DVV5")]                                                                               IO_MODULE_SUBTYPE_DVV5 = IO_MODULE_SUBTYPE_BASE,
        /// <summary>
        /// Offsets 1 and 5 are unused, so the module codes are 64, 66, 67, 68 and 70. The digits in
        /// the DVV names do not follow the order of their values.
        /// </summary>
        [LocalizedTextSimple("DVV1")]                                                                               IO_MODULE_SUBTYPE_DVV1 = IO_MODULE_SUBTYPE_BASE + 2,
        [LocalizedTextSimple("DVV2")]                                                                               IO_MODULE_SUBTYPE_DVV2 = IO_MODULE_SUBTYPE_BASE + 3,
        [LocalizedTextSimple("DVV3")]                                                                               IO_MODULE_SUBTYPE_DVV3 = IO_MODULE_SUBTYPE_BASE + 4,
        /// <summary>
        /// DVV4 = 64 + 6 = 70; values 71 to 127 stay unassigned before the slave block.
        /// </summary>
        [LocalizedTextSimple("DVV4")]                                                                               IO_MODULE_SUBTYPE_DVV4 = IO_MODULE_SUBTYPE_BASE + 6,

        /// <summary>
        /// SLAVE_TYPE_BASE is 0x80 = 128 and, like the input/output base, has no text of its own.
        /// SLAVE_TYPE_NONE shares its value.
        /// </summary>
        SLAVE_TYPE_BASE                                                                                             = 0x80,
        /// <summary>
        /// Code 128 stands for no slave device. The other slave codes add the offsets 2, 3, 6, 7,
        /// 8, 10, 11, 14 and 15 to the base, giving values from 130 to 143 with gaps.
        /// </summary>
        [LocalizedTextSimple("Žádné zařízení")]                                                                     SLAVE_TYPE_NONE = SLAVE_TYPE_BASE,
        [LocalizedTextSimple("MHY 907")]                                                                            SLAVE_TYPE_MHY907 = SLAVE_TYPE_BASE + 2,
        [LocalizedTextSimple("MHY 908")]                                                                            SLAVE_TYPE_MHY908 = SLAVE_TYPE_BASE + 3,
        [LocalizedTextSimple("MHY 918")]                                                                            SLAVE_TYPE_MHY918 = SLAVE_TYPE_BASE + 6,
        [LocalizedTextSimple("MHY 918A")]                                                                           SLAVE_TYPE_MHY918A = SLAVE_TYPE_BASE + 7,
        [LocalizedTextSimple("MHY 919")]                                                                            SLAVE_TYPE_MHY919 = SLAVE_TYPE_BASE + 8,
        [LocalizedTextSimple("MHY 925A")]                                                                           SLAVE_TYPE_MHY925A = SLAVE_TYPE_BASE + 10,
        [LocalizedTextSimple("MHY 925B")]                                                                           SLAVE_TYPE_MHY925B = SLAVE_TYPE_BASE + 11,
        /// <summary>
        /// The member name and its text differ here. The value is 128 + 14 = 142.
        /// </summary>
        [LocalizedTextSimple("ZDP")]                                                                                SLAVE_TYPE_ZDPRE = SLAVE_TYPE_BASE + 14,
        /// <summary>
        /// SLAVE_TYPE_MHS815 = 128 + 15 = 143 and MASTER_TYPE_MHS815 = 192 + 15 = 207 carry the
        /// same text. Only the number, not the text, shows whether a slave or a master code is
        /// meant.
        /// </summary>
        [LocalizedTextSimple("MHS 815")]                                                                            SLAVE_TYPE_MHS815 = SLAVE_TYPE_BASE + 15,

        /// <summary>
        /// MASTER_TYPE_BASE is 0xC0 = 192, and the offsets below are the decimal numbers in the
        /// member names; for example, MHS817 = 192 + 17 = 209.
        /// </summary>
        MASTER_TYPE_BASE                                                                                            = 0xC0,
        [LocalizedTextSimple("MHS 815")]                                                                            MASTER_TYPE_MHS815 = MASTER_TYPE_BASE + 15,
        [LocalizedTextSimple("MHS 817")]                                                                            MASTER_TYPE_MHS817 = MASTER_TYPE_BASE + 17,
        /// <summary>
        /// MHU115 = 192 + 115 = 307, and the next two give 308 and 309. These three codes exceed
        /// 255 and rely on the int width of the enum.
        /// </summary>
        [LocalizedTextSimple("MHU 115")]                                                                            MASTER_TYPE_MHU115 = MASTER_TYPE_BASE + 115,
        [LocalizedTextSimple("MHU 116")]                                                                            MASTER_TYPE_MHU116 = MASTER_TYPE_BASE + 116,
        [LocalizedTextSimple("MHU 117")]                                                                            MASTER_TYPE_MHU117 = MASTER_TYPE_BASE + 117,

        
        /// <summary>
        /// 254 and 253 are plain literals rather than base offsets. They equal 192 + 62 and 192 +
        /// 61, which sit beside 255 in the upper range and match none of the master offsets used
        /// here (15, 17, 115–117).
        /// </summary>
        [LocalizedTextSimple("Nekompatibilní firmware")]                                                            MASTER_TYPE_UNCOMPATIBLE_FIRMWARE = 254,
        /// <summary>
        /// NO_SUBTYPE is 253 and is shown with a dash text.
        /// </summary>
        [LocalizedTextSimple("---")]                                                                                NO_SUBTYPE = 253,
    }
    //------------------------------------------------------------------------------
    public enum DEVICE_TYPE : int
    {
        /// <summary>
        /// Module kinds take 0 to 20, with 4–9, 13 and 14 unused. Addressable items such as groups,
        /// line elements, inputs, outputs and communication targets take 132 to 151, with 140
        /// unused, and 254 and 255 are special. DEVICE_TYPE_DO_NOT_USE is the only member with a
        /// Size attribute (14). Every member except DEVICE_TYPE_SUMMARY_ADDRESS takes its text from
        /// a TEXT key; that one uses an inline string. It is declared after 255 though its value is
        /// 254, which has no effect because each value is explicit.
        /// </summary>
        [LocalizedText(TEXT.Nepoužívat)] [Size(14)]                                                                         DEVICE_TYPE_DO_NOT_USE = 0
        , [LocalizedText(TEXT.Linkový_modul)]                                                                               DEVICE_TYPE_LINE_MODULE = 1
        , [LocalizedText(TEXT.Vstupně_výstupní_modul)]                                                                      DEVICE_TYPE_IO_MODULE = 2
        , [LocalizedText(TEXT.Smyčkový_modul)]                                                                              DEVICE_TYPE_LOOP_MODULE = 3
        , [LocalizedText(TEXT.Modul_periferií_2)]                                                                           DEVICE_TYPE_PERIPHERY2_MODULE = 10
        , [LocalizedText(TEXT.Modul_periferií_1)]                                                                           DEVICE_TYPE_PERIPHERY_MODULE = 11
        , [LocalizedText(TEXT.Masterový_modul)]                                                                             DEVICE_TYPE_NETWORK_MODULE = 12
        , [LocalizedText(TEXT.Slaveový_modul)]                                                                              DEVICE_TYPE_SLAVE_MODULE = 15
        , [LocalizedText(TEXT.Modul_skupin)]                                                                                DEVICE_TYPE_GROUPA_MODULE = 16
        , [LocalizedText(TEXT.Modul_zařízení)]                                                                              DEVICE_TYPE_GROUPB_DEVICES_MODULE = 17
        , [LocalizedText(TEXT.Systémový_modul)]                                                                             DEVICE_TYPE_SYSTEM_MODULE = 18
        , [LocalizedText(TEXT.Displejový_modul)]                                                                            DEVICE_TYPE_DISPLAY_MODULE = 19
        , [LocalizedText(TEXT.Napájecí_modul)]                                                                              DEVICE_TYPE_POWER_MODULE = 20
        , [LocalizedText(TEXT.Skupina)]                                                                                     DEVICE_TYPE_GROUP = 132
        , [LocalizedText(TEXT.Linkový_prvek)]                                                                               DEVICE_TYPE_LINE_ELEMENT = 133
        , [LocalizedText(TEXT.Systémová_adresa)]                                                                            DEVICE_TYPE_SYSTEM_ADDRESS = 134
        , [LocalizedText(TEXT.Vstup)]                                                                                       DEVICE_TYPE_INPUT = 135
        , [LocalizedText(TEXT.Výstup)]                                                                                      DEVICE_TYPE_OUTPUT = 136
        , [LocalizedText(TEXT.Slave)]                                                                                       DEVICE_TYPE_SLAVE = 137
        , [LocalizedText(TEXT.Master)]                                                                                      DEVICE_TYPE_MASTER = 138
        , [LocalizedText(TEXT.Uživatelská_funkce)]                                                                          DEVICE_TYPE_USER_FUNCTION = 139
        , [LocalizedText(TEXT.Linka)]                                                                                       DEVICE_TYPE_DETECTOR_LINE = 141
        , [LocalizedText(TEXT.Smyčka)]                                                                                      DEVICE_TYPE_LOOP_ELEMENT = 142
        , [LocalizedText(TEXT.Nadstavba)]                                                                                   DEVICE_TYPE_NADSTAVBA = 143
        , [LocalizedText(TEXT.ZDP)]                                                                                         DEVICE_TYPE_ZDP = 144
        , [LocalizedText(TEXT.OPPO)]                                                                                        DEVICE_TYPE_OPPO = 145
        , [LocalizedText(TEXT.Vzdálené_zobrazení)]                                                                          DEVICE_TYPE_REMOTE_DISPLAY = 146
        , [LocalizedText(TEXT.Ethernet)]                                                                                    DEVICE_TYPE_ETHERNET = 147
        , [LocalizedText(TEXT.LTE_GSM_modul)]                                                                               DEVICE_TYPE_LTE = 148
        , [LocalizedText(TEXT.Telefonní_číslo)]                                                                             DEVICE_TYPE_PHONE_NUMBER = 149
        , [LocalizedText(TEXT.Modbus)]                                                                                      DEVICE_TYPE_MODBUS = 150
        , [LocalizedText(TEXT.Email)]                                                                                       DEVICE_TYPE_EMAIL = 151
        , [LocalizedText(TEXT.Žádné_zařízení)]                                                                              DEVICE_TYPE_NODEVICE = 255
        , [LocalizedTextSimple("Sumární adresa")]                                                                           DEVICE_TYPE_SUMMARY_ADDRESS = 254
    }
    //------------------------------------------------------------------------------
    public enum EVENT_TYPE_DISPLAY : int
    {
        /// <summary>
        /// Each category is a single bit, so a filter is a sum of bits; for example, ALARM |
        /// PREALARM = 1 + 4 = 5, and one category is tested with (mask &amp; bit) != 0. ALL = 127 =
        /// 1+2+4+8+16+32+64 includes the NO_DISPLAY bit, while NONE = 128 is a separate bit rather
        /// than 0, so ALL | NONE = 255. Without a [Flags] attribute, ToString on a combined value
        /// such as 5 prints the bare number.
        /// </summary>
        EVENT_TYPE_DISPLAY_ALARM = 1
        , EVENT_TYPE_DISPLAY_ERROR = 2
        , EVENT_TYPE_DISPLAY_PREALARM = 4
        , EVENT_TYPE_DISPLAY_TECHNOLOGICAL_ALARM = 8
        , EVENT_TYPE_DISPLAY_TECHNOLOGICAL_EVENT = 16
        , EVENT_TYPE_DISPLAY_OTHER = 32
        , EVENT_TYPE_DISPLAY_NO_DISPLAY = 64
        , EVENT_TYPE_DISPLAY_ALL = 127
        , EVENT_TYPE_DISPLAY_NONE = 128
    }
    //------------------------------------------------------------------------------
    public enum EVENT_TYPE_LISTING : int
    {
        /// <summary>
        /// The listing bits 1 to 32 add up to 63, yet ALL is 127, which also sets bit 64, a bit no
        /// listing member names. NONE = 128 is a bit of its own. A mask such as ERROR | TEST is 2 +
        /// 8 = 10. Comparing a mask for equality with ALL matches only when bit 64 is set as well.
        /// </summary>
        EVENT_TYPE_LISTING_ALARM = 1
        , EVENT_TYPE_LISTING_ERROR = 2
        , EVENT_TYPE_LISTING_ON_OFF = 4
        , EVENT_TYPE_LISTING_TEST = 8
        , EVENT_TYPE_LISTING_INPUT_OUTPUT = 16
        , EVENT_TYPE_LISTING_OTHER = 32
        , EVENT_TYPE_LISTING_ALL = 127
        , EVENT_TYPE_LISTING_NONE = 128
    }
}
