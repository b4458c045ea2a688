/*
 * Backs the background noise setting page. The stored value is formatted for display, each edit of
 * the new-value entry is filtered and clamped, and saving parses the entry, writes it to the first
 * AppSettings row and refreshes the displayed value.
 */
using System.Text.RegularExpressions;
using VeldeLia.Datas;
using VeldeLia.Mobile.ViewModels;
using VeldeLia.Utils.Converters;

namespace VeldeLia.Desktop.ViewModelsDesktop.PagesViewModelsDesktop.ParametersViewModelsDesktop;

public class BackgroundNoiseParameterPageViewModelDesktop : BaseViewModel
{
    public static BackgroundNoiseParameterPageViewModelDesktop Instance { get; } = new BackgroundNoiseParameterPageViewModelDesktop();
        
    public string BackgroundNoiseValue
    {
        get => StringConverters.FormatToStringBackgroundNoise(AppSettings.Select()[0].BackgroundNoise);
    }
    
    public string BackgroundNoiseNewValue
    {
        get => GetValue<string>();
        set => SetValue(value);
    }

    public void SaveNewBackgroundNoise()
    {
        AppSettings appSettings = AppSettings.Select()[0];
            
        // If the entry does not parse with the current culture, the settings and the entry text
        // are both left unchanged.
        if (!double.TryParse(BackgroundNoiseNewValue, out double backgroundNoise))
            return;
        appSettings.BackgroundNoise = backgroundNoise;
        appSettings.Update();
            
        OnPropertyChanged("BackgroundNoiseValue");
            
        BackgroundNoiseNewValue = "0,00";

    }

    public void BackgroundNoiseValueChanged(string value)
    {
        if (!string.IsNullOrEmpty(value))
        {
            // Text that does not parse loses every character except digits and commas, so "0,5a"
            // becomes "0,5". Parsable values below 0 become "0,00", and values above 0.9999 become
            // 0.99.
            if (!double.TryParse(value, out double _))
            {
                string filter = "[^0-9,]";
                BackgroundNoiseNewValue = Regex.Replace(value, filter, "");
            }
            else
            {
                if (double.Parse(value) < 0)
                {
                    BackgroundNoiseNewValue = "0,00";
                }
                if (double.Parse(value) > 0.9999)
                {
                    BackgroundNoiseNewValue = 0.99.ToString("0.00");
                }
            }
        }
        else
        {
            BackgroundNoiseNewValue = "0,00";
        }
    }
}
