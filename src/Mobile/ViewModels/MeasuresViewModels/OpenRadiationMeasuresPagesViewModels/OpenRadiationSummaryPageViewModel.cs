/*
 * Shows a finished OpenRadiation series measurement for review, then stores and optionally sends
 * it. The constructor appends a closing point with a zero dose rate to the shared point list, then
 * SetDatas fills the display strings and default choices. The selection methods keep environment,
 * height and rain choices in private flags or write them straight onto the series. SaveMeasure
 * checks the title, lets CompleteMeasure copy those choices onto the series, inserts the series
 * and its points, optionally stores ground dose and sends the data, then refreshes the measure
 * list and navigates back. The list's last element is the appended point, so counts, minimum
 * duration, saving and sending all leave it out.
 */
using CommunityToolkit.Maui.Core;
using VeldeLia.Datas;
using VeldeLia.Datas.Graphs;
using VeldeLia.Datas.Measures;
using VeldeLia.Mobile.Views.GlobalComponents;
using VeldeLia.Resources.Strings;
using VeldeLia.Utils.Units;
using System.Collections.ObjectModel;

namespace VeldeLia.Mobile.ViewModels.MeasuresViewModels.OpenRadiationMeasuresPagesViewModels
{
    public class OpenRadiationSummaryPageViewModel : BaseViewModel
    {
        /// <summary>
        /// The series being summarised; completion and the selection methods change it in place.
        /// </summary>
        private readonly OpenRadiationSerialMeasure _measureActual;

        /// <summary>
        /// Country, city, inside and on-road are mutually exclusive. On-ground and rain each drive
        /// a pair of buttons (on ground or at one meter, rain or no rain).
        /// </summary>
        private bool _isSelectedCountryButton = false;
        private bool _isSelectedCityButton = false;
        private bool _isSelectedInsideButton = false;
        private bool _isSelectedOnRoadButton = false;
        private bool _isSelectedOnGroundButton = false;
        private bool _isSelectedRainButton = false;

        public OpenRadiationSummaryPageViewModel(OpenRadiationSerialMeasure measure, ObservableCollection<OpenRadiationMeasure> listOfMeasures)
        {
            _measureActual = measure;
            ListOfMeasures = listOfMeasures;
            // The list must already be assigned here, and the closing point must be added before
            // SetDatas, which relies on it being last.
            AddMeasureToGraph();
            SetDatas();
            // IsEnableButtonSave raises no change notification itself, so UpdateButtonSave below
            // publishes it and the opacity derived from it.
            IsEnableButtonSave = true;

            IsCheckedSaveGroundDoseCheckbox = false;
            IsCheckedNotSaveDoseCheckbox = true;

            UpdateButtonSave();
        }

        public string MeasureTitle
        {
            get => GetValue<string>();
            set => SetValue(value);
        }

        /// <summary>
        /// Adds a closing graph point that starts where the last real point ends. For example, a
        /// last point starting at 10:00:00 with Duration 60 gives a new point at 10:01:00 with rate
        /// 0. An empty list makes Last() throw.
        /// </summary>
        private void AddMeasureToGraph()
        {
            OpenRadiationMeasure measure = new OpenRadiationMeasure
            {
                Altitude = ListOfMeasures.Last().Altitude,
                AverageDoseRate = 0,
                StartDate = ListOfMeasures.Last().StartDate + TimeSpan.FromSeconds(ListOfMeasures.Last().Duration)
            };
            ListOfMeasures.Add(measure);
        }

