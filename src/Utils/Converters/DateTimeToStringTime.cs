using System.Globalization;

namespace VeldeLia.Utils.Converters;

/// <summary>
/// Time of day of a date (HH:mm:ss), e.g. the start of the running OpenRadiation series.
/// </summary>
public class DateTimeToStringTime : IValueConverter
{
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        return value is DateTime dateTime ? dateTime.ToString("HH:mm:ss", culture) : string.Empty;
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
        throw new NotSupportedException();
    }
}
