/*
 * Backs a measurement settings page. It loads the single stored MeasureSettings row, exposes its
 * values as bindable properties, lets the user pick one of four measure-type cards, and writes
 * everything back as row 0. Many card properties are computed and have no backing value, so
 * SelectCard raises change notifications for them through the Update*Card helpers. The
 * OpenRadiation card's visibility and whether the other three cards are enabled are read from the
 * first OpenRadiationAccount row every time those getters run. The constructor loads stored values
 * through InitSettings, and SaveSettings persists the current values and shows a confirmation for
 * one second.
 */
using VeldeLia.Datas;
using VeldeLia.Datas.Measures;
using VeldeLia.Resources.Strings;
using VeldeLia.Utils.Converters;

namespace VeldeLia.Mobile.ViewModels.MeasuresViewModels
{
    public class MeasureSettingsPageViewModel : BaseViewModel
    {
        /// <summary>
        /// A shared instance created when the type is first used. The constructor stays public, so
        /// other instances can exist, and each construction reads storage again.
        /// </summary>
        public static MeasureSettingsPageViewModel Instance { get; } = new MeasureSettingsPageViewModel();

        public MeasureSettingsPageViewModel()
        {
            InitSettings();
        }

        public string CommentsEntry { get => GetValue<string>(); set => SetValue(value); }

        public MeasureType SelectedMeasureType { get => GetValue<MeasureType>(); set => SetValue(value); }

        public string ValidationMessage { get => GetValue<string>(); set => SetValue(value); }

        /// <summary>
        /// Uses only the first stored settings row, so storage must hold at least one row or the
        /// indexing throws. The hours, minutes and seconds entries are filled before SelectCard
        /// runs, so the finite case validates the loaded duration rather than the defaults.
        /// </summary>
        public void InitSettings()
        {
            MeasureSettings measureSettings = new MeasureSettings();
            var settings = measureSettings.Select();
            // IsVisibleOpenRadiationMeasureCard is computed from the account table, so a change
            // notification is the only way bindings learn its current value.
            OnPropertyChanged(nameof(IsVisibleOpenRadiationMeasureCard));
            // Splits the stored seconds into entry fields. For example, 3725 gives 1 h, 2 min and
            // 5 s. Truncating TotalHours leaves hours uncapped, so 90000 gives 25 h.
            TimeSpan time = TimeSpan.FromSeconds(settings[0].MeasureTime);
            HoursEntry = (int)time.TotalHours;
            MinutesEntry = time.Minutes;
            SecondsEntry = time.Seconds;
            SelectCard(settings[0].MeasureType);
            SetOpenRadiationMeasureSettingValues(settings[0]);
            CommentsEntry = settings[0].Comment;
        }

        /// <summary>
        /// Each case sets exactly one card flag to true and stores the type. Only the finite case
        /// runs duration validation; the other three cases enable saving unconditionally. An enum
        /// value outside these cases leaves the flags as they were, but the notifications below
        /// still fire.
        /// </summary>
        public void SelectCard(MeasureType card)
        {
            switch (card)
            {
                case MeasureType.FINITE_MEASURE:
                    IsSelectedFiniteMeasureCard = true;
                    IsSelectedInstantMeasureCard = false;
                    IsSelectedFreeTimeMeasureCard = false;
                    IsSelectedOpenRadiationMeasureCard = false;
                    SelectedMeasureType = MeasureType.FINITE_MEASURE;
                    VerifyEntryValues();
                    break;
                case MeasureType.INSTANT_MEASURE:
                    IsSelectedInstantMeasureCard = true;
                    IsSelectedFiniteMeasureCard = false;
                    IsSelectedFreeTimeMeasureCard = false;
                    IsSelectedOpenRadiationMeasureCard = false;
                    SelectedMeasureType = MeasureType.INSTANT_MEASURE;
                    IsActivateButtonSave = true;
                    break;
                case MeasureType.FREE_TIME_MEASURE:
                    IsSelectedFreeTimeMeasureCard = true;
                    IsSelectedInstantMeasureCard = false;
                    IsSelectedFiniteMeasureCard = false;
                    IsSelectedOpenRadiationMeasureCard = false;
                    SelectedMeasureType = MeasureType.FREE_TIME_MEASURE;
                    IsActivateButtonSave = true;
                    break;
                case MeasureType.OPENRADIATION_MEASURE:
                    IsSelectedFreeTimeMeasureCard = false;
                    IsSelectedInstantMeasureCard = false;
                    IsSelectedFiniteMeasureCard = false;
                    IsSelectedOpenRadiationMeasureCard = true;
                    SelectedMeasureType = MeasureType.OPENRADIATION_MEASURE;
                    IsActivateButtonSave = true;
                    break;
            }
            // The derived colour, shadow, icon and opacity properties have no setters, so they
            // must be announced here after the flags change.
            UpdateFiniteMeasureCard();
            UpdateInstantMeasureCard();
            UpdateFreeTimeMeasureCard();
            UpdateOpenRadiationMeasureCard();
            OnPropertyChanged(nameof(ButtonSaveOpacity));
        }