        private void SetDatas()
        {
            // Only the Hours, Minutes and Seconds parts are shown, so days are dropped. For
            // example, 3725 seconds gives "01h:02m:05s".
            TimeSpan measureDuration = TimeSpan.FromSeconds(_measureActual.Duration);
            MeasureDuration = $"{measureDuration.Hours:D2}h:{measureDuration.Minutes:D2}m:{measureDuration.Seconds:D2}s";
            // The minimum is seeded with the first point, which also keeps it in the comparison.
            // The appended closing point is skipped by Take(Count - 1). For example, durations 60,
            // 30 and 45 give 30.
            int minimalDuration = ListOfMeasures[0].Duration;
            foreach (OpenRadiationMeasure measure in ListOfMeasures.Take(ListOfMeasures.Count - 1).Where(m => m.Duration < minimalDuration))
            {
                minimalDuration = measure.Duration;
            }
            TimeSpan minMeasureDuration = TimeSpan.FromSeconds(minimalDuration);
            MinimalMeasureDuration = $"{minMeasureDuration.Hours:D2}h:{minMeasureDuration.Minutes:D2}m:{minMeasureDuration.Seconds:D2}s";

            // MeasureColor has to be set before SetMeasureAreaTitle, which reads it.
            MeasureColor = _measureActual.ColorCumulativeDose;
            SetMonthlyDose();
            SetMeasureAreaTitle();
            // The defaults are on ground (height 0) and no rain until the user picks otherwise.
            SelectOnGroundButton();
            SelectNoRainButton();
            GetDefaultComment();
            Taglist = new ObservableCollection<string>();
        }

        public ObservableCollection<OpenRadiationMeasure> ListOfMeasures { get; set; }

        public string MeasureSensor => _measureActual.SensorName;

        public string MeasureStartDate => _measureActual.StartDate.ToString("dd MMMM ");

        public string MeasureStartHour => _measureActual.StartDate.ToString("HH:mm:ss");

        public string MeasureDuration
        {
            get => GetValue<string>();
            set => SetValue(value);
        }

        /// <summary>
        /// Subtracts the appended closing point, so only real points are counted.
        /// </summary>
        public int NumberOfOpenRadiationMeasures => ListOfMeasures.Count - 1;

        public string MinimalMeasureDuration
        {
            get => GetValue<string>();
            set => SetValue(value);
        }

        public string MeasureEnvironment => _measureActual.IsCosmicOnAirMeasure ? AppRes.CosmicOnAirSummaryPage_Info_Plane : AppRes.CosmicOnAirSummaryPage_Info_Ground;

        public string MeasureCountRate => UnityExtension.SetCountRateUnity(_measureActual.AverageCountRate).Item1;

        public string UnityCountRate => UnityExtension.SetCountRateUnity(_measureActual.AverageCountRate).Item2;

        public string MeasureDoseRate => UnityExtension.SetDoseRateUnity(_measureActual.AverageDoseRate).Item1;

        public string UnityDoseRate => UnityExtension.SetDoseRateUnity(_measureActual.AverageDoseRate).Item2;

        public string MeasureCumulativeDose => UnityExtension.SetCumulativeDoseUnity(_measureActual.CumulativeDose).Item1;

        public string UnityCumulativeDose => UnityExtension.SetCumulativeDoseUnity(_measureActual.CumulativeDose).Item2;

        /// <summary>
        /// Converts the series' average dose rate to a monthly dose, then splits it into a value
        /// string and a unit string for display.
        /// </summary>
        public void SetMonthlyDose()
        {
            double monthlyDose = MeasureComputer.CalculateMonthlyDose(_measureActual.AverageDoseRate);
            MeasureCumulativeDoseInMonth = UnityExtension.SetCumulativeDoseUnity(monthlyDose).Item1;
            UnityCumulativeDoseInMonth = UnityExtension.SetCumulativeDoseUnity(monthlyDose).Item2;

            // The visibility depends on the series' cumulative dose, not on the monthly value, and
            // is refreshed here together with it.
            OnPropertyChanged(nameof(IsVisibleMeasureCumulativeDoseInMonth));
        }

        /// <summary>
        /// The monthly figure is shown only while the cumulative dose is at most 100000.
        /// </summary>
        public bool IsVisibleMeasureCumulativeDoseInMonth => _measureActual.CumulativeDose <= 100000d;

        public string MeasureCumulativeDoseInMonth
        {
            get => GetValue<string>();
            set => SetValue(value);
        }

