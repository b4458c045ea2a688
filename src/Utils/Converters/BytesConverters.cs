namespace VeldeLia.Utils.Converters;

/// <summary>
/// Byte array helpers.
/// </summary>
public static class BytesConverters
{
    /// <summary>
    /// The bytes of <paramref name="first"/> followed by those of <paramref name="second"/>.
    /// </summary>
    public static byte[] ConcatBytesArray(byte[] first, byte[] second)
    {
        var result = new byte[first.Length + second.Length];
        first.CopyTo(result, 0);
        second.CopyTo(result, first.Length);
        return result;
    }
}
