/*
 * Exercises CieMessageClass with no connection. Frames are built by its writer and then fed back:
 * to CheckForMessageUniversal, to see how it cuts frames out of a byte buffer; to DecodeMessage,
 * to see that fields survive a round trip; and to PackData and UnpackData, to see the run coding
 * of a 480-byte map. As the asserts show, a frame is a 5-byte header ending in the big-endian
 * lengthW, then the payload, then one checksum byte. The checksum makes the low byte of the sum of
 * all bytes 0xFF, and lengthW counts the whole frame.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Xunit;

namespace Talvavio.Tests
{
    /// <summary>
    /// Framing, encoding and packing rules of CieMessageClass.
    /// </summary>
    public class ProtocolTests
    {
        /// <summary>
        /// A version response frame (7 bytes) built by the project's writer; both addresses are
        /// non-zero so that no shifted view of it reads as a short length.
        /// </summary>
        internal static byte[] VersionResponseFrame(byte version)
        {
            // lengthW 7 is the 5-byte header, the one version byte and the checksum.
            Header header = new Header
            {
                destinationAddress = COMMUNICATION_ADDRESS.COMMUNICATION_ADDRESS_DISPLAY,
                sourceAddress = COMMUNICATION_ADDRESS.COMMUNICATION_ADDRESS_SYSTEM,
                frameControl = MESSAGE_FC.MESSAGE_FC_REMOTE_DISPLAY_COMPATIBILITY_VERSION_RESP,
                lengthW = 7,
            };
            CieMessageClass message = new CieMessageClass();
            message.WriteStructureToList(header, new RemoteDisplayVersionCheckResponse { remoteDisplayCompatibilityVersion = version });
            return message.ToArray();
        }

        /// <summary>
        /// incoming is passed by ref because the method takes the bytes it consumes out of the
        /// buffer; the frame comes back through an object and is cast here to byte[].
        /// </summary>
        private static bool Check(ref List<byte> incoming, out byte[] frame)
        {
            object m = null;
            bool found = CieMessageClass.CheckForMessageUniversal("test", ref incoming, ref m);
            frame = (byte[])m;
            return found;
        }

        [Fact]
        public void CheckForMessage_FrameSplitOverTwoReads_WaitsThenReturnsIt()
        {
            byte[] frame = VersionResponseFrame(2);
            // Six of the seven bytes: the frame is not yet complete.
            List<byte> incoming = frame.Take(6).ToList();

            Assert.False(Check(ref incoming, out _));
            // The partial bytes must stay untouched, so the next read can complete the frame.
            Assert.Equal(frame.Take(6), incoming);

            incoming.AddRange(frame.Skip(6));
            // Once the last byte arrives, the whole frame is returned and the buffer is left
            // empty.
            Assert.True(Check(ref incoming, out byte[] found));
            Assert.Equal(frame, found);
            Assert.Empty(incoming);
        }

        [Fact]
        public void CheckForMessage_TwoFramesInOneRead_ReturnsBothInOrder()
        {
            byte[] first = VersionResponseFrame(2);
            byte[] second = VersionResponseFrame(0xFF);
            // Two frames back to back, as a single read can deliver them.
            List<byte> incoming = first.Concat(second).ToList();

            Assert.True(Check(ref incoming, out byte[] a));
            Assert.True(Check(ref incoming, out byte[] b));
            // The third call finds nothing, because both frames have already been taken.
            Assert.False(Check(ref incoming, out _));
            Assert.Equal(first, a);
            Assert.Equal(second, b);
            Assert.Empty(incoming);
        }

        /// <summary>
        /// Bytes before a good frame are dropped one at a time, whether they fail the checksum (a
        /// frame with its checksum byte changed) or declare a length above MAX_MESSAGE_SIZE (a
        /// header claiming 541 bytes), and the good frame is found in the same call.
        /// </summary>
        [Theory]
        [InlineData("badChecksum")]
        [InlineData("oversized")]
        public void CheckForMessage_GarbageBeforeFrame_DroppedAndFrameFound(string garbage)
        {
            byte[] good = VersionResponseFrame(2);
            byte[] prefix;
            if (garbage == "badChecksum")
            {
                prefix = VersionResponseFrame(2);
                // Raising the checksum byte by one moves the low byte of the sum off 0xFF, so the
                // frame fails its check.
                prefix[prefix.Length - 1]++;
            }
            else
            {
                ushort oversized = CieMessageClass.MAX_MESSAGE_SIZE + 1;
                // A 5-byte prefix: the good frame's first three header bytes, then 541 big-endian
                // as 0x02, 0x1D, a length above the limit.
                prefix = good.Take(3).Concat(new byte[] { (byte)(oversized >> 8), (byte)oversized }).ToArray();
            }
            List<byte> incoming = prefix.Concat(good).ToList();

            // A single call drops the prefix and still returns the good frame after it.
            Assert.True(Check(ref incoming, out byte[] found));
            Assert.Equal(good, found);
            Assert.Empty(incoming);
        }

        /// <summary>
        /// Fixed-size message with int-based enums and ushorts: lengthW matches the frame, ushorts
        /// go big-endian in declaration order, and DecodeMessage gives back every field.
        /// </summary>
        [Fact]
        public void WriteAndDecode_FindEventRequest_RoundTrips()
        {
            // lengthW 14 is the 5-byte header, 8 payload bytes and the checksum.
            Header header = new Header
            {
                destinationAddress = COMMUNICATION_ADDRESS.COMMUNICATION_ADDRESS_SYSTEM,
                sourceAddress = COMMUNICATION_ADDRESS.COMMUNICATION_ADDRESS_MASTERS,
                frameControl = MESSAGE_FC.MESSAGE_FC_FIND_EVENT,
                lengthW = 14,
            };
            FindEventRequest request = new FindEventRequest
            {
                networkAddressWord = 0x1234,
                displayType = EVENT_TYPE_DISPLAY.EVENT_TYPE_DISPLAY_ALARM,
                listingType = EVENT_TYPE_LISTING.EVENT_TYPE_LISTING_ERROR,
                stateType = ACTIVE_STATE_TYPE.ACTIVE_STATE_TYPE_TEST,
                startEventId = 0xABCD,
                flags = FindEventRequestFlags.searchBackwards | FindEventRequestFlags.stopOnOldestEvent,
            };
            CieMessageClass message = new CieMessageClass();
            message.WriteStructureToList(header, request);
            byte[] frame = message.ToArray();

            Assert.Equal(header.lengthW, frame.Length);
            // After the header's length bytes 0x00, 14 come the ushorts with the high byte first,
            // each int-based enum as a single byte (1, 2, 4), and the flags as one byte, 0x09.
            Assert.Equal(new byte[] { 0x42, 0x00, 0x34, 0x00, 14, 0x12, 0x34, 1, 2, 4, 0xAB, 0xCD, 0x09 }, frame.Take(13));
            // Taken over all 14 bytes, checksum included.
            Assert.Equal(0xFF, frame.Sum(b => b) & 0xFF);

            Header decodedHeader = new Header();
            object data = null;
            Assert.True(CieMessageClass.DecodeMessage("test", frame, ref decodedHeader, ref data));
            Assert.Equal(header, decodedHeader);
            FindEventRequest decoded = Assert.IsType<FindEventRequest>(data);
            // The decoder fills checkSum from the frame, so the expected struct gets the same byte
            // before the fields are compared.
            request.checkSum = frame[frame.Length - 1];
            Assert.Equal(request, decoded);
        }

        /// <summary>
        /// Variable-size text: the frame is as long as the text makes it, and the decoded text
        /// stops before the checksum.
        /// </summary>
        [Fact]
        public void WriteAndDecode_RemoteDisplayDataWithVariableText_RoundTrips()
        {
            // 0x96 is above 0x7F, so the text must round-trip as raw bytes rather than through an
            // ASCII encoding.
            byte[] text = { 0x50, 0x4F, 0x96, 0x41, 0x52 };
            Header header = new Header
            {
                destinationAddress = COMMUNICATION_ADDRESS.COMMUNICATION_ADDRESS_DISPLAY,
                sourceAddress = COMMUNICATION_ADDRESS.COMMUNICATION_ADDRESS_SYSTEM,
                frameControl = MESSAGE_FC.MESSAGE_FC_REMOTE_DISPLAY_DATA,
                lengthW = (ushort)(5 + 12 + text.Length + 1),
            };
            RemoteDisplayData item = new RemoteDisplayData
            {
                position = 3,
                positionId = 0x77,
                type = REMOTE_DISPLAY_TYPE.REMOTE_DISPLAY_TYPE_LINE,
                font = 1,
                left = 0x0102,
                top = 20,
                right = 0x0300,
                bottom = 40,
                text = text,
            };
            CieMessageClass message = new CieMessageClass();
            message.WriteStructureToList(header, item);
            byte[] frame = message.ToArray();
            Assert.Equal(header.lengthW, frame.Length);

            Header decodedHeader = new Header();
            object data = null;
            Assert.True(CieMessageClass.DecodeMessage("test", frame, ref decodedHeader, ref data));
            Assert.Equal(header, decodedHeader);
            RemoteDisplayData decoded = Assert.IsType<RemoteDisplayData>(data);
            // Exactly five bytes: the decoder takes the text from the frame length and stops
            // before the checksum.
            Assert.Equal(text, decoded.text);
            Assert.Equal((item.position, item.positionId, item.type, item.font, item.left, item.top, item.right, item.bottom),
                (decoded.position, decoded.positionId, decoded.type, decoded.font, decoded.left, decoded.top, decoded.right, decoded.bottom));
            Assert.Equal(frame[frame.Length - 1], decoded.checkSum);
        }

        /// <summary>
        /// A uint field is written big-endian in four bytes, as the reader reads it.
        /// </summary>
        [Fact]
        public void WriteAndDecode_EventInfoResponseWithUint_RoundTrips()
        {
            // 5 + 8 + 82 + 14 + 2 + 1 = 112: the header, the fixed fields including the 4-byte
            // dateTime, both padded texts, the user text with its zero, and the checksum.
            Header header = new Header { frameControl = MESSAGE_FC.MESSAGE_FC_EVENT_INFO_RESP, lengthW = 5 + 8 + 82 + 14 + 2 + 1 };
            EventInfoResponse item = new EventInfoResponse
            {
                position = 7,
                dateTime = 0x12345678,
                eventText = new byte[82],
                addressText = new byte[14],
                eventUserText = new byte[] { 0x41, 0 },
            };
            CieMessageClass message = new CieMessageClass();
            message.WriteStructureToList(header, item);
            byte[] frame = message.ToArray();
            Assert.Equal(header.lengthW, frame.Length);
            // Bytes 8 to 11, after the header and three payload bytes, hold 0x12345678 with its
            // highest byte first.
            Assert.Equal(new byte[] { 0x12, 0x34, 0x56, 0x78 }, frame.Skip(8).Take(4));

            Header decodedHeader = new Header();
            object data = null;
            Assert.True(CieMessageClass.DecodeMessage("test", frame, ref decodedHeader, ref data));
            EventInfoResponse decoded = Assert.IsType<EventInfoResponse>(data);
            Assert.Equal((item.position, item.dateTime), (decoded.position, decoded.dateTime));
        }

        /// <summary>
        /// Packs a 480-byte map, checks it shrank with lengthW and the PACKED flag, then unpacks it
        /// and checks the map, lengthW and type come back.
        /// </summary>
        private static byte[] PackAndUnpack(byte[] map)
        {
            // 487 bytes: the header, one type byte, the 480-byte map and the checksum.
            Header header = new Header { lengthW = 5 + 1 + 480 + 1 };
            ACTIVE_STATE_TYPE type = ACTIVE_STATE_TYPE.ACTIVE_STATE_TYPE_ERROR;
            // The map is cloned because PackData rewrites data through its ref parameter, and the
            // untouched map is needed for the final comparison.
            byte[] data = (byte[])map.Clone();

            CieMessageClass.PackData(ref header, ref data, ref type);
            byte[] packed = data;
            Assert.True(packed.Length < 480);
            Assert.Equal(5 + 1 + packed.Length + 1, header.lengthW);
            // PackData ORs PACKED into the type; UnpackData takes it out again, as checked below.
            Assert.Equal(ACTIVE_STATE_TYPE.ACTIVE_STATE_TYPE_ERROR | ACTIVE_STATE_TYPE.ACTIVE_STATE_TYPE_PACKED, type);

            CieMessageClass.UnpackData(ref header, ref data, ref type);
            Assert.Equal(map, data);
            Assert.Equal(5 + 1 + 480 + 1, header.lengthW);
            Assert.Equal(ACTIVE_STATE_TYPE.ACTIVE_STATE_TYPE_ERROR, type);
            return packed;
        }

        [Fact]
        public void PackUnpack_LiteralPackCharacter_Survives()
        {
            const byte P = CieMessageClass.PACK_CHARACTER;
            byte[] map = new byte[480];
            map[10] = P;
            map[20] = P;
            map[21] = P;
            map[22] = P;
            map[23] = 5;
            map[479] = P;

            byte[] packed = PackAndUnpack(map);

            // Each literal is escaped as a doubled PACK_CHARACTER, never as a run.
            Assert.Equal(new byte[] { P, 0, 7, P, P, P, 0, 6, P, P, P, P, P, P, 5, P, 0, 255, P, 0, 194, P, P }, packed);
        }

        [Fact]
        public void PackUnpack_RunOver258_SplitAndRestored()
        {
            byte[] map = new byte[480];
            // 300 sevens, then 180 zeros at the end of the map.
            for (int i = 0; i < 300; i++)
            {
                map[i] = 7;
            }

            byte[] packed = PackAndUnpack(map);

            // 300 = 258 + 42, then 180 zeros; each count byte is the run length minus 3.
            const byte P = CieMessageClass.PACK_CHARACTER;
            Assert.Equal(new byte[] { P, 7, 255, P, 7, 39, P, 0, 177 }, packed);
        }
    }
}
