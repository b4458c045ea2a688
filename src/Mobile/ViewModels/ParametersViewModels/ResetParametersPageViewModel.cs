/*
 * Backs the reset page. Six checkboxes choose which stored data to wipe, and the reset button runs
 * the matching reset methods, then briefly shows a confirmation. Each reset method deletes or
 * overwrites stored rows, then tells the owning view models (measures, graphs, OpenRadiation
 * account, VallatraWeb, sensors) to reload or clear their bound data so the screens match storage.
 * The reset button's enabled state and opacity follow the checkboxes only when
 * SetResetButtonOpacity is called after a change. The reset dialog calls the same reset methods to
 * wipe everything.
 */
using VeldeLia.Datas;
using VeldeLia.Datas.Graphs;
using VeldeLia.Datas.Measures;
using VeldeLia.Mobile.ViewModels.GraphsViewModels;
using VeldeLia.Mobile.ViewModels.MeasuresViewModels;
using VeldeLia.Mobile.ViewModels.SensorsViewModels;

namespace VeldeLia.Mobile.ViewModels.ParametersViewModels
{
    public class ResetParametersPageViewModel : BaseViewModel
    {
        public static ResetParametersPageViewModel Instance { get; } = new ResetParametersPageViewModel();

        #region Reset Settings

        /// <summary>
        /// For each OpenRadiation series, deletes the child measures found by the series Index,
        /// then the series row itself. It then deletes every VeldeLia measure and reloads the
        /// measure page list by passing 0.
        /// </summary>
        public void ResetMeasureList()
        {
            foreach (var item in new OpenRadiationSerialMeasure().Select().ToList())
            {
                var serialMeasures = new OpenRadiationMeasure().SelectBySerialMeasureId(item.Index);
                foreach (var measure in serialMeasures)
                {
                    measure.Delete();
                }

                item.Delete();
            }

            var measures = new VeldeLiaMeasure().Select().ToList();
            foreach (var measure in measures)
            {
                measure.Delete();
            }

            MeasurePageViewModel.Instance.GetMeasures(0);
        }

        /// <summary>
        /// For each of four chart tables, deletes every stored row and clears the matching
        /// in-memory list, so the bound graphs empty without a reload. OpenRadiationDoseRateList
        /// has no stored table here and may be null, hence the check. The visibility setters run
        /// last so they see the emptied lists.
        /// </summary>
        public void ResetGraphs()
        {
            var listDoseRate = new DoseRateChartDatas().Select().ToList();
            foreach (var measure in listDoseRate)
            {
                measure.Delete();
            }
            GraphsPageViewModel.Instance.DoseRateList.Clear();

            var listCountRate = new CountRateChartDatas().Select().ToList();
            foreach (var measure in listCountRate)
            {
                measure.Delete();
            }
            GraphsPageViewModel.Instance.CountRateList.Clear();

            var listDoseRateOpenRadiation = new GroundIntegratedDoseOpenRadiationChartDatas().Select().ToList();
            foreach (var measure in listDoseRateOpenRadiation)
            {
                measure.Delete();
            }
            GraphsPageViewModel.Instance.ProfessionalOpenRadiationMonthDoseListe.Clear();

            var listCountRateOpenRadiation = new FlyIntegratedDoseOpenRadiationChartDatas().Select().ToList();
            foreach (var measure in listCountRateOpenRadiation)
            {
                measure.Delete();
            }
            GraphsPageViewModel.Instance.OtherOpenRadiationMonthDoseListe.Clear();

            if(GraphsPageViewModel.Instance.OpenRadiationDoseRateList != null)
            {
            GraphsPageViewModel.Instance.OpenRadiationDoseRateList.Clear();
            }
            
            GraphsPageViewModel.Instance.SetRealTimeCountRateGraphVisibility();
            GraphsPageViewModel.Instance.SetRealTimeDoseRateGraphVisibility();
            GraphsPageViewModel.Instance.SetNoDataGraphMessageVisibility();
            GraphsPageViewModel.Instance.SetOpenRadiationDoseRateGraphVisibility();

        }

