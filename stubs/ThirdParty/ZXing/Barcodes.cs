// Stand-in for ZXing.Net.Maui and ZXing.Net.Maui.Controls (not served here). A camera is a device: CameraBarcodeReaderView detects
// nothing by itself; a test or the host raises BarcodesDetected with SendBarcodesDetected(values), as if the camera had read them.
using System;
using System.Linq;
using Microsoft.Maui.Controls;
using ZXing.Net.Maui;

namespace ZXing.Net.Maui
{
    /// <summary>The kinds of code the camera looks for; the app asks for all of them.</summary>
    [Flags]
    public enum BarcodeFormat { }

    public static class BarcodeFormats
    {
        /// <summary>
        /// ~0 sets every bit. ZXing.Net.Maui's BarcodeFormat names each format, but this empty enum
        /// names none.
        /// </summary>
        public const BarcodeFormat All = (BarcodeFormat)~0;
    }

    /// <summary>The formats and rotation are the camera's to apply; Multiple says whether one detection gives every code read.</summary>
    public record BarcodeReaderOptions
    {
        public bool AutoRotate { get; init; }
        public BarcodeFormat Formats { get; init; }
        public bool Multiple { get; init; }
    }

    public class BarcodeResult
    {
        public BarcodeResult(string value) => Value = value;

        public string Value { get; }
    }

    public class BarcodeDetectionEventArgs : EventArgs
    {
        public BarcodeDetectionEventArgs(BarcodeResult[] results) => Results = results;

        public BarcodeResult[] Results { get; }
    }
}

namespace ZXing.Net.Maui.Controls
{
    public class CameraBarcodeReaderView : View
    {
        public BarcodeReaderOptions Options { get; set; } = new();

        public event EventHandler<BarcodeDetectionEventArgs> BarcodesDetected;

        /// <summary>The camera read these codes: raises BarcodesDetected with them (only the first unless Options.Multiple).</summary>
        public void SendBarcodesDetected(params string[] values)
        {
            var results = values.Take(Options?.Multiple == true ? values.Length : 1).Select(value => new BarcodeResult(value)).ToArray();
            BarcodesDetected?.Invoke(this, new BarcodeDetectionEventArgs(results));
        }
    }
}
