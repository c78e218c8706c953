/*
 * Encodes and decodes messages of a byte protocol whose frames carry a five-byte header, a payload
 * and a trailing checksum byte chosen so that all bytes of the frame add up to 0xFF modulo 256. On
 * receipt, CheckForMessageUniversal cuts one checked frame off a shared input buffer.
 * DecodeMessage then reads the header and picks a payload structure by its frame control code, and
 * ReadItemFromList fills that structure field by field through reflection, with multi-byte values
 * mostly high byte first. On sending, an instance collects bytes in its message list:
 * WriteStructureToList writes the header and then the payload through WriteItemToList, in the same
 * field order the reader uses, and SetCieMessageChecksum replaces the last byte with the checksum.
 * The remaining static helpers do run-length packing and unpacking of a 480-byte map, bit-field
 * unpacking, address arithmetic for masters, modules and components, and mapping of Unicode code
 * points to one-byte font codes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Runtime.Serialization;
using System.Reflection;

namespace Talvavio
{
    /// <summary>
    /// Structure of CIE message for most common purpose like sending and receiving
    /// </summary>
    public class CieMessageClass
    {
        // Header
        //-> CompatibilityVersion											
        public const byte CompatibilityVersion = 2;		// Verze 2 - od 10.7.2018, verze 1 je protokol pro řídící ústřednu s SW řady DR2-1.3. Verze 1 - platná od 3.8.2012, změny od 3.10.2012 (InformaceiO12), od 3.11.2012 (StavRL), od 7.1.3013 (změna na vícenásobnou zprávu UPOZORNENI) a od 17.1.2013 (OviladaniViceSystemu a UPOZORNENIacko). Od 5.12.2017 poslední kompatibilní protokol pro řídící ústředny s 8-mi bitovou adresou (MODULE_NUMBER 8b)
        /// <summary>
        /// Number of bytes before the payload. CheckForMessageUniversal reads the frame length from
        /// indices 3 and 4 inside this header, and PrepareMessage starts reading the payload at
        /// this offset of the full frame.
        /// </summary>
        public const byte HEADER_SIZE = 5;
        /// <summary>
        /// Upper bound for the frame length field. A larger value makes CheckForMessageUniversal
        /// drop the first buffered byte and try again one byte later.
        /// </summary>
        public const ushort MAX_MESSAGE_SIZE = 540;
	    public const byte MAX_USER_TEXT_LENGTH = 162;
        public const byte MAX_ADDRESS_TEXT_LENGTH = 14;
        public const byte MAX_LINE_TEXT_LENGTH = 82;
        public const byte COMMUNICATION_ADDRESS_OFFSET = 64;
        public const byte MAX_USER_LED = 4;
        public const byte MAX_IP_LENGTH = 4;
        public const byte SSL_PAIRING_KEY_SIZE = 40;
        public const byte FUNCTION_PARAMETER_SIZE = 4;		// Parametry uživatelské funkce (čísla, pole, ...)
        public const byte MAX_SMS_SIZE = 162;		// Délka SMS
        public const int MAX_PHONE_NUMBER_SIZE = 16;  // Maximální délka telefonního číslo dle standardu SWF - viz http://www.itu.int/rec/T-REC-E.164-201011-I/en (max. 15 číslic + jedna \0 na konec)
        public const byte MAX_REMOTE_DISPLAY_POSITIONS = 100;		// MAX počet zobrazovacích prostoru na obrazovce vzdáleného displeje
        public const byte MAX_MESSAGE_EVENTS = 64;                  // Omezena velikost zprávy s historií

        public const ushort MAX_EVENTS_RAM = 8192;	// mely by byt v cie_eeprom.h (DATA_EEPROM_MAX_PAGE_EVENT)
        public const byte MAX_BYTE_NUMBER = 255;
        public const ushort MAX_WORD_NUMBER = 65535;
        /// <summary>
        /// ReadBitFieldInternal shifts this all-ones value right to build the mask for each bit
        /// field.
        /// </summary>
        public const uint MAX_DWORD_NUMBER = 4294967295;

        // Zapojeni modulu
        public const byte MAX_MODULES = 15;		// prvni se nepocita 0 
        public const byte MAX_MODULES_16 = 16;		// prvni se nepocita 0 
        public const byte MAX_USER_MODULES = 12;
        public const byte MAX_MASTERS = 16;
        public const byte USER_MODULE_OFFSET = 3;		// Prvních 3 moduly jsou systémové (vjezdový modul, relé modul, uživatelské moduly (do 14 dle nastavené licence RC) a poslední modul řídící ústředny)
        /// <summary>
        /// Stride of one module in the address space. GetLocalAddress and GetNetworkAddress
        /// multiply the module number by it.
        /// </summary>
        public const ushort MAX_MODULE_ADDRESS = 256;	// Maximální čílování adres
        /// <summary>
        /// 32 bytes hold 256 bits, the same count as MAX_MODULE_ADDRESS.
        /// </summary>
        public const ushort MAX_MODULE_MAP_SIZE = 32;	// počet bajtů pro plnou mapu modulu
        public const ushort MAX_MODULE_MAP_SIZE_DWORD = 8;	// počet DWORD pro plnou mapu modulu
        /// <summary>
        /// 480 bytes hold 3840 bits, the same count as MAX_MASTER_ADDRESS. PackData and UnpackData
        /// work on a map of exactly this many bytes.
        /// </summary>
        public const ushort MAX_MASTER_MAP_SIZE = 480;	// počet bajtů pro ucelenou pole modulu
        public const ushort MAX_MASTER_MAP_SIZE_DWORD = 120;	// počet bajtů pro ucelenou pole modulu (masteru)
        public const ushort MAX_MASTER_ADDRESS = 3840;	// 256 - 7x16 (dohromady 7 modulů je systémových) - je nutný pro MAP5B (p 480=120xDWORD) použit méně jak MAX_MASTER_ADDRESS_16 - v případě směrování masteru -> master je nutné dát pozor
        /// <summary>
        /// Stride of one master in GetNetworkAddress: 16 modules times 256 addresses gives 4096.
        /// </summary>
        public const ushort MAX_MASTER_ADDRESS_16 = 4096;	// 256 - 16x16 (dohromady 16 modulů je systémových) 
        public const int MAX_SYSTEM_ADDRESS = 65536;	// 256 - 16x16 (dohromady 16 modulů je systémových) 
        // 0-9
        // 10, 11 ...
        // 240 OPPO
        // 241 ethernet
        // 242 LTE
        // Detektory
        public const byte MAX_DETECTOR_TYPES = 128; // počet typů v tabulce
        // Fonty
        public const int MAX_FONTS_SIZE = 18804; //1*54+94*54+26*54 ; // 0 + jazyk 1 + Unicode 94 + velká písmene diakritika 26
        // Nadstavba 9
        public const byte MAX_SUBSYSTEMS = 16;
        public const byte MAX_DEVICES = 16;
        public const ushort MAX_GROUPS = 304;
        // Linky
        public const byte MAX_CIRCLE_LINE_ADDRESS = 128; // z toho 127 prvků
        public const byte MAX_SIMPLE_LINE_ADDRESS = 64; // z toho 63 prvků
        // Slave
        public const byte MAX_SLAVE_INPUTS = 8;
        public const byte MAX_SLAVE_OUTPUTS = 8;
        // IO 16
        public const byte MAX_IO_MODULE_INPUTS = 16;
        public const byte MAX_IO_MODULE_OUTPUTS = 16;
        // GroupBDevices
        public const byte GROUPSB_DEVICES_OFFSET = 48;
        // User function
        public const byte MAX_USER_FUNCTION = 10;
        public const byte MAX_USER_TIMER = 4;
        // System IO
        public const byte MAX_SYSTEM_OUTPUT = 6;	// Počet systémových výstupů v Řídící ústřednně (O1-O6) plus poruchové výstupy podléhající masteru (1-16))
        public const byte MAX_SYSTEM_INPUT = 6;		// Počet systémových vstupů v 
        public const ushort SYSTEM_ADDRESS_OFFSET = 512;       // Posunuti rozhrani CIEMsg na systemove (u starsich ustredien)

        public const byte MAX_LTE_APN = 30;
        public const byte MAX_LTE_USER_NAME = 30;
        public const byte MAX_LTE_PASSWORD = 20;
        public const ushort MAX_CIE_TIMEOUT_MS = 3000;      // timeout v ms pro odezvu Řídící ústředny (cílené zprávy)
        public const ushort YEAR_OFFSET_REAL = 2000;	// Od tohoto roku se zadávají, zobrazují datumy v zápisech událostí (dle RTC obvodu)

        /// <summary>
        /// Pack and unpack specific characters in RLE format
        /// </summary>
        public const byte PACK_CHARACTER = 150;

        /// <summary>
        /// Read typed value from bytes list in network order
        /// </summary>
        /// <param name="target"></param>
        /// <param name="source"></param>
        /// <param name="position"></param>
        public static void ReadItemFromList(ref Object target, List<byte> source, ref ushort position)
        {
            // Any exception, such as a read past the end of source, is logged and swallowed.
            // Because t is the same object as target, fields filled before the failure keep their
            // new values, and position stays where reading stopped.
            try
            {
                Object t = target;

                // A null target consumes nothing and leaves position unchanged.
                if (t == null)
                {
                    return;
                }

                SizeAttribute sa;
                Type type = t.GetType();

                // memberInfos contains all public and non-public fields
                FieldInfo[] memberInfos = type.GetFields(
                    BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);

                // The wire layout is the order in which GetFields lists the fields. Each field
                // consumes its bytes and advances position, either through move at the end of the
                // loop or, for arrays and nested structs, inside its own branch.
                foreach (FieldInfo fieldInfo in memberInfos)
                {
                    int move = 0;
                    int elements = 0;
                    switch (fieldInfo.FieldType.Name)
                        {
                            case "Byte":
                                fieldInfo.SetValue(t, source.ElementAt(position));
                                move = 1;
                                break;
                            case "UInt16":
                                // Two bytes, high byte first: 0x12 followed by 0x34 gives 0x1234.
                                fieldInfo.SetValue(t, (UInt16)((source.ElementAt(position) * 256) + source.ElementAt(position + 1)));
                                move = 2;
                                break;
                            case "UInt32":
                                // Four bytes, most significant first: 0x00, 0x01, 0x02, 0x03 give
                                // 0x00010203.
                                fieldInfo.SetValue(t, (((UInt32)source.ElementAt(position)) << 24) + (((UInt32)source.ElementAt(position + 1)) << 16) + (((UInt32)source.ElementAt(position + 2)) << 8) + ((UInt32)source.ElementAt(position + 3)));
                                move = 4;
                                break;
                            default:
                                // Arrays need a SizeAttribute to know how many elements to take.
                                // Without one, the field is only logged and consumes no bytes, so
                                // later fields are read from the position that was not advanced.
                                if (fieldInfo.FieldType.Name == "Byte[]")
                                {
                                    sa = (SizeAttribute)Attribute.GetCustomAttribute(fieldInfo, typeof(SizeAttribute));
                                    if (sa != null)
                                    {
                                        elements = sa.Size;
                                        // With VariableSize, the count is clamped to the bytes
                                        // left minus one, which keeps the trailing checksum byte
                                        // out of the array. For example, Size 20, Count 15 and
                                        // position 5 give 15 - 5 - 1 = 9 elements.
                                        if (sa.VariableSize)
                                        {
                                            // Pokud je velikost bufferu nebo zprávy vetší, vrací se daný počet v target její velikost  řídicí ústředny
                                            elements = Math.Min(sa.Size, source.Count - position - 1);
                                        }

                                        // GetRange copies the bytes, so the field gets its own
                                        // array that is independent of source.
                                        fieldInfo.SetValue(t, source.GetRange(position, elements).ToArray());
                                        move = elements;
                                        break;
                                    }
                                    else
                                    {
                                        Log.WriteDebugLine("Nezpracovatelná data: {0}", fieldInfo.FieldType.Name);
                                    }
                                    break;
                                }

                            // Each UInt16 element is read high byte first. Position is advanced
                            // inside the element loop, so move stays 0 for this branch.
                            if (fieldInfo.FieldType.Name == "UInt16[]")
                            {
                                sa = (SizeAttribute)Attribute.GetCustomAttribute(fieldInfo, typeof(SizeAttribute));
                                if (sa != null)
                                {
                                    elements = sa.Size;
                                    // The clamp counts whole two-byte words before the checksum
                                    // byte: Size 10, Count 12 and position 5 give (12 - 5 - 1) / 2
                                    // = 3 elements.
                                    if (sa.VariableSize)
                                    {
                                        // Pokud je velikost bufferu nebo zprávy vetší, vrací se daný počet v target její velikost  řídicí ústředny
                                        elements = Math.Min(sa.Size, (source.Count - position - 1) / 2);
                                    }

                                    ushort[] output = new ushort[elements];
                                    // Each step reads two bytes and then moves position by 2.
                                    for (int i = 0; i < elements; position += 2, i++)
                                    {
                                        output[i] = (UInt16)((source.ElementAt(position) * 256) + source.ElementAt(position + 1));
                                    }

                                    fieldInfo.SetValue(t, output);
                                    break;
                                }
                                else
                                {
                                    Log.WriteDebugLine("Nezpracovatelná data: {0}", fieldInfo.FieldType.Name);
                                }
                                break;
                            }
                            // Same scheme as UInt16[] but with four bytes per element, most
                            // significant first.
                            if (fieldInfo.FieldType.Name == "UInt32[]")
                            {
                                sa = (SizeAttribute)Attribute.GetCustomAttribute(fieldInfo, typeof(SizeAttribute));
                                if (sa != null)
                                {
                                    elements = sa.Size;
                                    // Size 8, Count 20 and position 5 give (20 - 5 - 1) / 4 = 3
                                    // elements.
                                    if (sa.VariableSize)
                                    {
                                        // Pokud je velikost bufferu nebo zprávy vetší, vrací se daný počet v target její velikost  řídicí ústředny
                                        elements = Math.Min(sa.Size, (source.Count - position - 1) / 4);
                                    }

                                    uint[] output = new uint[elements];
                                    for (int i = 0; i < elements; position += 4, i++)
                                    {
                                        output[i] = (((UInt32)source.ElementAt(position)) << 24) + (((UInt32)source.ElementAt(position + 1)) << 16) + (((UInt32)source.ElementAt(position + 2)) << 8) + ((UInt32)source.ElementAt(position + 3));
                                    }

                                    fieldInfo.SetValue(t, output);
                                    break;
                                }
                                else
                                {
                                    Log.WriteDebugLine("Nezpracovatelná data: {0}", fieldInfo.FieldType.Name);
                                }
                                break;
                            }
                            // Each event record takes 7 bytes: a 4-byte timestamp read high byte
                            // first, a 2-byte address and a 1-byte event number.
                            if (fieldInfo.FieldType.Name == "CieEvent[]" || fieldInfo.FieldType.Name == "CieEventStructure[]")
                            {
                                sa = (SizeAttribute)Attribute.GetCustomAttribute(fieldInfo, typeof(SizeAttribute));
                                if (sa != null)
                                {
                                    elements = sa.Size;
                                    // Count 26 and position 5 give (26 - 5 - 1) / 7 = 2 records.
                                    if (sa.VariableSize)
                                    {
                                        // Pokud je velikost bufferu nebo zprávy vetší, vrací se daný počet v target její velikost  řídicí ústředny
                                        elements = Math.Min(sa.Size, (source.Count - position - 1) / 7);
                                    }

                                    CieEventStructure[] output = new CieEventStructure[elements];
                                    for (int i = 0; i < elements; i++)
                                    {
                                        output[i].dateTime = (UInt32)source.ElementAt(position) << 24;
                                        output[i].dateTime += (UInt32)source.ElementAt(position + 1) << 16;
                                        output[i].dateTime += (UInt32)source.ElementAt(position + 2) << 8;
                                        output[i].dateTime += (UInt32)source.ElementAt(position + 3);
                                        position += 4;

                                        // Unlike the other multi-byte values, the address is low
                                        // byte first: 0x34 followed by 0x12 gives 0x1234.
                                        output[i].address = new NetworkAddress(source.ElementAt(position) + (source.ElementAt(position + 1) << 8));
                                        position += 2;
                                        output[i].eventNumber = source.ElementAt(position);
                                        position += 1;
                                    }

                                    fieldInfo.SetValue(t, output);
                                    break;
                                }
                                else
                                {
                                    Log.WriteDebugLine("Nezpracovatelná data: {0}", fieldInfo.FieldType.Name);
                                }
                                break;
                            }
                            else if (fieldInfo.FieldType.IsEnum)
                            {
                                // An enum field takes a single byte from the wire.
                                fieldInfo.SetValue(t, source.ElementAt(position));
                                move = 1;
                            }
                            else if (fieldInfo.FieldType.IsValueType)
                            {
                                // A zeroed instance is created without running a constructor. It
                                // is filled recursively from the shared position and then stored
                                // back into the field. Move stays 0 because the recursive call has
                                // already advanced position.
                                Object p = FormatterServices.GetUninitializedObject(fieldInfo.FieldType);
                                ReadItemFromList(ref p, source, ref position);
                                fieldInfo.SetValue(t, p);
                                move = 0;
                            }
                            else
                            {
                                Log.WriteDebugLine("Nezpracovatelná data: {0}", fieldInfo.FieldType.Name);
                            }
                            break;
                        }

                    // Moves past the field just read. The array and nested branches leave move at
                    // 0 because they advanced position themselves.
                    position += (ushort)move;
                }

                // For a boxed value type, this is the same box whose fields were just set.
                target = t;
            }
            catch (Exception e)
            {
                Log.WriteConnectionExceptionLine("", LocalizationData.GetLocalizedText(TEXT.PORUCHA) + " RI: ", e);
            }
        }

        /// <summary>
        /// Reads from index 0 of source, so any header bytes there are read into target's first
        /// fields.
        /// </summary>
        public static void ReadStructureFromList<T>(ref T target, List<byte> source)
        {
            ushort position = 0;
            ReadStructureFromList<T>(ref target, source, ref position);
        }

        /// <summary>
        /// Boxes target so that reflection can set a struct's fields on the box, then unboxes the
        /// filled copy back. Setting fields on an unboxed struct copy would lose the changes.
        /// </summary>
        public static void ReadStructureFromList<T>(ref T target, List<byte> source, ref ushort position)
        {
            Object t = target;
            ReadItemFromList(ref t, source, ref position);
            target = (T)t;
        }

        /// <summary>
        /// Function which reverse low and high part of unsigned short
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static ushort ReverseBytes(ushort value)
        {
            // Swaps the two bytes, so 0x1234 becomes 0x3412. WriteItemToList combines this with
            // BitConverter to put UInt16 values high byte first on a little-endian host.
            return (ushort)((value & 0xFFU) << 8 | (value & 0xFF00U) >> 8);
        }

        /// <summary>
        /// Helper function for message type checking which read typed data structure
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="incoming"></param>
        /// <returns></returns>
        public static Object PrepareMessage<T>(List<byte> incoming) where T : new()
        {
            // The payload is read from the full frame starting right after the header, not from a
            // slice. VariableSize clamps therefore still see the trailing checksum byte and
            // exclude it.
            T t = new T();
            ushort position = HEADER_SIZE;
            ReadStructureFromList<T>(ref t, incoming, ref position);
            return t;
        }

        /// <summary>
        /// Function for checking of read message in incoming buffer
        /// </summary>
        /// <param name="outbox"></param>
        /// <param name="message"></param>
        /// <returns></returns>
        public static bool CheckForMessageUniversal(String connectionText, ref List<byte> incoming, ref Object message)
        {
            // The loop lets the method retry at the next offset after discarding a bad byte. A
            // buffer of HEADER_SIZE bytes or fewer waits for more data.
            while (incoming.Count > HEADER_SIZE)
            {
                // The length bytes are read high byte first and cover the whole frame, header and
                // checksum included. For example, 0x00 followed by 0x0A means a 10-byte frame.
                int size = incoming[3] * 256 + incoming[4]; // Ve většině ovládacích prvků je to druhý prvek zprávy (nemusí to platit pro libovolnou zprávu)
                if (size > MAX_MESSAGE_SIZE)
                {
                    Log.WriteConnectionLine(LogType.Error, connectionText, LocalizationData.GetLocalizedText(TEXT.Neplatná_data) + " {0}", incoming[0]);
                    // Only one byte is dropped rather than the whole buffer, because a valid frame
                    // may start at the next byte.
                    incoming.RemoveAt(0);
                    continue;
                }

                // For an incomplete frame the buffer is kept intact, so the next call can finish
                // it once more bytes arrive.
                if (size > incoming.Count)
                {
                    // Data nejsou čtena celá, je nuitné dořešit čekání na další
                    return false;
                }

                // Kontrola kontrolního součtu
                int testSum = 0;
                // Sums every byte of the frame, the checksum included. SetCieMessageChecksum makes
                // that total end in 0xFF: a payload sum of 0x34 plus a checksum of 0xCB gives
                // 0xFF.
                for (int i = 0; i < size; i++)
                {
                    testSum += incoming[i];
                }
                // Only the low 8 bits count, so a total of 0x2FF passes. A length of 0 sums to 0
                // and fails here, which drops one byte.
                if ((byte)testSum != 255)
                {
                    incoming.RemoveAt(0);
                    Log.WriteConnectionLine(LogType.Error, connectionText, LocalizationData.GetLocalizedText(TEXT.Neplatná_data) + " {0}", incoming[0]);
                    continue;
                }

                // The checked frame is handed out as a byte array through message and removed from
                // the buffer. Bytes of any following frame stay buffered for the next call.
                message = incoming.GetRange(0, size).ToArray();
                incoming.RemoveRange(0, size);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Function for construct message in read order
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public static Boolean DecodeMessage(String connectionText, byte[] message, ref Header header, ref Object data)
        {
            // Exceptions from slicing or reading, for example a message shorter than the header,
            // are logged and make the method return false.
            try
            {
                List<byte> frame = message.ToList<byte>();

                // The header is read only from the first HEADER_SIZE bytes of the frame.
                ReadStructureFromList<Header>(ref header, frame.GetRange(0, HEADER_SIZE));

                // Find Frame Control and convert in next order
                data = null;
                // Each frame control code selects the payload structure. Several codes share one
                // type; for example, both function codes decode into FunctionW, and the diagnostic
                // request and response both use DiagnosticEventsResponse.
                switch (header.frameControl)
                {
                    case MESSAGE_FC.MESSAGE_FC_ADR_INFO_RESP_NADSTAVBA:
                        data = PrepareMessage<AddressInfoResponse>(frame);
                        break;
                    case MESSAGE_FC.MESSAGE_FC_STATUS_NADSTAVBA:
                        data = PrepareMessage<StatusMessageNadstavba>(frame);
                        break;

                    case MESSAGE_FC.MESSAGE_FC_EMPTY:
                        data = PrepareMessage<EmptyMessage>(frame);
                        break;
                    case MESSAGE_FC.MESSAGE_FC_REMOTE_DISPLAY_DATA:
                        // Typ
                        data = PrepareMessage<RemoteDisplayData>(frame);
                        break;
                    case MESSAGE_FC.MESSAGE_FC_REMOTE_DISPLAY_STATUS_DATA:
                        data = PrepareMessage<RemoteDisplayStatusData>(frame);
                        break;
                    case MESSAGE_FC.MESSAGE_FC_CONFIRMATION:
                        data = PrepareMessage<EmptyMessage>(frame);
                        break;

                    case MESSAGE_FC.MESSAGE_FC_DIAGNOSTIC_EVENTS:
                    case MESSAGE_FC.MESSAGE_FC_DIAGNOSTIC_EVENTS_RESP:
                        data = PrepareMessage<DiagnosticEventsResponse>(frame);
                        break;
                    case MESSAGE_FC.MESSAGE_FC_EVENT_INFO:
                        data = PrepareMessage<EventInfoRequest>(frame);
                        break;
                    case MESSAGE_FC.MESSAGE_FC_EVENT_INFO_RESP:
                        data = PrepareMessage<EventInfoResponse>(frame);
                        break;

                    case MESSAGE_FC.MESSAGE_FC_FIND_EVENT:
                        data = PrepareMessage<FindEventRequest>(frame);
                        break;
                    case MESSAGE_FC.MESSAGE_FC_FIND_EVENT_RESP:
                        data = PrepareMessage<FindEventResponse>(frame);
                        break;

                    case MESSAGE_FC.MESSAGE_FC_REMOTE_DISPLAY_COMPATIBILITY_VERSION:
                        data = PrepareMessage<RemoteDisplayVersionCheckRequest>(frame);
                        break;
                    case MESSAGE_FC.MESSAGE_FC_REMOTE_DISPLAY_COMPATIBILITY_VERSION_RESP:
                        data = PrepareMessage<RemoteDisplayVersionCheckResponse>(frame);
                        break;

                    case MESSAGE_FC.MESSAGE_FC_SSL_PAIRING:
                        data = PrepareMessage<SslPairingRequest>(frame);
                        break;
                    case MESSAGE_FC.MESSAGE_FC_SSL_PAIRING_RESP:
                        data = PrepareMessage<SslPairingResponse>(frame);
                        break;

                    case MESSAGE_FC.MESSAGE_FC_FUNCTION:
                        data = PrepareMessage<FunctionW>(frame);
                        break;
                    case MESSAGE_FC.MESSAGE_FC_FUNCTION_RESP:
                        data = PrepareMessage<FunctionW>(frame);
                        break;

                    case MESSAGE_FC.MESSAGE_FC_FUNCTION_DATA:
                        data = PrepareMessage<FunctionDataRequest>(frame);
                        break;
                    case MESSAGE_FC.MESSAGE_FC_FUNCTION_DATA_RESP:
                        data = PrepareMessage<FunctionDataResponse>(frame);
                        break;
                    case MESSAGE_FC.MESSAGE_FC_STATE_DATA_REQUEST:
                        data = PrepareMessage<StateDataRequest>(frame);
                        break;

                    case MESSAGE_FC.MESSAGE_FC_STATE_DATA:
                    case MESSAGE_FC.MESSAGE_FC_STATE_DATA_PROGRESSIVE_RESP:
                        data = PrepareMessage<StateData>(frame);
                        break;

                    case MESSAGE_FC.MESSAGE_FC_SEND_OUT_SMS_RESP:
                        data = PrepareMessage<SmsResponse>(frame);
                        break;
                    case MESSAGE_FC.MESSAGE_FC_REMOTE_DISPLAY_PROFILES_REFRESH:
                        data = PrepareMessage<RemoteDisplayProfileRefreshRequest>(frame);
                        break;
                    case MESSAGE_FC.MESSAGE_FC_REMOTE_DISPLAY_PROFILES_REFRESH_RESP:
                        data = PrepareMessage<RemoteDisplayProfileRefreshResponse>(frame);
                        break;

                    case MESSAGE_FC.MESSAGE_FC_CONFIGURATION_IDENTIFICATION_RESP:
                        data = PrepareMessage<ConfigurationIdentificationResponse>(frame);
                        break;
                    case MESSAGE_FC.MESSAGE_FC_CONFIGURATION_OPERATION_RESP:
                        data = PrepareMessage<ConfigurationOperationResponse>(frame);
                        break;
                }

                // Data stays null only when no case matched the frame control code.
                if (data != null)
                {
                    return true;
                }

                Log.WriteConnectionLine(LogType.Error, connectionText, LocalizationData.GetLocalizedText(TEXT.Neznámá_zpráva) + ": {0}", header.frameControl);
                // An unknown code is logged but still returns true, with data left null, so a
                // caller has to test data before using it.
                return true;	// provazana na  await_Confirmation
            }
            catch (Exception e)
            {
                Log.WriteConnectionExceptionLine(connectionText, "", e);
            }
            return false;
        }

        /// <summary>
        /// Contain complete message in CIE order
        /// </summary>
        public List<byte> message = new List<byte>();

        /// <summary>
        /// Write buffer to end of CIE message
        /// </summary>
        /// <param name="data"></param>
        public void WriteDataToList(byte[] data)
        {
            // Appends the bytes in order. WriteItemToList and SetCieMessageChecksum build the
            // outgoing frame only through message.
            foreach (byte b in data)
            {
                message.Add(b);
            }
        }

        /// <summary>
        /// Write typed value to CIE order
        /// </summary>
        /// <param name="target"></param>
        /// <param name="position"></param>
        public ushort WriteItemToList(Object source, ushort position)
        {
            // On an exception, the bytes already appended stay in message, and the position
            // reached so far is returned.
            try
            {
                Object s = source;

                // A null source writes nothing and returns position unchanged.
                if (s == null)
                {
                    Log.WriteDebugLine("Null source WriteItemToList: " + position.ToString());
                    return position;
                }

                SizeAttribute sa;
                Type type = s.GetType();

                // memberInfos contains all public and non-public fields
                FieldInfo[] memberInfos = type.GetFields(
                    BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                // Fields are written in GetFields order, the same order ReadItemFromList reads
                // them, so one struct type can serve both directions.
                foreach (FieldInfo fieldInfo in memberInfos)
                {
                    int move = 0;
                    switch (fieldInfo.FieldType.Name)
                    {
                        // Only Byte, UInt16, UInt32, Byte[], enums and nested value types are
                        // written. Other types are only logged and add no bytes.
                        case "Byte":
                            WriteDataToList(new byte[] { (byte)fieldInfo.GetValue(s) });
                            move = 1;
                            break;
                        case "UInt16":
                            // BitConverter emits host byte order. After ReverseBytes, a
                            // little-endian host writes the high byte first, so 0x1234 goes out as
                            // 0x12, 0x34.
                            WriteDataToList(BitConverter.GetBytes(ReverseBytes((UInt16)(fieldInfo.GetValue(s)))));
                            move = 2;
                            break;
                        case "UInt32":
                            // Big-endian, as the reader reads UInt32.
                            UInt32 dw = (UInt32)fieldInfo.GetValue(s);
                            WriteDataToList(new byte[] { (byte)(dw >> 24), (byte)(dw >> 16), (byte)(dw >> 8), (byte)dw });
                            move = 4;
                            break;
                        case "Byte[]":
                            {
                                sa = (SizeAttribute)Attribute.GetCustomAttribute(fieldInfo, typeof(SizeAttribute));
                                if (sa != null)
                                {
                                    // Position advances by Size, or with VariableSize by the
                                    // smaller of Size and the array length. For example, Size 20
                                    // with a 12-byte array advances position by 12.
                                    byte[] array = (byte[])fieldInfo.GetValue(s);
                                    int elements = sa.Size;
                                    if (sa.VariableSize)
                                    {
                                        elements = Math.Min(sa.Size, array.Length);
                                    }

                                    move = elements;
                                    WriteDataToList(array);
                                    break;
                                }
                                else
                                {
                                    Log.WriteDebugLine("Nezpracovatelná data: {0}", fieldInfo.FieldType.Name);
                                }
                                break;
                            }
                        default:
                            if (fieldInfo.FieldType.IsEnum)
                            {
                                // Enum values are narrowed to one byte, mirroring the one-byte
                                // read in ReadItemFromList.
                                WriteDataToList(new byte[] { Common.GetByteFromEnum(fieldInfo.GetValue(s)) });
                                move = 1;
                            }
                            else if (fieldInfo.FieldType.IsValueType)
                            {
                                // The nested struct's current value is written recursively.
                                position = WriteItemToList(fieldInfo.GetValue(s), position);
                                // The recursive call already returned the advanced position, so no
                                // extra move is added.
                                move = 0;
                            }
                            else
                            {
                                Log.WriteDebugLine("Nezpracovatelná data: {0}", fieldInfo.FieldType.Name);
                            }
                            break;
                    }

                    position += (ushort)move;
                }

                // The returned value is the caller's start position plus the byte counts of all
                // handled fields.
                return position;
            }
            catch (Exception e)
            {
                Log.WriteErrorLine(LocalizationData.GetLocalizedText(TEXT.PORUCHA) + " W: " + e.ToString());
                return position;
            }
        }

        /// <summary>
        /// Write header and any structured data to CIE order
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="header"></param>
        /// <param name="source"></param>
        public void WriteStructureToList<T>(Header header, T source)
        {
            // The header is written first, and the payload continues from the position the header
            // returned. The final position is not needed, because the checksum is computed from
            // message itself.
            ushort position = 0;

            position = WriteItemToList(header, position);

            WriteItemToList(source, position);

            // SetCieMessageChecksum replaces the last byte written, so the payload's final byte
            // becomes the checksum.
            SetCieMessageChecksum();
        }

        /// <summary>
        /// Compute new checksum for all message and set it to the end
        /// </summary>
        public void SetCieMessageChecksum()
        {
            byte sum = 0;

            // An empty message would make RemoveAt throw, so the method logs and returns without
            // changes.
            if (message.Count < 1)
            {
                Log.WriteDebugLine("Empty message in SetCieMessageChecksum");
                return;
            }

            // Remove odd checksum
            message.RemoveAt(message.Count -1);

            // Byte addition wraps modulo 256, so sum ends up as the low 8 bits of the total.
            foreach (byte b in message)
            {
                sum += b;
            }

            // The checksum is chosen so that all bytes add up to 0xFF modulo 256, the test
            // CheckForMessageUniversal applies. For example, a sum of 0x2A gives a checksum of
            // 0xD5.
            message.Add((byte)(0xFF - sum));
        }

        /// <summary>
        /// Returns message in CIE order
        /// </summary>
        /// <returns></returns>
        public byte[] ToArray()
        {
            // Returns a copy, so later writes to message do not change the returned array.
            return message.ToArray();
        }

        /// <summary>
        /// Function which returns length of message
        /// </summary>
        /// <returns></returns>
        public int Count()
        {
            return message.Count();
        }

        /// <summary>
        /// Compare that two messages with CIE protocol are same
        /// </summary>
        /// <param name="message2"></param>
        /// <returns></returns>
        public Boolean IsEqual(CieMessageClass message)
        {
            // Lengths are compared first, so the loop never indexes past the end of the shorter
            // list.
            if (Count() != message.Count())
            {
                return false;
            }

            for (int i = 0; i < Count(); i++)
            {
                // Messages count as equal only if every byte at every index matches.
                if (this.message[i] != message.message[i])
                {
                    return false;
                }
            }

            return true;
        }

        /// <param name="target"></param>
        /// <param name="source"></param>
        public static void ReadBitField<T>(ref T target, UInt32 source)
        {
            // Boxes target so that a struct's fields can be set through reflection, then unboxes
            // the result. The fields are filled from source using the widths given by their
            // BitsAttribute.
            Object t = target;
            ReadBitFieldInternal(ref t, source);
            target = (T)t;
        }

        /// <summary>
        /// Read data packed in bit structures
        /// </summary>
        /// <param name="target"></param>
        /// <param name="source"></param>
        public static void ReadBitFieldInternal(ref Object target, UInt32 source)
        {
            // Errors are logged and swallowed. Fields set before the error keep their new values.
            try

            {
                Object t = target;

                // A null target is left as it is.
                if (t == null)
                {
                    return;
                }

                BitsAttribute sa;
                Type type = t.GetType();

                // memberInfos contains all public and non-public fields
                FieldInfo[] memberInfos = type.GetFields(
                    BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);

                // Fields take bits from the least significant end, in GetFields order, and source
                // shifts right by each field's width after that field. Widths 3 then 5 applied to
                // 0xAB give 3 and 21.
                for (int i = 0; i < memberInfos.Length; source >>= sa.Size, i++)
                {
                    FieldInfo fieldInfo = memberInfos[i];

                    sa = (BitsAttribute)Attribute.GetCustomAttribute(fieldInfo, typeof(BitsAttribute));
                    // A field without BitsAttribute stops decoding. That field and every later
                    // field keep their old values.
                    if (sa == null)
                    {
                        Log.WriteDebugLine("Nezadán atribut počet bitů {0}", fieldInfo.Name);
                        return;
                    }

                    // Builds a mask of the Size low bits: Size 5 gives 0xFFFFFFFF >> 27 = 0x1F.
                    UInt32 mask = MAX_DWORD_NUMBER >> (32 - sa.Size);

                    switch (fieldInfo.FieldType.Name)
                    {
                        case "Byte":
                            fieldInfo.SetValue(t, (Byte)(source & mask));
                            break;
                        case "UInt16":
                            fieldInfo.SetValue(t, (UInt16)(source & mask));
                            break;
                        case "UInt32":
                            fieldInfo.SetValue(t, (source & mask));
                            break;
                        // Other field types are only logged and left unchanged, but the loop's
                        // shift still skips their bits.
                        default:
                            Log.WriteDebugLine("Neznámý typ pro převod na bit: {0}", fieldInfo.FieldType.Name);
                            break;
                    }
                }

                target = t;
            }
            catch (Exception e)
            {
                Log.WriteErrorLine(LocalizationData.GetLocalizedText(TEXT.PORUCHA) + " RB: " + e.ToString());
            }
        }

        /// <summary>
        /// Rozbalí komprimovaná aktivn í data z Ú
        /// </summary>
        /// <param name="target"></param>
        /// <param name="source"></param>
        public static void UnpackData(ref Header header, ref byte[] data, ref ACTIVE_STATE_TYPE type)
        {
            // Only type values at or above the PACKED marker are treated as packed data. Anything
            // else leaves data, header and type unchanged.
            if (type < (ACTIVE_STATE_TYPE.ACTIVE_STATE_TYPE_PACKED))
            {
                return;
            }

            // The unpacked output is always a full MAX_MASTER_MAP_SIZE map, and bytes that the
            // input does not reach stay 0.
            byte[] output = new byte[MAX_MASTER_MAP_SIZE];
            int j = 0, i = 0;
            // Subtracts the packed marker, so the caller sees the underlying data type.
            type -= ACTIVE_STATE_TYPE.ACTIVE_STATE_TYPE_PACKED;

            // Decoding stops when the map is full or the input is used up, whichever comes first.
            // Any input left over is ignored.
            while (j < MAX_MASTER_MAP_SIZE && i < data.Length)
            {
                // Any byte other than PACK_CHARACTER is copied as it is.
                if (data[i] != PACK_CHARACTER)
                {
                    output[j] = data[i];
                    j++;
                    i++;
                }
                else
                {
                    // A PACK_CHARACTER at the very end has no following byte and ends decoding.
                    if (i + 1 >= data.Length)
                    {
                        break;
                    }

                    // Two PACK_CHARACTER bytes in a row stand for one literal PACK_CHARACTER byte.
                    if (data[i + 1] == PACK_CHARACTER)
                    {
                        output[j] = data[i];
                        j++;
                        i += 2;
                    }
                    else
                    {
                        // A run triple cut short by the end of input ends decoding.
                        if (i + 2 >= data.Length)
                        {
                            break;
                        }

                        byte character = data[i + 1];
                        // The run length is the stored byte plus 3, giving a range of 3 to 258.
                        // For example, 150, 0x00, 5 expands to eight zero bytes.
                        int count = data[i + 2] + PACK_CHARACTER - 147;	// 147 = 150-PACK_CHARACTER+3

                        for (int k = 0; k < count; k++)
                        {
                            output[j] = character;
                            j++;
                            // A run that reaches the end of the map is cut off there.
                            if (!(j < MAX_MASTER_MAP_SIZE))
                            {
                                break;
                            }
                        }

                        i += 3;
                    }
                }
            }

            // lengthW grows by the map size minus the input bytes consumed. If 100 packed bytes
            // are all consumed, lengthW grows by 380, matching the full map that replaces them.
            header.lengthW += (UInt16)(MAX_MASTER_MAP_SIZE - i);
            // The caller's array is replaced by the full map.
            data = output;
        }

        /// <summary>
        /// Zkomprimuje aktivn í data na Ú
        /// </summary>
        /// <param name="target"></param>
        /// <param name="source"></param>
        protected static void PackSaveItem(ref byte[] temporary, ref int target, ref UInt16 actualChar, int count)
        {
            // Writes at or past the map size are dropped. PackData then sees target at or above
            // 480 and keeps the unpacked data.
            if (target >= MAX_MASTER_MAP_SIZE)
            {
                return;
            }
            // 0xFFFF marks that no run is pending, so flushing twice writes nothing the second
            // time.
            if (actualChar == 0xFFFF)
            {
                return;
            }

            // Runs of one or two bytes are written as literals, which is shorter than a three-byte
            // triple.
            if (count == 1)
            {
                temporary[target] = (byte)actualChar;
                target++;
            }
            else if (count == 2)
            {
                // For PACK_CHARACTER, this pair is exactly the escape that UnpackData reads as one
                // literal 150.
                temporary[target] = (byte)actualChar;
                temporary[target + 1] = (byte)actualChar;
                target += 2;
            }
            else
            {
                // A triple holds at most 258 bytes: a stored 255 plus 3. For example, a count of
                // 300 writes 150, c, 255, and the recursive call writes the remaining 42 as 150,
                // c, 39.
                int tripleCount = Math.Min(count, 0x03 + 0xFF);	// 258

                temporary[target] = PACK_CHARACTER;
                temporary[target + 1] = (byte)actualChar;
                temporary[target + 2] = (byte)(tripleCount - 3);
                target = target + 3;

                if (count - tripleCount > 0)
                {
                    PackSaveItem(ref temporary, ref target, ref actualChar, count - tripleCount);
                }
            }
            // Marks the run as flushed, so the next flush writes nothing until a new character is
            // set.
            actualChar = 0xFFFF;
        }

        /// <summary>
        /// Function for pack data to 
        /// </summary>
        /// <param name="target"></param>
        /// <param name="source"></param>
        public static void PackData(ref Header header, ref byte[] data, ref ACTIVE_STATE_TYPE type)
        {
            // Two spare bytes let a three-byte triple start at index 479 without overflowing,
            // before the size test below rejects the result.
            byte[] temporary = new byte[MAX_MASTER_MAP_SIZE + 2];
            UInt16 actualChar = 0xFFFF;
            int actualCount = 0;
            int target = 0;

            // Data that is already packed is returned unchanged.
            if (type >= (ACTIVE_STATE_TYPE.ACTIVE_STATE_TYPE_PACKED))
            {
                return;
            }

            // Reads exactly MAX_MASTER_MAP_SIZE bytes, so data has to hold at least 480 bytes.
            for (int i = 0; i < MAX_MASTER_MAP_SIZE; i++)
            {
                // Extends the current run up to 258 bytes, the longest a triple can express. The
                // 259th equal byte starts a new run.
                if (data[i] == actualChar && actualCount < 0x03 + 0xFF)
                {
                    actualCount++;
                }
                else
                {
                    // A different byte, or a run at its limit, first flushes the pending run.
                    PackSaveItem(ref temporary, ref target, ref actualChar, actualCount);
                    // A PACK_CHARACTER byte never joins a run: each one is written at once as the
                    // two-byte escape. The sentinel that PackSaveItem leaves behind makes the next
                    // byte start a fresh run.
                    if (data[i] == PACK_CHARACTER)
                    {
                        actualChar = PACK_CHARACTER;
                        PackSaveItem(ref temporary, ref target, ref actualChar, 2);
                    }
                    else
                    {
                        actualChar = data[i];
                        actualCount = 1;
                    }
                }
            }
            // Flushes the run still pending at the end of the map.
            PackSaveItem(ref temporary, ref target, ref actualChar, actualCount);

            // The packed form is kept only when it is strictly shorter than the map. Otherwise
            // data, header and type stay as they were.
            if (target < MAX_MASTER_MAP_SIZE)
            {
                data = new byte[target];
                Array.Copy(temporary, data, target);
                // lengthW shrinks by the bytes saved. Packing to 100 bytes subtracts 380, the
                // inverse of UnpackData's adjustment.
                header.lengthW -= (UInt16)(MAX_MASTER_MAP_SIZE - target);
                // Sets the packed marker, which UnpackData tests and subtracts.
                type |= (ACTIVE_STATE_TYPE.ACTIVE_STATE_TYPE_PACKED);
            }
        }

        /// <summary>
        /// Typ modulu podle typu a log. čísla
        /// </summary>
        /// <param name="deviceType"></param>
        /// <returns></returns>
        public static char GetModuleTypeChar(DEVICE_TYPE deviceType)
        {
            // Maps the device type to one letter. Types listed for a blank, and any value not
            // listed, give a space.
            switch (deviceType)
            {
                case DEVICE_TYPE.DEVICE_TYPE_IO_MODULE:
                    return 'V';
                case DEVICE_TYPE.DEVICE_TYPE_LINE_MODULE:
                case DEVICE_TYPE.DEVICE_TYPE_DETECTOR_LINE:
                    return 'L';
                case DEVICE_TYPE.DEVICE_TYPE_LOOP_MODULE:
                    return 'K';
                case DEVICE_TYPE.DEVICE_TYPE_SLAVE_MODULE:
                case DEVICE_TYPE.DEVICE_TYPE_SLAVE:
                    return 'R';
                case DEVICE_TYPE.DEVICE_TYPE_NETWORK_MODULE:
                case DEVICE_TYPE.DEVICE_TYPE_MASTER:
                    return 'M';
                case DEVICE_TYPE.DEVICE_TYPE_PERIPHERY2_MODULE:
                case DEVICE_TYPE.DEVICE_TYPE_PERIPHERY_MODULE:
                case DEVICE_TYPE.DEVICE_TYPE_NADSTAVBA:
                case DEVICE_TYPE.DEVICE_TYPE_ZDP:
                case DEVICE_TYPE.DEVICE_TYPE_OPPO:
                case DEVICE_TYPE.DEVICE_TYPE_ETHERNET:
                case DEVICE_TYPE.DEVICE_TYPE_LTE:
                case DEVICE_TYPE.DEVICE_TYPE_PHONE_NUMBER:
                    return 'P';
                case DEVICE_TYPE.DEVICE_TYPE_GROUPA_MODULE:
                case DEVICE_TYPE.DEVICE_TYPE_GROUPB_DEVICES_MODULE:
                    return 'G';
                case DEVICE_TYPE.DEVICE_TYPE_SYSTEM_MODULE:
                    return 'S';
                case DEVICE_TYPE.DEVICE_TYPE_USER_FUNCTION:
                case DEVICE_TYPE.DEVICE_TYPE_LOOP_ELEMENT:
                case DEVICE_TYPE.DEVICE_TYPE_REMOTE_DISPLAY:
                    return ' ';
            }
            return ' ';
        }

        /// <summary>
        /// Set network address that depend on module number and his internal addressings
        /// </summary>
        /// <param name="moduleNumber"></param>
        /// <param name="componentAddress"></param>
        /// <returns></returns>
        public static int GetNetworkAddress(int master, int moduleNumber, int componentAddress)
        {
            // Example: master 1, module 2 and component 5 give 1*4096 + 2*256 + 5 = 4613. No range
            // checks are made, so a component of 256 or more lands in the next module's range.
            return moduleNumber * MAX_MODULE_ADDRESS + componentAddress + master * MAX_MASTER_ADDRESS_16;
        }

        /// <summary>
        /// Set network address that depend on module number and his internal addressings
        /// </summary>
        /// <param name="moduleNumber"></param>
        /// <param name="componentAddress"></param>
        /// <returns></returns>
        public static int GetLocalAddress(int moduleNumber, int componentAddress)
        {
            // Same layout without the master term: module 3 and component 10 give 3*256 + 10 =
            // 778.
            return moduleNumber * MAX_MODULE_ADDRESS + componentAddress;
        }

        public static int GetLocalSystemAddress(SystemModuleAddresses componentAddress)
        {
            // Combines the system module number with the byte value of the system component.
            return GetLocalAddress(MODULE_NUMBER.MODULE_SYSTEM.ToByte(), componentAddress.ToByte());
        }

        //
        // Unicode to Font 1
        //
        // Unicode 160 - ukázka tak, jak se načítá
        private static UInt16[] UniTab = {	
            /* 124*/	0x00, 0xE6, 0xCC, 0xEC, 0xC3, 0xE3, 0xC5, 0xE5, // c_00
                0x178, 0xFF, 0xDB, 0xFB, 0xC6, 0x0D, 0xC0, 0xE0,		// c0_
                0x44B, 0x44C, 0x44D, 0x44E, 0x44F, 0xD8, 0xF8, 0xD9,	// d0_
                0xF9, 0xD5, 0xF5, 0xD1, 0xF1, 0xD2, 0xF2, 0xCF,			// d8_
                0x449, 0x7D, 0x7E, 0x44A, 0x411, 0x413, 0x414, 0x416,	// e0_
                0x201E, 0x417, 0x418, 0x419, 0x41A, 0x41B, 0x160, 0x41F,// e8_
                0x15A, 0x164, 0x17D, 0x179, 0x423, 0x424, 0x426, 0x427,// f0_
                0x428, 0x429, 0x42A, 0x42B, 0x42C, 0x42D, 0x161, 0x42E,	// f8_
                0x15B, 0x165, 0x17E, 0x17A, 0x42F, 0x404, 0x454, 0x141,	// 08_
                0x431, 0x104, 0x432, 0xA7, 0x433, 0x434, 0x15E, 0x436,	// 10_
                0x437, 0x438, 0x439, 0x17B, 0xB0, 0xB1, 0x43A, 0x142,	// 18_
                0x43B, 0xB5, 0x43C, 0x43D, 0x43F, 0x105, 0x15F, 0x442,	// 20_
                0x13D, 0x444, 0x13E, 0x17C, 0x154, 0xC1, 0xC2, 0x102,	// 28_
                0xC4, 0x139, 0x106, 0xC7, 0x10C, 0xC9, 0x118, 0xCB,		// 30_
                0x11A, 0xCD, 0xCE, 0x10E, 0xD0, 0x143, 0x147, 0xD3,		// 38_
                0xD4, 0x150, 0xD6, 0x446, 0x158, 0x16E, 0xDA, 0x170,	// 40_ 
                0xDC, 0xDD, 0x162, 0xDF, 0x155, 0xE1, 0xE2, 0x103,		// 48_
                0xE4, 0x13A, 0x107, 0xE7, 0x10D, 0xE9, 0x119, 0xEB,		// 50_
                0x11B, 0xED, 0xEE, 0x10F, 0xF0, 0x144, 0x148, 0xF3,		// 58_
                0xF4, 0x151, 0xF6, 0x447, 0x159, 0x16F, 0xFA, 0x171,	// 60_
                0xFC, 0xFD, 0x163, 0xEF};								// 68_

        /// <summary>
        /// Parallel to SpecUse: both arrays hold 56 entries, and the code point at each index maps
        /// to the SpecUse byte at the same index.
        /// </summary>
        private static UInt16[] SpecUniChar = {	// 2018, 2019, ... +9837
            0x2018, 0x2019, 0x201B, 0x2032, 0x201A, 0x201C, 0x201D, 0x201F,
            0x2033, 0x212E, 0x2039, 0x203A, 0x20F0,
            0x410, 0x412, 0x415, 0x41C, 0x41D, 0x41E, 0x400, 0x401, 0x405, 0x406, 0x407, 0x408, 0x420, 0x421,
            0x422, 0x425, 0x430, 0x435, 0x43E, 0x440, 0x441, 0x443, 0x445,
            0x450, 0x451, 0x455, 0x456, 0x457, 0x458, 0xC8, 0xCA, 0xE8, 0xEA,
            0x448, 0xA9, 0xAE, 0xB2, 0xB3, 0xBA, 0xB9, 0xAA, 0xB7, 0x09
        };

        private static byte[] SpecUse = {	// přiřazení 0 je znak převzat přímo
            0x27, 0x27, 0x27, 0x27, 0x2C, 0x22, 0x22, 0x22,
            0x22, 0x65, 0x3C, 0x3E, 0x2A,
            0x41, 0x42, 0x45, 0x4D, 0x48, 0x4F, 0xC9, 0xCB,
            0x53, 0x49, 0x1F,
            0x4A, 0x50, 0x43, 0x54, 0x58,
            0x61, 0x65, 0x6F, 0x70, 0x63, 0x79, 0x78, 0xE9,
            0xEB, 0x73, 0x69, 0xFF,
            0x6A, 0xC9, 0xCC, 0xE9, 0xEC,
            0x60, 0x43, 0x52, 0x32, 0x33, 0x30, 0x31, 0x61,
            0x0D, 0x0D
        };

        /// <summary>
        /// Convert unicode char to font 1 number, abul from CIENine
        /// </summary>
        /// <param name="unicode"></param>
        /// <returns></returns>
        public static byte UnicodeToFont1(int unicode)
        {
            // Any code point not handled below gives this default of 0x20.
            byte code = 0x20;

            // Code points from 0x20 to 0x7B pass through unchanged.
            if (unicode >= 0x20 && unicode < 0x7C)
            {
                code = (byte)unicode;
            }
            else
            {
                // A linear search in which the table index gives the code. Indices below 0x20 are
                // used as they are, and higher ones are shifted up by 0x5C. So index 0x20 gives
                // 0x7C, and the last index, 163, gives 255.
                for (int i = 0; i < UniTab.Length; i++)
                {
                    if (unicode == UniTab[i])
                    {
                        code = (byte)i;

                        if (i >= 0x20)
                        {
                            code += 0x7C - 0x20;
                        }

                        break;
                    }
                }

                // This search runs even after a UniTab hit, so a code point present in both tables
                // would take the SpecUse value.
                for (int i = 0; i < SpecUniChar.Length; i++)
                {
                    if (unicode == SpecUniChar[i])
                    {
                        code = SpecUse[i];
                        break;
                    }
                }
            }

            // Test if not invalid
            switch (unicode)
            {
                // These three code points always give 0x20, overriding any table match.
                case 0x2026:
                case 0x2116:
                case 0x2122:
                    code = 0x20;
                    break;
            }

            return code;
        }
    }
}