        /// <summary>
        /// Turns the OpenRadiation measure off in the account. It then saves a settings object with
        /// Index 0 and defaults: finite measure, MeasureTime 30, OpenRadiation time 5, counts 200,
        /// series max duration 24, IsOpenRadiationMeasureInTime false. The account page switch is
        /// set to false directly, without running EnableDisableOpenRadiationMeasure. The settings
        /// and measure pages are refreshed last.
        /// </summary>
        public void ResetMeasureSettings()
        {
            var openRadiationAccount = new OpenRadiationAccount().SelectFirst();
            openRadiationAccount.IsOpenRadiationMeasurementEnable = false;
            openRadiationAccount.Update();

            var measureSettings = new MeasureSettings()
            {
                Index = 0,
                MeasureType = MeasureType.FINITE_MEASURE,
                MeasureTime = 30,
                Comment = string.Empty,
                OpenRadiationMeasureTime = 5,
                OpenRadiationMeasureCounts = 200,
                OpenRadiationMeasureSerieMaxDuration = 24,
                IsOpenRadiationMeasureInTime = false,
            };
            measureSettings.Update();
            OpenRadiationAccountParametersPageViewModel.Instance.OpenRadiationMeasureEnable = false;
            MeasureSettingsPageViewModel.Instance.InitSettings();
            MeasurePageViewModel.Instance.SetOpenRadiationMeasurePage();
        }

        /// <summary>
        /// Clearing the switch and then running EnableDisableOpenRadiationMeasure turns automatic
        /// send off, stores the finite measure type and refreshes the graphs. After that, the
        /// credentials and every flag on the account row are cleared. The bound switches are
        /// reloaded from the row, and the login entries are shown.
        /// </summary>
        public void ResetOpenRadiationSettings()
        {
            OpenRadiationAccountParametersPageViewModel.Instance.OpenRadiationMeasureEnable = false;
            OpenRadiationAccountParametersPageViewModel.Instance.EnableDisableOpenRadiationMeasure();
            var openRadiationAccount = new OpenRadiationAccount().SelectFirst();
            openRadiationAccount.Username = string.Empty;
            openRadiationAccount.Password = string.Empty;
            openRadiationAccount.IsOpenRadiationMeasurementEnable = false;
            openRadiationAccount.IsConnected = false;
            openRadiationAccount.IsAutomaticSendEnable = false;
            openRadiationAccount.Update();

            OpenRadiationAccountParametersPageViewModel.Instance.VerifyOpenRadiationMeasureEnable();
            OpenRadiationAccountParametersPageViewModel.Instance.VerifyAutomaticSendIsEnable();
            OpenRadiationAccountParametersPageViewModel.Instance.AreVisibleNotConnectedElements = true;
            OpenRadiationAccountParametersPageViewModel.Instance.AreVisibleConnectedElements = false;
        }

        /// <summary>
        /// Disconnects VallatraWeb through its page view model, then calls Delete on a new
        /// Intervention.
        /// </summary>
        public async Task ResetVallatraWebSettings()
        {
           await VallatraWebParametersPageViewModel.Instance.DisconnectToVallatraWeb();
           new Intervention().Delete();
        }

        /// <summary>
        /// Saves a last-connected-sensor object with Index 0, empty name and serial number, and the
        /// current time. The sensors page then recomputes its favorite sensor.
        /// </summary>
        public void ResetLastConnectedSensor()
        {
            var lastConnectedSensor = new LastConnectedSensor()
            {
                Index = 0,
                Name = string.Empty,
                SerialNumber = string.Empty,
                LastConnexion = DateTime.Now
            };
            lastConnectedSensor.Update();
            SensorsPageViewModel.Instance.SetFavoriteSensor(); 
        }

        #endregion //Reset Settings.

        #region Checkbox selection

        public bool IsCheckedResetListOfMeasures { get => GetValue<bool>(); set => SetValue(value); }

