using System;
using System.Text;

namespace Talvavio
{
    /// <summary>
    /// Conversions shared by the protocol and the views.
    /// </summary>
    public static class Common
    {
        /// <summary>
        /// Wire byte of an enum value.
        /// </summary>
        public static byte GetByteFromEnum(object value)
        {
            return Convert.ToByte(value);
        }

        /// <summary>
        /// 1 when any bit of flag is set in value, else 0.
        /// </summary>
        public static int GetFlag(Enum value, Enum flag)
        {
            return GetFlag(value, Convert.ToByte(flag));
        }

        public static int GetFlag(Enum value, byte flag)
        {
            return (Convert.ToByte(value) & flag) != 0 ? 1 : 0;
        }

        /// <summary>
        /// Text of a zero-terminated byte field.
        /// </summary>
        public static string GetString(byte[] data)
        {
            if (data == null)
            {
                return "";
            }
            int length = Array.IndexOf(data, (byte)0);
            return Encoding.Latin1.GetString(data, 0, length < 0 ? data.Length : length).TrimEnd();
        }

        public static string RemoveCrAndTab(string text)
        {
            return text?.Replace("\r", "").Replace("\n", " ").Replace("\t", " ");
        }

        /// <summary>
        /// Bit 0 becomes bit 7 and so on.
        /// </summary>
        public static byte ReverseBits(byte value)
        {
            byte result = 0;
            for (int i = 0; i < 8; i++)
            {
                result = (byte)((result << 1) | ((value >> i) & 1));
            }
            return result;
        }

        public static ushort ReverseBytesWord(ushort value)
        {
            return CieMessageClass.ReverseBytes(value);
        }
    }

    public static class Extentions
    {
        public static byte ToByte(this Enum value)
        {
            return Convert.ToByte(value);
        }

        public static byte ToByte(this bool value)
        {
            return (byte)(value ? 1 : 0);
        }
    }
}
