namespace obtarix.framework.Conversion
{
    /// <summary>
    ///   Converts base data types to an array of bytes, and an array of bytes to base 
    ///   data types using the BigEndian convention.
    /// </summary>
    public sealed class BigEndianBitConverter : EndianBitConverter
    {
        public BigEndianBitConverter() { }
        public sealed override Endianness Endianness
        {
            get { return Endianness.BigEndian; }
        }
        public sealed override bool IsLittleEndian()
        {
            return false;
        }


        #region Private Methods; Bit Conversion Methods
        /// <summary>
        /// Writes the low byte last and works back toward index, so 0x1234 with bytes 2 gives
        /// buffer[index]=0x12 and buffer[index+1]=0x34. Bits above the requested width are dropped.
        /// </summary>
        protected override void CopyBytesImpl(long value, int bytes, byte[] buffer, int index)
        {
            int endOffset = index + bytes - 1;

            for (int i = 0; i < bytes; i++)
            {
                buffer[endOffset - i] = (byte)(value & 0xFF);
                value >>= 8;
            }
        }
        /// <summary>
        /// There is no sign extension: two bytes FF FF read back as 65535, not -1.
        /// </summary>
        protected override long FromBytes(byte[] buffer, int startIndex, int bytesToConvert)
        {
            long ret = 0;
            for (int i = 0; i < bytesToConvert; i++)
            {
                ret = (ret << 8) | buffer[startIndex + i];
            }
            return ret;
        }
        #endregion
    }
}