        public bool IsCheckedResetGraphs { get => GetValue<bool>(); set => SetValue(value); }

        public bool IsCheckedResetMeasureSettings { get => GetValue<bool>(); set => SetValue(value); }

        public bool IsCheckedResetOpenRadiationSettings { get => GetValue<bool>(); set => SetValue(value); }

        public bool IsCheckedResetVallatraWebSettings { get => GetValue<bool>(); set => SetValue(value); }

        public bool IsCheckedResetLastSensorConnected { get => GetValue<bool>(); set => SetValue(value); }

        /// <summary>
        /// Clears all six boxes but does not update the reset button state.
        /// </summary>
        public void UncheckAllCheckBox()
        {
            IsCheckedResetListOfMeasures = false;
            IsCheckedResetGraphs = false;
            IsCheckedResetMeasureSettings = false;
            IsCheckedResetOpenRadiationSettings = false;
            IsCheckedResetVallatraWebSettings = false;
            IsCheckedResetLastSensorConnected = false;
        }

        #endregion //Checkbox selection.

        #region ValidationMessage Visibility

        public bool IsVisibleResetValidationMessage { get => GetValue<bool>(); set => SetValue(value); }

        /// <summary>
        /// Shows the confirmation for 2000 ms, then hides it. A caller that awaits this waits the
        /// whole two seconds.
        /// </summary>
        public async Task ShowValidationText()
        {
            IsVisibleResetValidationMessage = true;
            await Task.Delay(2000);
            IsVisibleResetValidationMessage = false;
        }
        #endregion //ValidationMessage Visibility.

        #region ResetButton Opacity

        public bool IsEnableResetButton { get => GetValue<bool>(); set => SetValue(value); }

        /// <summary>
        /// Derived from IsEnableResetButton and raises no change by itself, so
        /// SetResetButtonOpacity raises it after every change.
        /// </summary>
        public double ResetButtonOpacity
        {
            get
            {
                if (IsEnableResetButton == false)
                {
                    return 0.5;
                }
                else
                {
                    return 1;
                }
            }
        }

        /// <summary>
        /// Enables the button if any of the six boxes is checked. For example, with only graphs
        /// checked the button is enabled with opacity 1; with none checked it is disabled with
        /// opacity 0.5.
        /// </summary>
        public void SetResetButtonOpacity()
        {
            if (IsCheckedResetListOfMeasures == true || IsCheckedResetGraphs == true || IsCheckedResetMeasureSettings == true || IsCheckedResetOpenRadiationSettings == true || IsCheckedResetVallatraWebSettings == true || IsCheckedResetLastSensorConnected == true)
            {
                IsEnableResetButton = true;
                OnPropertyChanged(nameof(ResetButtonOpacity));
            }
            else
            {
                IsEnableResetButton = false;
                OnPropertyChanged(nameof(ResetButtonOpacity));
            }
        }

        #endregion //ResetButton Opacity.

        #region Method liiked on button

        /// <summary>
        /// Runs the checked resets in a fixed order: measures, graphs, measure settings,
        /// OpenRadiation, VallatraWeb, last sensor. It then unchecks every box and shows the
        /// confirmation.
        /// </summary>
        public async void ResetSelectedSettings()
        {
            if(IsCheckedResetListOfMeasures == true)
            {
                ResetMeasureList();
            }

            if(IsCheckedResetGraphs == true)
            {
                ResetGraphs();
            }

            if(IsCheckedResetMeasureSettings == true)
            {
                ResetMeasureSettings();
            }

            if(IsCheckedResetOpenRadiationSettings == true)
            {
                ResetOpenRadiationSettings();
            }

            if(IsCheckedResetVallatraWebSettings == true)
            {
                ResetVallatraWebSettings();
            }

            if(IsCheckedResetLastSensorConnected == true)
            {
                ResetLastConnectedSensor();
            }
            UncheckAllCheckBox();
            await ShowValidationText();
        }
        #endregion //Method liiked on button.
    }
}
