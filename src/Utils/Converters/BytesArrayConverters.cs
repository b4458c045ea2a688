namespace VeldeLia.Utils.Converters;

/// <summary>
/// Reads the values of BLE characteristics. GATT values are little-endian (Bluetooth Core Specification, Vol 3 Part G 3.3.3.5),
/// as the calibration date the Stick deserializer reads with BitConverter.ToInt32 also shows.
/// </summary>
public static class BytesArrayConverters
{
    /// <summary>
    /// Hexadecimal text of <paramref name="length"/> bytes from <paramref name="start"/>, bytes joined by '-' (e.g. "1A-2B").
    /// </summary>
    public static string ConvertBytesArrayToString(this byte[] bytes, int start, int length)
    {
        return BitConverter.ToString(bytes, start, length);
    }

    /// <summary>
    /// Unsigned 16-bit little-endian value of the first two bytes (a single byte is its value).
    /// </summary>
    public static ushort ConvertBytesArrayToUInt16(this byte[] bytes)
    {
        return (ushort)ReadLittleEndian(bytes, 2);
    }

    /// <summary>
    /// Unsigned 32-bit little-endian value of the first four bytes (shorter values are read as they are).
    /// </summary>
    public static uint ConvertBytesArrayToUInt32(this byte[] bytes)
    {
        return (uint)ReadLittleEndian(bytes, 4);
    }

    private static ulong ReadLittleEndian(byte[] bytes, int size)
    {
        ulong value = 0;
        for (int i = Math.Min(size, bytes.Length) - 1; i >= 0; i--)
            value = (value << 8) | bytes[i];
        return value;
    }
}
