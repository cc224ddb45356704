namespace obtarix.framework.Conversion
{
    /// <summary>
    /// Byte order of multi-byte numbers.
    /// </summary>
    public enum Endianness
    {
        LittleEndian,
        BigEndian
    }
}
