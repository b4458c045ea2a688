/*
 * Routes a comma-separated USB text frame to the stick or GM deserializer by its field count and
 * last-field prefix, and forwards raw byte frames to a separate deserializer.
 */
namespace VeldeLia.Sensors.Trames.TramesUsb;

public class TrameUsbDeserializerSelector
{
    public static TrameUsbDeserializerSelector Instance { get; } = new();

    /// <summary>
    /// Selection of frame based on length ans ending of frames
    /// </summary>
    /// <param name="trame"></param>
    public void DeserializeUsbTrame(string trame)
    {
        int index = trame.IndexOf("C1", StringComparison.Ordinal);
        // Text before the first "C1" is cut off. Without "C1", the frame stays as it is and fails
        // the prefix check.
        if (index > 0)
        {
            trame = trame.Substring(index);
        }

        if (trame.StartsWith("C1,", StringComparison.Ordinal))
        {
            string[] tab = trame.Split(',');
            // Ten fields go to the stick reader and nine to the GM reader, each only when the last
            // field begins with "1C". Other frames are ignored, and a last field under two
            // characters throws.
            if (tab.Length == 10)
            {
                if (tab[9][0] + "" + tab[9][1] == "1C")
                {
                    TrameVallatraStickUsbDeserializer.Instance.DeserializeVallatraStickUsbTrame(tab);
                }
            }
            if (tab.Length == 9)
            {
                if (tab[8][0] + "" + tab[8][1] == "1C")
                {
                    TrameVallatraGmUsbDeserializer.Instance.DeserializeVallatraGmTrame(tab);
                }
            }
        }
    }

    public void DeserializeVallatraGmUsbTrame(byte[] trame)
    {
        TrameVallatraGmUsbUsbDeserializer.Instance.DeserializeVallatraStickUsbTrame(trame);
    }
}