        public string UnityCumulativeDoseInMonth
        {
            get => GetValue<string>();
            set => SetValue(value);
        }

        public double ProgressBarValue => _measureActual.DoseBarProgress;

        public string MeasureColor
        {
            get => GetValue<string>();
            set => SetValue(value);
        }

        public string MeasureAreaTitle
        {
            get => GetValue<string>();
            set => SetValue(value);
        }

        /// <summary>
        /// Maps the dose colour to a regulation-area label. A colour that matches none of the six
        /// constants leaves the title unset.
        /// </summary>
        private void SetMeasureAreaTitle()
        {
            if (MeasureColor == CumulativeDoseColor.WHITE_COLOR)
            {
                MeasureAreaTitle = AppRes.MeasureSummaryPageDesktop_AreasOfRegulation_UnrestrictedArea;
            }
            else if (MeasureColor == CumulativeDoseColor.BLUE_COLOR)
            {
                MeasureAreaTitle = AppRes.MeasureSummaryPageDesktop_AreasOfRegulation_ControlledArea;
            }
            else if (MeasureColor == CumulativeDoseColor.GREEN_COLOR)
            {
                MeasureAreaTitle = AppRes.MeasureSummaryPageDesktop_AreasOfRegulation_GreenControlledArea;
            }
            else if (MeasureColor == CumulativeDoseColor.YELLOW_COLOR)
            {
                MeasureAreaTitle = AppRes.MeasureSummaryPageDesktop_AreasOfRegulation_YellowControlledArea;
            }
            else if (MeasureColor == CumulativeDoseColor.ORANGE_COLOR)
            {
                MeasureAreaTitle = AppRes.MeasureSummaryPageDesktop_AreasOfRegulation_OrangeControlledArea;
            }
            else if (MeasureColor == CumulativeDoseColor.RED_COLOR)
            {
                MeasureAreaTitle = AppRes.MeasureSummaryPageDesktop_AreasOfRegulation_RedControlledArea;
            }
        }

        public bool IsCheckedSaveGroundDoseCheckbox
        {
            get => GetValue<bool>();
            set => SetValue(value);
        }

        public bool IsCheckedNotSaveDoseCheckbox
        {
            get => GetValue<bool>();
            set => SetValue(value);
        }

        /// <summary>
        /// Stores the ground dose only when the user ticked that checkbox. SaveMeasure calls it
        /// after the series and its points are inserted.
        /// </summary>
        private void SaveCumulativeDose()
        {
            if (IsCheckedSaveGroundDoseCheckbox)
            {
                GroundIntegratedDoseOpenRadiationChartDatas groundIntegratedDoseOpenRadiation = new GroundIntegratedDoseOpenRadiationChartDatas();
                groundIntegratedDoseOpenRadiation.SaveDose(_measureActual);
            }
        }

        /// <summary>
        /// Clears only the four environment buttons; the height and rain pairs are left alone.
        /// MeasureEnvironment on the series keeps its last value.
        /// </summary>
        public void UnselectAllButtons()
        {
            _isSelectedCountryButton = false;
            _isSelectedCityButton = false;
            _isSelectedInsideButton = false;
            _isSelectedOnRoadButton = false;

            OnPropertyChanged(nameof(ButtonCountryBackground));
            OnPropertyChanged(nameof(ButtonCityBackground));
            OnPropertyChanged(nameof(ButtonInsideBackground));
            OnPropertyChanged(nameof(ButtonOnRoadBackground));
        }

        public Color ButtonCountryBackground => _isSelectedCountryButton ? (Color)Application.Current?.Resources.MergedDictionaries.First()["VallatraBlue10"] : Colors.White;

        public void SelectCountryButton()
        {
            // Clearing first keeps only one environment button highlighted at a time.
            UnselectAllButtons();
            _isSelectedCountryButton = true;
            OnPropertyChanged(nameof(ButtonCountryBackground));
            // Each environment button writes its fixed keyword directly onto the series, so no
            // later copy step is needed for it.
            _measureActual.MeasureEnvironment = "countryside";
        }

