/// <summary>
/// Bytes handed between C# and Lua (SC_API's proto files); Lua reads them as text through ToString.
/// </summary>
public class ByteArray
{
    public byte[] data;

    public ByteArray(byte[] data)
    {
        this.data = data;
    }

    public override string ToString()
    {
        return System.Text.Encoding.UTF8.GetString(data);
    }
}
