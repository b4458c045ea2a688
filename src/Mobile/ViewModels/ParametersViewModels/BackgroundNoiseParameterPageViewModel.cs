/*
 * Shows the stored background noise setting and edits a replacement value for it.
 * BackgroundNoiseValue is recomputed from the first AppSettings row on every read.
 * BackgroundNoiseValueChanged filters and clamps the text as it is typed. SaveNewBackgroundNoise
 * parses that text, writes it to the settings row, refreshes the displayed value and resets the
 * input.
 */
using VeldeLia.Datas;
using VeldeLia.Mobile.Views.SensorsViews.SensorsComponents.SensorsConnectingComponents;
using VeldeLia.Utils.Converters;
using System.Text.RegularExpressions;

namespace VeldeLia.Mobile.ViewModels.ParametersViewModels
{
    public class BackgroundNoiseParameterPageViewModel : BaseViewModel
    {
        public static BackgroundNoiseParameterPageViewModel Instance { get; } = new BackgroundNoiseParameterPageViewModel();
        
        /// <summary>
        /// Has no backing field, so the view only sees a new value when the change notification is
        /// raised after a save.
        /// </summary>
        public string BackgroundNoiseValue => StringConverters.FormatToStringBackgroundNoise(AppSettings.Select()[0].BackgroundNoise);

        public string BackgroundNoiseNewValue
        {
            get => GetValue<string>();
            set => SetValue(value);
        }

        public void SaveNewBackgroundNoise()
        {
            AppSettings settings = AppSettings.Select()[0];
            // Text that does not parse as a double, in the current culture, leaves the stored
            // setting and the input text untouched.
            if (!double.TryParse(BackgroundNoiseNewValue, out double backgroundNoise))
            {
                return;
            }
            settings.BackgroundNoise = backgroundNoise;
            settings.Update();

            // The notification is raised by hand because BackgroundNoiseValue is computed.
            OnPropertyChanged("BackgroundNoiseValue");
            BackgroundNoiseNewValue = "0,00";
        }

        public void BackgroundNoiseValueChanged(string value) 
        {
            if (!string.IsNullOrEmpty(value))
            {
                if (double.TryParse(value, out double longBackgroundNoise) == false)
                {
                    // Removes every character other than digits and commas. For example, "0,5a"
                    // becomes "0,5".
                    string pattern = @"[^0-9,]";
                    BackgroundNoiseNewValue = Regex.Replace(value, pattern, "");
                }
                else
                {
                    // Keeps a parsable value between 0 and 0.99. For example, 1.5 becomes 0.99,
                    // formatted in the current culture, and a negative value becomes "0,00".
                    if (double.Parse(value) < 0)
                    {
                        BackgroundNoiseNewValue = "0,00";
                    }

                    if (double.Parse(value) > 0.99)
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
}
