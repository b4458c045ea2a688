using System.Globalization;

namespace VeldeLia.Utils.Converters;

/// <summary>
/// Colour of a regulation area from its hex text (Measure.ColorCumulativeDose, the view models' MeasureColor); no text gives transparent.
/// </summary>
public class StringToColorConverter : IValueConverter
{
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        return value is string color && !string.IsNullOrEmpty(color) ? Color.FromArgb(color) : Colors.Transparent;
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
        throw new NotSupportedException();
    }
}
