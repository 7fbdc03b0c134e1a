using System;

namespace Quick
{
    /// <summary>
    /// Bluetooth helpers shared by Form1 and HealthThermometer.
    /// </summary>
    public static class Common
    {
        public enum ConvType
        {
            IEEE_11073_32bit_float
        }

        /// <summary>
        /// Places a 16-bit short UUID such as "1809" on the Bluetooth base UUID.
        /// </summary>
        public static Guid CreateFullUUID(string shortUuid)
        {
            return new Guid("0000" + shortUuid + "-0000-1000-8000-00805F9B34FB");
        }

        /// <summary>
        /// IEEE 11073 32-bit FLOAT: 4 bytes little-endian, the low 24 bits a signed mantissa and
        /// the high byte a signed base-10 exponent. 6F 01 00 FF is 367 x 10^-1 = 36.7.
        /// </summary>
        public static float ConvertToFloat(byte[] bytes, ConvType type)
        {
            int raw = BitConverter.ToInt32(bytes, 0);
            int mantissa = (raw << 8) >> 8;
            int exponent = raw >> 24;
            return (float)(mantissa * Math.Pow(10, exponent));
        }
    }
}