        /// <summary>
        /// Picks the OpenRadiation card when it is visible, otherwise the finite card. It then
        /// restores defaults: 30 s duration, an empty comment, sliders at 200 counts, 5 and 24, and
        /// count mode. Finally it persists them through SaveSettings.
        /// </summary>
        public async Task ResetMeasureSettings()
        {
            if (IsVisibleOpenRadiationMeasureCard)
            {
                SelectCard(MeasureType.OPENRADIATION_MEASURE);
            }
            else
            {
                SelectCard(MeasureType.FINITE_MEASURE);
            }
            HoursEntry = MinutesEntry = 0;
            SecondsEntry = 30;

            CommentsEntry = "";
            SliderCountsValue = 200;
            SliderTimeValue = 5;
            SliderDurationValue = 24;
            IsCheckedCountCheckbox = true;
            IsCheckedTimeCheckbox = false;
            await SaveSettings();
        }

        public bool IsSelectedOpenRadiationMeasureCard { get => GetValue<bool>(); set => SetValue(value); }

        public Microsoft.Maui.Graphics.Color OpenRadiationMeasureCardColor
        {
            get
            {
                // A selected card takes the colour stored under this key in the first merged
                // resource dictionary; an unselected card is white.
                return IsSelectedOpenRadiationMeasureCard ? (Microsoft.Maui.Graphics.Color)Application.Current.Resources.MergedDictionaries.First()["VallatraBlue10"] : Colors.White;
            }
        }

        public bool OpenRadiationMeasureCardHasShadow { get => !IsSelectedOpenRadiationMeasureCard; }

        public bool OpenRadiationMeasureCardIconVisibility { get => IsSelectedOpenRadiationMeasureCard; }

        private void UpdateOpenRadiationMeasureCard()
        {
            OnPropertyChanged(nameof(OpenRadiationMeasureCardColor));
            OnPropertyChanged(nameof(OpenRadiationMeasureCardHasShadow));
            OnPropertyChanged(nameof(OpenRadiationMeasureCardIconVisibility));
        }

        /// <summary>
        /// Queries the account table on every read instead of caching, so it reflects the current
        /// flag but requires at least one account row.
        /// </summary>
        public bool IsVisibleOpenRadiationMeasureCard
        {
            get
            {
                OpenRadiationAccount openRadiationAccount = new OpenRadiationAccount();
                List<OpenRadiationAccount> accounts = openRadiationAccount.Select();
                return accounts[0].IsOpenRadiationMeasurementEnable;
            }
        }

        /// <summary>
        /// Copies the three slider values, then sets the mode checkbox pair so that exactly one of
        /// the two is checked.
        /// </summary>
        private void SetOpenRadiationMeasureSettingValues(MeasureSettings measureSettings)
        {
            SliderTimeValue = measureSettings.OpenRadiationMeasureTime;
            SliderCountsValue = measureSettings.OpenRadiationMeasureCounts;
            SliderDurationValue = measureSettings.OpenRadiationMeasureSerieMaxDuration;
            if (measureSettings.IsOpenRadiationMeasureInTime)
            {
                SetOpenRadiationMeasureTime();
            }
            else
            {
                SetOpenRadiationMeasureCount();
            }
        }

        public int SliderTimeValue
        {
            get
            {
                int value = GetValue<int>();
                // Rounds the raw stored value to the nearest multiple of 5 on every read; the
                // setter stores values unrounded. For example, a stored 12 reads as 10 and 13
                // reads as 15. Integers divided by 5.0 never land on a .5 tie.
                return (int)Math.Round(value / 5.0) * 5;
            }
            set
            {
                SetValue(value);
            }
        }

        public int SliderCountsValue
        {
            get
            {
                int value = GetValue<int>();
                // Rounds to the nearest multiple of 50 using Math.Round's default
                // round-half-to-even. For example, 120 reads as 100. For ties, 25 reads as 0 while
                // 75 reads as 100.
                return (int)Math.Round(value / 50.0) * 50;
            }
            set
            {
                SetValue(value);
            }
        }


        public int SliderDurationValue { get => GetValue<int>(); set => SetValue(value); }

        public bool IsCheckedTimeCheckbox { get => GetValue<bool>(); set => SetValue(value); }

        public bool IsCheckedCountCheckbox { get => GetValue<bool>(); set => SetValue(value); }

