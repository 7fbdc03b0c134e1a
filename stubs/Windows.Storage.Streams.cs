// Stand-in for WinRT's Windows.Storage.Streams: a byte buffer as the Bluetooth LE stand-in hands
// it over, and the DataReader that copies it out. Not Microsoft's code.
using System;

namespace Windows.Storage.Streams
{
    public interface IBuffer
    {
        uint Length { get; }
    }

    internal class ByteBuffer : IBuffer
    {
        internal readonly byte[] Bytes;

        internal ByteBuffer(byte[] bytes)
        {
            Bytes = bytes;
        }

        public uint Length
        {
            get { return (uint)Bytes.Length; }
        }
    }

    public class DataReader
    {
        private readonly ByteBuffer buffer;

        private DataReader(ByteBuffer buffer)
        {
            this.buffer = buffer;
        }

        public static DataReader FromBuffer(IBuffer buffer)
        {
            return new DataReader((ByteBuffer)buffer);
        }

        public void ReadBytes(byte[] value)
        {
            Array.Copy(buffer.Bytes, value, value.Length);
        }
    }
}
