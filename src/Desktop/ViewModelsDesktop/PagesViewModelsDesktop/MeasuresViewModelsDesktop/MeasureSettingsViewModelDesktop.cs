/*
 * View model for the desktop measure-settings page: it loads the stored measure settings, lets the
 * user pick one of four measure cards and edit a duration or OpenRadiation options, and writes the
 * result back. InitSettings reads the first stored MeasureSettings row, splits its stored seconds
 * into hour, minute and second entries, then selects the stored card and loads the slider and
 * checkbox values. SelectCard keeps the four IsSelected flags exclusive and raises change
 * notifications for the derived colour, shadow, icon and opacity properties. Card availability is
 * read from the first OpenRadiationAccount row on every getter call. SaveSettings builds a fresh
 * MeasureSettings from the current values and updates storage.
 */
using Microsoft.Maui.Graphics;
using Microsoft.Maui.Platform;
using VeldeLia.Datas;
using VeldeLia.Datas.Measures;
using VeldeLia.Mobile.ViewModels;
using VeldeLia.Resources.Strings;
using VeldeLia.Utils.Converters;

namespace VeldeLia.Desktop.ViewModelsDesktop.PagesViewModelsDesktop.MeasuresViewModelsDesktop
{
    public class MeasureSettingsViewModelDesktop : BaseViewModel
    {
        /// <summary>
        /// Shared instance, though the constructor is public, so each extra instance also runs
        /// InitSettings and reads storage again.
        /// </summary>
        public static MeasureSettingsViewModelDesktop Instance { get; } = new MeasureSettingsViewModelDesktop();

        public MeasureSettingsViewModelDesktop()
        {
            InitSettings();
        }

        public string CommentsEntry
        {
            get { return GetValue<string>(); }
            set { SetValue(value); }
        }

        public MeasureType SelectedMeasureType
        {
            get { return GetValue<MeasureType>(); }
            set { SetValue(value); }
        }

        public string ValidationMessage
        {
            get { return GetValue<string>(); }
            set { SetValue(value); }
        }

        /// <summary>
        /// Indexes [0] on both lookups, so storage must hold at least one settings row. Example: a
        /// stored MeasureTime of 3725 gives Hours 1, Minutes 2, Seconds 5. TotalHours is cast
        /// rather than taking Hours, so 90000 seconds gives 25 hours instead of wrapping at a day.
        /// </summary>
        public void InitSettings()
        {
            var measureSettingsData = new MeasureSettings();
            var measureSettingsList = measureSettingsData.Select();

            // This getter has no backing value and reads the account row on each call, so the
            // binding must be told to read it again.
            OnPropertyChanged(nameof(IsVisibleOpenRadiationMeasureCard));
            TimeSpan timeSpan = TimeSpan.FromSeconds(measureSettingsList[0].MeasureTime);
            HoursEntry = (int)timeSpan.TotalHours;
            MinutesEntry = timeSpan.Minutes;
            SecondsEntry = timeSpan.Seconds;

            // The entries are set first because SelectCard on the finite card runs
            // VerifyEntryValues, which decides the Save button from the hour, minute and second
            // values.
            SelectCard(measureSettingsList[0].MeasureType);
            SetOpenRadiationMeasureSettingValues(measureSettingsList[0]);
            CommentsEntry = measureSettingsList[0].Comment;
        }

        /// <summary>
        /// Finite measure only enables Save if VerifyEntryValues accepts the duration, while the
        /// other three cards enable it unconditionally. An unknown value falls to default: the
        /// flags stay as they were, but the notifications below are still raised.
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
                default:
                    break;
            }
            // Every card is refreshed, not just the chosen one, because the cards that were
            // deselected change colour, shadow and icon too.
            UpdateFiniteMeasureCard();
            UpdateInstantMeasureCard();
            UpdateFreeTimeMeasureCard();

            UpdateOpenRadiationMeasureCard();

