/*
 * Packed layouts for reading one stored event by position: a request with address, position and
 * checksum, and a reply with time, listing type and fixed-length text fields. Alongside them are a
 * message holding only a checksum and a 13/3-bit split of a 16-bit event id.
 */
using System.Runtime.InteropServices;
namespace Talvavio
{
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct EmptyMessage
    {
        public byte checkSum;
    }
    //------------------------------------------------------------------------------
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct EventIdUnpacked
    {
        /// <summary>
        /// 13 + 3 = 16 bits, so position ranges from 0 to 8191 and cycle from 0 to 7.
        /// </summary>
        [Bits(13)] public ushort position; // 13
        [Bits(3)] ushort cycle; // 3
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct EventInfoRequest
    {
        public byte extendedAddress;
        public ushort position;
        public byte checkSum;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct EventInfoResponse
    {
        public byte extendedAddress;
        public ushort position;
        public uint dateTime;
        public byte eventListingType;	/* EventListing */
        [Size(82)] public byte[] eventText;
        [Size(14)] public byte[] addressText;
        [Size(162, true)] public byte[] eventUserText;
        public byte checkSum;
    }
    //------------------------------------------------------------------------------
}
