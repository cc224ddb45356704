namespace obtarix.framework.Conversion
{
    /// <summary>
    /// There are two most popular byte ordering schemes, big endian and little endian. 
    /// In big endian computers, multi-byte integers are stored with the most significant byte first, 
    /// and then proceeding to the least signif icant byte, 
    /// e.g. in hex the number 0x12345678 would be stored in these four bytes: 12 34 56 78. 
    /// The ordering is straightforward and corresponds to the way we write numbers. 
    /// This scheme is used by Apple Macintosh, Sun SPARC, Java VM, Internet TCP/IP, and other computer systems. 
    /// 
    /// Little endian is a storage pattern in which the least signif icant byte comes first,and then proceeding 
    /// through to the most signif icant byte, e.g. in hex the number 0x12345678 would be stored in four bytes: 
    /// 78 56 34 12. This scheme is implemented in IBM PC, DEC VAX, and Intel x86 systems. 
    /// </summary>
    public sealed class LittleEndianBitConverter : EndianBitConverter
    {
        public LittleEndianBitConverter() { }

        public sealed override Endianness Endianness
        {
            get { return Endianness.LittleEndian; }
        }

        public sealed override bool IsLittleEndian()
        {
            return true;
        }

        #region Private Methods; Bit Conversion Methods

        /// <summary>
        /// Writes the low byte first, so 0x1234 with bytes 2 gives buffer[index]=0x34 and
        /// buffer[index+1]=0x12. Bits above the requested width are dropped.
        /// </summary>
        protected override void CopyBytesImpl(long value, int bytes, byte[] buffer, int index)
        {
            for (int i = 0; i < bytes; i++)
            {
                buffer[index + i] = (byte)(value & 0xFF);
                value >>= 8;
            }
        }

        /// <summary>
        /// Reads from the last byte back to the first, so the last byte ends up most significant
        /// and 34 12 gives 0x1234. There is no sign extension, so FF FF reads as 65535.
        /// </summary>
        protected override long FromBytes(byte[] buffer, int startIndex, int bytesToConvert)
        {
            long ret = 0;
            for (int i = 0; i < bytesToConvert; i++)
            {
                ret = (ret << 8) | buffer[startIndex + bytesToConvert - 1 - i];
            }
            return ret;
        }

        #endregion
    }
}
