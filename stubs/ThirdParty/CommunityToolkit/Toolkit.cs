// Stand-in for CommunityToolkit.Maui's FileSaver, KeyboardExtensions, InvertedBoolConverter and Options (not served here). The file saver
// asks no one: it writes the stream into the folder the host gives (environment variable MAUI_SAVE_DIR, else the temp folder).
using System;
using System.Globalization;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Maui.Controls;

[assembly: XmlnsDefinition("http://schemas.microsoft.com/dotnet/2022/maui/toolkit", "CommunityToolkit.Maui.Converters")]

namespace CommunityToolkit.Maui
{
    /// <summary>What UseMauiCommunityToolkit lets the app set; snackbars are recorded on every platform here, so the setting is not kept.</summary>
    public class Options
    {
        public void SetShouldEnableSnackbarOnWindows(bool value) { }
    }
}

namespace CommunityToolkit.Maui.Storage
{
    public record FileSaverResult(string FilePath, Exception Exception);

    public interface IFileSaver
    {
        Task<FileSaverResult> SaveAsync(string fileName, Stream stream, CancellationToken cancellationToken = default);
    }

    public sealed class FileSaver : IFileSaver
    {
        public static IFileSaver Default { get; } = new FileSaver();

        /// <summary>Writes the rest of the stream to fileName in the save folder (replacing a file of that name) and gives its path.</summary>
        public async Task<FileSaverResult> SaveAsync(string fileName, Stream stream, CancellationToken cancellationToken = default)
        {
            try
            {
                var folder = Environment.GetEnvironmentVariable("MAUI_SAVE_DIR");
                folder = string.IsNullOrEmpty(folder) ? Path.GetTempPath() : folder;
                Directory.CreateDirectory(folder);
                var path = Path.Combine(folder, Path.GetFileName(fileName));
                await using (var file = File.Create(path))
                    await stream.CopyToAsync(file, cancellationToken);
                return new FileSaverResult(path, null);
            }
            catch (Exception e)
            {
                return new FileSaverResult(null, e);
            }
        }
    }
}

namespace CommunityToolkit.Maui.Core.Platform
{
    public static class KeyboardExtensions
    {
        /// <summary>Whether the soft keyboard shows: there is none here.</summary>
        public static bool IsSoftKeyboardShowing(this VisualElement targetView) => false;
    }
}

namespace CommunityToolkit.Maui.Converters
{
    public class InvertedBoolConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture) => !(bool)value;
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => !(bool)value;
    }
}