            OnPropertyChanged(nameof(ButtonSaveOpacity));
        }

        /// <summary>
        /// Falls back to the OpenRadiation card when the account enables it, otherwise to the
        /// finite card. It then restores the defaults: a 30-second duration, an empty comment,
        /// count mode with 200 counts, time 5 and duration 24. Finally it persists them at once
        /// through SaveSettings, so the awaited call also waits out its one-second message.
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

            // open radiation measure settings
            SliderCountsValue = 200;
            SliderTimeValue = 5;
            SliderDurationValue = 24;
            IsCheckedCountCheckbox = true;
            IsCheckedTimeCheckbox = false;
            await SaveSettings();
        }

        public bool IsSelectedOpenRadiationMeasureCard
        {
            get { return GetValue<bool>(); }
            set { SetValue(value); }
        }

        public Color OpenRadiationMeasureCardColor
        {
            // The highlight colour is looked up by key in the first merged resource dictionary
            // only, and unselected cards are plain white.
            get => (Color)(IsSelectedOpenRadiationMeasureCard ? Application.Current.Resources.MergedDictionaries.First()["VallatraBlue10"] : Colors.White);
        }

        public bool OpenRadiationMeasureCardHasShadow
        {
            get => !IsSelectedOpenRadiationMeasureCard;
        }

        public bool OpenRadiationMeasureCardIconVisibility
        {
            get => IsSelectedOpenRadiationMeasureCard;
        }

        private void UpdateOpenRadiationMeasureCard()
        {
            OnPropertyChanged(nameof(OpenRadiationMeasureCardColor));
            OnPropertyChanged(nameof(OpenRadiationMeasureCardHasShadow));
            OnPropertyChanged(nameof(OpenRadiationMeasureCardIconVisibility));
        }

        public bool IsVisibleOpenRadiationMeasureCard
        {
            get
            {
                var settings = new OpenRadiationAccount();

                return settings.Select()[0].IsOpenRadiationMeasurementEnable;
            }
        }

        /// <summary>
        /// A stored max duration of 0 means no time limit. In that case the slider shows 24 and the
        /// no-limit checkbox is checked, and SaveSettings turns a checked box back into 0. The
        /// stored time flag chooses which of the two mutually exclusive mode checkboxes is set.
        /// </summary>
        private void SetOpenRadiationMeasureSettingValues(MeasureSettings measureSettings)
        {
            SliderTimeValue = measureSettings.OpenRadiationMeasureTime;
            SliderCountsValue = measureSettings.OpenRadiationMeasureCounts;
            SliderDurationValue = measureSettings.OpenRadiationMeasureSerieMaxDuration != 0
                ? measureSettings.OpenRadiationMeasureSerieMaxDuration
                : 24;
            IsCheckedNoTimeLimitCheckbox = measureSettings.OpenRadiationMeasureSerieMaxDuration == 0;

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
            // Rounds on read to the nearest multiple of 5, so a raw value of 12 reads as 10 and 13
            // reads as 15. SaveSettings stores the rounded value.
            get { return (int)Math.Round((double)GetValue<int>() / 5) * 5; }
            set { SetValue(value); }
        }

        public int SliderCountsValue
        {
            // Rounds on read to the nearest multiple of 50 using Math.Round's default to-even rule
            // at midpoints: 75 reads as 100, 125 reads as 100, 130 reads as 150.
            get { return (int)Math.Round((double)GetValue<int>() / 50) * 50; }
            set { SetValue(value); }
        }

        public int SliderDurationValue
        {
            get { return GetValue<int>(); }
            set { SetValue(value); }
        }

        public bool IsCheckedTimeCheckbox
        {
            get { return GetValue<bool>(); }
            set { SetValue(value); }
        }

        public bool IsCheckedCountCheckbox
        {
            get { return GetValue<bool>(); }
            set { SetValue(value); }
        }

        /// <summary>
        /// The time and count checkboxes stay mutually exclusive only when set through these two
        /// methods. Assigning the properties directly does not clear the other one.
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

        public bool IsCheckedNoTimeLimitCheckbox
        {
            get { return GetValue<bool>(); }
            set { SetValue(value); }
        }

        /// <summary>
        /// The finite, instant and free-time cards are disabled and drawn at half opacity whenever
        /// the account enables OpenRadiation measurement. Each getter queries storage again rather
        /// than caching.
        /// </summary>
        public bool IsEnableFiniteMeasureCard
        {
            get
            {
                var settings = new OpenRadiationAccount();

                return !settings.Select()[0].IsOpenRadiationMeasurementEnable;
            }
        }

        public double FiniteMeasureCardOpacity
        {
            get
            {
                var settings = new OpenRadiationAccount();

                return settings.Select()[0].IsOpenRadiationMeasurementEnable ? 0.5 : 1;
            }
        }

        public bool IsSelectedFiniteMeasureCard
        {
            get { return GetValue<bool>(); }
            set { SetValue(value); }
        }

        public Color FiniteMeasureCardColor
        {
            get => (Color)(IsSelectedFiniteMeasureCard ? Application.Current.Resources.MergedDictionaries.First()["VallatraBlue10"] : Colors.White);
        }

        public bool FiniteMeasureCardHasShadow
        {
            get => !IsSelectedFiniteMeasureCard;
        }

        public bool FiniteMeasureCardIconVisibility
        {
            get => IsSelectedFiniteMeasureCard;
        }

        public bool FiniteMeasureCardEntryEnable
        {
            get => IsSelectedFiniteMeasureCard;
        }

        /// <summary>
        /// Opacity and enablement are notified here too because they depend on the account flag
        /// rather than on selection.
        /// </summary>
        private void UpdateFiniteMeasureCard()
        {
            OnPropertyChanged(nameof(FiniteMeasureCardColor));
            OnPropertyChanged(nameof(FiniteMeasureCardOpacity));
            OnPropertyChanged(nameof(IsEnableFiniteMeasureCard));
            OnPropertyChanged(nameof(FiniteMeasureCardHasShadow));
            OnPropertyChanged(nameof(FiniteMeasureCardEntryEnable));
            OnPropertyChanged(nameof(FiniteMeasureCardIconVisibility));
        }

        /// <summary>
        /// Hours are never clamped. Only minutes and seconds are capped in VerifyEntryValues.
        /// </summary>
        public int HoursEntry
        {
            get { return GetValue<int>(); }
            set { SetValue(value); }
        }

        public int MinutesEntry
        {
            get { return GetValue<int>(); }
            set { SetValue(value); }
        }

        public int SecondsEntry
        {
            get { return GetValue<int>(); }
            set { SetValue(value); }
        }

        public string ErrorMessage
        {
            get { return GetValue<string>(); }
            set { SetValue(value); }
        }

        /// <summary>
        /// Save is disabled only when hours and minutes are both zero and seconds is below 2, so
        /// 0:0:1 is rejected and 0:0:2 is accepted. ErrorMessage is cleared in both branches.
        /// Minutes and seconds above 59 are then capped, so 0:0:75 enables Save and becomes 0:0:59.
        /// The check runs before the cap, but any value above 59 already passes it.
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
            // IsActivateButtonSave may have changed, and the opacity derived from it has no store
            // of its own.
            OnPropertyChanged(nameof(ButtonSaveOpacity));
        }

        public bool IsEnableInstantMeasureCard
        {
            get
            {
                var settings = new OpenRadiationAccount();

                return !settings.Select()[0].IsOpenRadiationMeasurementEnable;
            }
        }

        public double InstantMeasureCardOpacity
        {
            get
            {
                var settings = new OpenRadiationAccount();

                return settings.Select()[0].IsOpenRadiationMeasurementEnable ? 0.5 : 1;
            }
        }

        public bool IsSelectedInstantMeasureCard
        {
            get { return GetValue<bool>(); }
            set { SetValue(value); }
        }

        public Color InstantMeasureCardColor
        {
            get => (Color)(IsSelectedInstantMeasureCard ? Application.Current.Resources.MergedDictionaries.First()["VallatraBlue10"] : Colors.White);
        }

        public bool InstantMeasureCardHasShadow
        {
            get => !IsSelectedInstantMeasureCard;
        }

        public bool InstantMeasureCardIconVisibility
        {
            get => IsSelectedInstantMeasureCard;
        }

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
                var settings = new OpenRadiationAccount();

                return !settings.Select()[0].IsOpenRadiationMeasurementEnable;
            }
        }

        public double FreeTimeMeasureCardOpacity
        {
            get
            {
                var settings = new OpenRadiationAccount();

                return settings.Select()[0].IsOpenRadiationMeasurementEnable ? 0.5 : 1;
            }
        }

        public bool IsSelectedFreeTimeMeasureCard
        {
            get { return GetValue<bool>(); }
            set { SetValue(value); }
        }

        public Color FreeTimeMeasureCardColor
        {
            get => (Color)(IsSelectedFreeTimeMeasureCard ? Application.Current.Resources.MergedDictionaries.First()["VallatraBlue10"] : Colors.White);
        }

        public bool FreeTimeMeasureCardHasShadow
        {
            get => !IsSelectedFreeTimeMeasureCard;
        }

        public bool FreeTimeMeasureCardIconVisibility
        {
            get => IsSelectedFreeTimeMeasureCard;
        }


        private void UpdateFreeTimeMeasureCard()
        {
            OnPropertyChanged(nameof(FreeTimeMeasureCardColor));
            OnPropertyChanged(nameof(FreeTimeMeasureCardOpacity));
            OnPropertyChanged(nameof(IsEnableFreeTimeMeasureCard));
            OnPropertyChanged(nameof(FreeTimeMeasureCardHasShadow));
            OnPropertyChanged(nameof(FreeTimeMeasureCardIconVisibility));
        }

        public bool IsActivateButtonSave
        {
            get { return GetValue<bool>(); }
            set { SetValue(value); }
        }

        /// <summary>
        /// Full opacity when Save is active, half otherwise. It is refreshed only by SelectCard and
        /// VerifyEntryValues.
        /// </summary>
        public double ButtonSaveOpacity
        {
            get => IsActivateButtonSave ? 1 : 0.5;
        }

        /// <summary>
        /// The current first row is read so its last latitude and longitude are carried into the
        /// new record and not lost on update. The new record always has Index 0. Count mode is
        /// stored as IsOpenRadiationMeasureInTime false, since only the time checkbox is saved.
        /// </summary>
        public async Task SaveSettings()
        {
            var seconds = TimeConverters.TimeToSeconds(HoursEntry, MinutesEntry, SecondsEntry);

            MeasureSettings measureSettingsData = new MeasureSettings().SelectFirst();

            MeasureSettings measureSettings = new MeasureSettings()
            {
                Index = 0,
                MeasureType = SelectedMeasureType,
                MeasureTime = seconds,
                Comment = CommentsEntry,
                OpenRadiationMeasureTime = SliderTimeValue,
                OpenRadiationMeasureCounts = SliderCountsValue,
                OpenRadiationMeasureSerieMaxDuration = IsCheckedNoTimeLimitCheckbox ? 0 : SliderDurationValue,
                IsOpenRadiationMeasureInTime = IsCheckedTimeCheckbox,
                LastLatitude = measureSettingsData.LastLatitude,
                LastLongitude = measureSettingsData.LastLongitude
            };
            measureSettings.Update();

            // The confirmation stays visible for one second and is then cleared. The caller's
            // await completes only after the delay.
            ValidationMessage = AppRes.MeasureSettingsPage_ValidationMessage_SettingsSaved;
            await Task.Delay(1000);
            ValidationMessage = "";
        }
    }
}
