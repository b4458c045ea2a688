using System.Globalization;

namespace VeldeLia.Utils.Converters;

/// <summary>
/// The opposite of a bool (e.g. IsVisible while a measure is not sent).
/// </summary>
public class InvertedBoolConverter : IValueConverter
{
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        return value is not true;
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
        throw new NotSupportedException();
    }
}