        public Color ButtonCityBackground => _isSelectedCityButton ? (Color)Application.Current?.Resources.MergedDictionaries.First()["VallatraBlue10"] : Colors.White;

        public void SelectCityButton()
        {
            UnselectAllButtons();
            _isSelectedCityButton = true;
            OnPropertyChanged(nameof(ButtonCityBackground));
            _measureActual.MeasureEnvironment = "city";
        }

        public Color ButtonInsideBackground => _isSelectedInsideButton ? (Color)Application.Current?.Resources.MergedDictionaries.First()["VallatraBlue10"] : Colors.White;

        public void SelectInsideButton()
        {
            UnselectAllButtons();
            _isSelectedInsideButton = true;
            OnPropertyChanged(nameof(ButtonInsideBackground));
            _measureActual.MeasureEnvironment = "inside";
        }

        public Color ButtonOnRoadBackground => _isSelectedOnRoadButton ? (Color)Application.Current?.Resources.MergedDictionaries.First()["VallatraBlue10"] : Colors.White;

        public void SelectOnRoadButton()
        {
            UnselectAllButtons();
            _isSelectedOnRoadButton = true;
            OnPropertyChanged(nameof(ButtonOnRoadBackground));
            _measureActual.MeasureEnvironment = "ontheroad";
        }

        public Color ButtonOnGroundBackground => _isSelectedOnGroundButton ? (Color)Application.Current?.Resources.MergedDictionaries.First()["VallatraBlue10"] : Colors.White;

        /// <summary>
        /// Both buttons read the same flag, so exactly one of on-ground and at-one-meter is
        /// highlighted.
        /// </summary>
        public Color ButtonAtOneMeterBackground => _isSelectedOnGroundButton ? Colors.White : (Color)Application.Current?.Resources.MergedDictionaries.First()["VallatraBlue10"];

        public void SelectOnGroundButton()
        {
            _isSelectedOnGroundButton = true;
            OnPropertyChanged(nameof(ButtonOnGroundBackground));
            OnPropertyChanged(nameof(ButtonAtOneMeterBackground));
        }

        public void SelectAtOneMeterButton()
        {
            _isSelectedOnGroundButton = false;
            OnPropertyChanged(nameof(ButtonOnGroundBackground));
            OnPropertyChanged(nameof(ButtonAtOneMeterBackground));
        }

        public Color ButtonRainBackground => _isSelectedRainButton ? (Color)Application.Current?.Resources.MergedDictionaries.First()["VallatraBlue10"] : Colors.White;

        /// <summary>
        /// Like the height pair, rain and no rain share one flag and are never highlighted
        /// together.
        /// </summary>
        public Color ButtonNoRainBackground => _isSelectedRainButton ? Colors.White : (Color)Application.Current?.Resources.MergedDictionaries.First()["VallatraBlue10"];


        public void SelectRainButton()
        {
            _isSelectedRainButton = true;
            OnPropertyChanged(nameof(ButtonRainBackground));
            OnPropertyChanged(nameof(ButtonNoRainBackground));
        }

        public void SelectNoRainButton()
        {
            _isSelectedRainButton = false;
            OnPropertyChanged(nameof(ButtonRainBackground));
            OnPropertyChanged(nameof(ButtonNoRainBackground));
        }

        public string MeasureComment
        {
            get => GetValue<string>();
            set => SetValue(value);
        }

        private void GetDefaultComment()
        {
            MeasureSettings settings = new MeasureSettings();
            // Takes the comment from the first stored settings row; an empty settings table makes
            // the [0] index throw.
            MeasureComment = settings.Select()[0].Comment;
        }

        public ObservableCollection<string> Taglist
        {
            get => GetValue<ObservableCollection<string>>();
            set => SetValue(value);
        }

        public string TagsEntryValue
        {
            get => GetValue<string>();
            set => SetValue(value);
        }