        /// <summary>
        /// These two setters keep the time and count checkboxes mutually exclusive. SaveSettings
        /// stores only the time checkbox as IsOpenRadiationMeasureInTime.
        /// </summary>
        public void SetOpenRadiationMeasureTime()
        {
            IsCheckedTimeCheckbox = true;
            IsCheckedCountCheckbox = false;
        }

        public void SetOpenRadiationMeasureCount()
        {
            IsCheckedTimeCheckbox = false;
            IsCheckedCountCheckbox = true;
        }

        /// <summary>
        /// The finite, instant and free-time cards are enabled only while OpenRadiation measurement
        /// is off. When it is on, their opacity drops to 0.5.
        /// </summary>
        public bool IsEnableFiniteMeasureCard
        {
            get
            {
                OpenRadiationAccount openRadiationAccount = new OpenRadiationAccount();
                List<OpenRadiationAccount> accounts = openRadiationAccount.Select();
                return !accounts[0].IsOpenRadiationMeasurementEnable;
            }
        }

        public double FiniteMeasureCardOpacity
        {
            get
            {
                OpenRadiationAccount openRadiationAccount = new OpenRadiationAccount();
                List<OpenRadiationAccount> accounts = openRadiationAccount.Select();
                return accounts[0].IsOpenRadiationMeasurementEnable ? 0.5 : 1;
            }
        }

        public bool IsSelectedFiniteMeasureCard { get => GetValue<bool>(); set => SetValue(value); }

        public Microsoft.Maui.Graphics.Color FiniteMeasureCardColor
        {
            get
            {
                return IsSelectedFiniteMeasureCard ? (Microsoft.Maui.Graphics.Color)Application.Current.Resources.MergedDictionaries.First()["VallatraBlue10"] : Colors.White;
            }
        }

        public bool FiniteMeasureCardHasShadow { get => !IsSelectedFiniteMeasureCard; }

        public bool FiniteMeasureCardIconVisibility { get => IsSelectedFiniteMeasureCard; }

        /// <summary>
        /// The duration entries are editable only while the finite card is selected.
        /// </summary>
        public bool FiniteMeasureCardEntryEnable { get => IsSelectedFiniteMeasureCard; }

        private void UpdateFiniteMeasureCard()
        {
            OnPropertyChanged(nameof(FiniteMeasureCardColor));
            OnPropertyChanged(nameof(FiniteMeasureCardOpacity));
            OnPropertyChanged(nameof(IsEnableFiniteMeasureCard));
            OnPropertyChanged(nameof(FiniteMeasureCardHasShadow));
            OnPropertyChanged(nameof(FiniteMeasureCardEntryEnable));
            OnPropertyChanged(nameof(FiniteMeasureCardIconVisibility));
        }

        public int HoursEntry { get => GetValue<int>(); set => SetValue(value); }

        public int MinutesEntry { get => GetValue<int>(); set => SetValue(value); }

        public int SecondsEntry { get => GetValue<int>(); set => SetValue(value); }

        public string ErrorMessage { get => GetValue<string>(); set => SetValue(value); }

        /// <summary>
        /// Blocks saving when the entered duration is under 2 seconds, such as 0 h 0 min 1 s; a
        /// negative seconds value is blocked too. The error message is cleared in both branches.
        /// Minutes and seconds are clamped to 59 only after the check, so 0 h 0 min 75 s passes and
        /// then becomes 59 s. Hours are never clamped.
        /// </summary>
        public void VerifyEntryValues()
        {
            if (HoursEntry == 0 && MinutesEntry == 0 && SecondsEntry < 2)
            {
                ErrorMessage = "";
                IsActivateButtonSave = false;

            }
            else
            {
                ErrorMessage = "";
                IsActivateButtonSave = true;

            }

            if (MinutesEntry > 59)
            {
                MinutesEntry = 59;
            }

            if (SecondsEntry > 59)
            {
                SecondsEntry = 59;
            }
            // ButtonSaveOpacity derives from IsActivateButtonSave, so it has to be re-announced
            // after the flag may have changed.
            OnPropertyChanged(nameof(ButtonSaveOpacity));
        }



        public bool IsEnableInstantMeasureCard
        {
            get
            {
                OpenRadiationAccount openRadiationAccount = new OpenRadiationAccount();
                List<OpenRadiationAccount> accounts = openRadiationAccount.Select();
                return !accounts[0].IsOpenRadiationMeasurementEnable;
            }
        }

        public double InstantMeasureCardOpacity
        {
            get
            {
                OpenRadiationAccount openRadiationAccount = new OpenRadiationAccount();
                List<OpenRadiationAccount> accounts = openRadiationAccount.Select();
                return accounts[0].IsOpenRadiationMeasurementEnable ? 0.5 : 1;
            }
        }

