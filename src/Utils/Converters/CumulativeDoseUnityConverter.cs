using System.Globalization;
using VeldeLia.Utils.Units;

namespace VeldeLia.Utils.Converters;

/// <summary>
/// Text of a measure's dose (µSv) in the measure lists, e.g. "1,25 mSv".
/// </summary>
public class CumulativeDoseUnityConverter : IValueConverter
{
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        if (value is not double dose)
            return string.Empty;

        var (unitValue, unitString) = dose.SetCumulativeDoseUnity();
        return $"{unitValue} {unitString}";
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
        throw new NotSupportedException();
    }
}