        public void AddTag()
        {
            // Empty or null entries are ignored and duplicates are allowed. New tags go to the
            // front, and the entry is cleared after each add.
            if (!string.IsNullOrEmpty(TagsEntryValue))
            {
                Taglist.Insert(0, TagsEntryValue);
                TagsEntryValue = "";
            }
        }

        /// <summary>
        /// Has no change notification; every change must be followed by UpdateButtonSave.
        /// </summary>
        public bool IsEnableButtonSave { get; private set; }

        /// <summary>
        /// Shows the button at half opacity while a save is in progress.
        /// </summary>
        public double ButtonSaveOpacity => IsEnableButtonSave ? 1 : 0.5;

        public void UpdateButtonSave()
        {
            OnPropertyChanged(nameof(IsEnableButtonSave));
            OnPropertyChanged(nameof(ButtonSaveOpacity));
        }

        /// <summary>
        /// Copies the user's choices onto the series just before it is inserted.
        /// </summary>
        public void CompleteMeasure()
        {
            _measureActual.Title = MeasureTitle;
            _measureActual.IsRainingDuringMeasurement = _isSelectedRainButton;
            // On ground gives height 0; at one meter gives height 1.
            _measureActual.MeasurementHeight = _isSelectedOnGroundButton ? 0 : 1;
            // The stored comment puts the title in front, for example "Garden, default text".
            _measureActual.Comment = _measureActual.Title + ", " + MeasureComment;
            // The dash-free Guid has 32 hex characters, and its last 18 are kept, giving "serie_"
            // plus 18 hex characters. Each call appends one more such tag.
            string guid = Guid.NewGuid().ToString().Replace("-", "");
            string tag = "serie_" + guid.Substring(guid.Length - 18);
            Taglist.Add(tag);
            // Tags are joined with semicolons, for example "a;b;serie_…" with the generated tag
            // last.
            _measureActual.ListOfTags = string.Join(";", Taglist);
        }

        public async Task SaveMeasure()
        {
            // Disables the button for the whole save so it cannot be pressed twice; it is enabled
            // again at the end on both paths.
            IsEnableButtonSave = false;
            UpdateButtonSave();

            // Without a title nothing is stored: an error snackbar is shown and the page stays
            // open.
            if (string.IsNullOrEmpty(MeasureTitle))
            {
                await SnackbarError.Instance.ShowSnackbar(AppRes.CosmicOnAirSummaryPage_Snackbar_MeasureNoTitle);
            }
            else
            {
                CompleteMeasure();
                // The series is inserted before its points, and each point then takes the series'
                // Index as read after this insert.
                _measureActual.Insert();
                // Stops before the last element so the appended closing point is not stored.
                for (int i = 0; i < ListOfMeasures.Count - 1; i++)
                {
                    ListOfMeasures[i].OpenRadiationSerialMeasureIndex = _measureActual.Index;
                    ListOfMeasures[i].Insert();
                }

                SaveCumulativeDose();

                // Uses the first stored account row; automatic sending happens only when that
                // account allows it.
                OpenRadiationAccount account = new OpenRadiationAccount().Select()[0];
                if (account.IsAutomaticSendEnable)
                {
                    // Sends the series with its real points only. IsSend is set and saved only
                    // when the send reports success.
                    if (await OpenRadiationService.Instance.SendMeasuresToOpenRadiation(account.Username, account.Password, _measureActual, ListOfMeasures.Take(ListOfMeasures.Count - 1)))
                    {
                        _measureActual.IsSend = true;
                        _measureActual.Update();
                    }
                }

                // The sent notice depends on the series' IsSend flag, not on whether a send was
                // tried in this call.
                if (_measureActual.IsSend)
                {
                    await InformationSnackbar.Instance.ShowSnackbar(AppRes.OpenRadiationSummaryPage_SnackbarInfo_MeasuresSent);
                }

                // Reloads the measure list before the page is popped, so the new series appears
                // when the user goes back.
                MeasurePageViewModel.Instance.GetMeasures(0);
                await Shell.Current.Navigation.PopAsync();
            }

            IsEnableButtonSave = true;
            UpdateButtonSave();
        }
    }
}