        public bool IsSelectedInstantMeasureCard { get => GetValue<bool>(); set => SetValue(value); }

        public Microsoft.Maui.Graphics.Color InstantMeasureCardColor
        {
            get
            {
                return IsSelectedInstantMeasureCard ? (Microsoft.Maui.Graphics.Color)Application.Current.Resources.MergedDictionaries.First()["VallatraBlue10"] : Colors.White;
            }
        }

        public bool InstantMeasureCardHasShadow { get => !IsSelectedInstantMeasureCard; }

        public bool InstantMeasureCardIconVisibility { get => IsSelectedInstantMeasureCard; }

        private void UpdateInstantMeasureCard()
        {
            OnPropertyChanged(nameof(InstantMeasureCardColor));
            OnPropertyChanged(nameof(InstantMeasureCardOpacity));
            OnPropertyChanged(nameof(IsEnableInstantMeasureCard));
            OnPropertyChanged(nameof(InstantMeasureCardHasShadow));
            OnPropertyChanged(nameof(InstantMeasureCardIconVisibility));
        }




        public bool IsEnableFreeTimeMeasureCard
        {
            get
            {
                OpenRadiationAccount openRadiationAccount = new OpenRadiationAccount();
                List<OpenRadiationAccount> accounts = openRadiationAccount.Select();
                return !accounts[0].IsOpenRadiationMeasurementEnable;
            }
        }

        public double FreeTimeMeasureCardOpacity
        {
            get
            {
                OpenRadiationAccount openRadiationAccount = new OpenRadiationAccount();
                List<OpenRadiationAccount> accounts = openRadiationAccount.Select();
                return accounts[0].IsOpenRadiationMeasurementEnable ? 0.5 : 1;
            }
        }

        public bool IsSelectedFreeTimeMeasureCard { get => GetValue<bool>(); set => SetValue(value); }

        public Microsoft.Maui.Graphics.Color FreeTimeMeasureCardColor
        {
            get
            {
                return IsSelectedFreeTimeMeasureCard ? (Microsoft.Maui.Graphics.Color)Application.Current.Resources.MergedDictionaries.First()["VallatraBlue10"] : Colors.White;
            }
        }

        public bool FreeTimeMeasureCardHasShadow { get => !IsSelectedFreeTimeMeasureCard; }

        public bool FreeTimeMeasureCardIconVisibility { get => IsSelectedFreeTimeMeasureCard; }

        private void UpdateFreeTimeMeasureCard()
        {
            OnPropertyChanged(nameof(FreeTimeMeasureCardColor));
            OnPropertyChanged(nameof(FreeTimeMeasureCardOpacity));
            OnPropertyChanged(nameof(IsEnableFreeTimeMeasureCard));
            OnPropertyChanged(nameof(FreeTimeMeasureCardHasShadow));
            OnPropertyChanged(nameof(FreeTimeMeasureCardIconVisibility));
        }

        public bool IsActivateButtonSave { get => GetValue<bool>(); set => SetValue(value); }

        /// <summary>
        /// Has no setter; any code that changes IsActivateButtonSave must raise this property's
        /// notification, as SelectCard and VerifyEntryValues do.
        /// </summary>
        public double ButtonSaveOpacity
        {
            get
            {
                return IsActivateButtonSave ? 1 : 0.5;
            }
        }

        public async Task SaveSettings()
        {
            // The three entries are combined into one seconds value; InitSettings splits that
            // stored value back into hours, minutes and seconds.
            int measureTime = TimeConverters.TimeToSeconds(HoursEntry, MinutesEntry, SecondsEntry);

            // Always writes index 0, the same row that InitSettings reads as its first element.
            // The slider values pass through their rounding getters, so multiples of 5 and 50 are
            // what get stored.
            MeasureSettings measureSettings = new MeasureSettings()
            {
                Index = 0,
                MeasureType = SelectedMeasureType,
                MeasureTime = measureTime,
                Comment = CommentsEntry,
                OpenRadiationMeasureTime = SliderTimeValue,
                OpenRadiationMeasureCounts = SliderCountsValue,
                OpenRadiationMeasureSerieMaxDuration = SliderDurationValue,
                IsOpenRadiationMeasureInTime = IsCheckedTimeCheckbox
            };
            measureSettings.Update();
            ValidationMessage = AppRes.MeasureSettingsPage_ValidationMessage_SettingsSaved;
            // Keeps the confirmation visible for about one second; an awaiting caller such as
            // ResetMeasureSettings resumes only after the message has been cleared.
            await Task.Delay(1000);
            ValidationMessage = "";
        }
    }
}
