namespace obtarix.framework.Conversion
{
    /// <summary>
    /// Converts numbers to bytes and back in the byte order a subclass gives.
    /// </summary>
    public abstract class EndianBitConverter
    {
        public abstract Endianness Endianness { get; }

        public abstract bool IsLittleEndian();

        protected abstract void CopyBytesImpl(long value, int bytes, byte[] buffer, int index);

        protected abstract long FromBytes(byte[] buffer, int startIndex, int bytesToConvert);

        public byte[] GetBytes(short value)
        {
            return GetBytes(value, 2);
        }

        public byte[] GetBytes(int value)
        {
            return GetBytes(value, 4);
        }

        public byte[] GetBytes(long value)
        {
            return GetBytes(value, 8);
        }

        byte[] GetBytes(long value, int bytes)
        {
            byte[] buffer = new byte[bytes];
            CopyBytesImpl(value, bytes, buffer, 0);
            return buffer;
        }

        /// <summary>
        /// The cast gives back the sign that FromBytes does not extend.
        /// </summary>
        public short ToInt16(byte[] value, int startIndex)
        {
            return (short)FromBytes(value, startIndex, 2);
        }

        public int ToInt32(byte[] value, int startIndex)
        {
            return (int)FromBytes(value, startIndex, 4);
        }

        public long ToInt64(byte[] value, int startIndex)
        {
            return FromBytes(value, startIndex, 8);
        }
    }
}
