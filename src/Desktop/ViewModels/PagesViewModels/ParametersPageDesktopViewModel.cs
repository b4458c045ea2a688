/*
 * Backs the desktop parameters page with VallatraWeb sharing and pairing, the OpenRadiation
 * account and measurement mode, and a selective reset of stored data. Most bound properties mirror
 * a row read through Select()[0] or SelectFirst(), so the methods named Verify… or Check… copy
 * stored values into properties for the view. The methods that write back persist with Update()
 * and then refresh the measures, graphs and measure-settings view models through their shared
 * Instance singletons. The pairing and connection blocks are shown by sets of visibility flags,
 * and each Update… method sets exactly one flag of its set to true.
 */
using VeldeLia.Datas;
using VeldeLia.Datas.Measures;
using VeldeLia.Datas.VallatraWebDatas;
using VeldeLia.Mobile.ViewModels;
using VeldeLia.Services;
using VeldeLia.Desktop.ViewModels.PagesViewModels;
using VeldeLia.Application;
using VeldeLia.Mobile.Helpers;
using VeldeLia.Datas.Graphs;
using VeldeLia.Mobile.Components.GlobalComponents;
using VeldeLia.Resources.Strings;

namespace VeldeLia.Desktop.ViewModels.PagesViewModels
{
    /// <summary>
    /// Its state lives in the GetValue/SetValue store from BaseViewModel, apart from the computed
    /// opacity and enable properties, which read the database on every get.
    /// </summary>
    public class ParametersPageDesktopViewModel : BaseViewModel
    {
        /// <summary>
        /// One shared instance, which other view models and this class reach through Instance so
        /// that they all see the same bound state.
        /// </summary>
        public static ParametersPageDesktopViewModel Instance { get; } = new ParametersPageDesktopViewModel();

        #region VallatraWeb

        /// <summary>
        /// Rebuilds the VallatraWeb part of the view from storage. The shared flag comes from the
        /// first AppSettings row. The pairing block shows as paired when at least one licence is
        /// stored and as not paired otherwise. At least one AppSettings row must exist.
        /// </summary>
        public void CheckSharedDatasAndPair()
        {
            if (AppSettings.Select()[0].IsSharedDatasVallatraWeb)
            {
                UpdateSharedDatasVallatraWeb();
            }
            else
            {
                UpdateNotSharedDatasVallatraWeb();
            }

            if (LicenceVallatraWeb.Select().Count > 0)
            {
                UpdatePairToVallatraWeb();
            }
            else
            {
                UpdateNotPairToVallatraWeb();
            }
        }


        /// <summary>
        /// Held as two complementary flags so the view can bind each block without a converter. The
        /// two Update…SharedDatas methods keep them opposite.
        /// </summary>
        public bool IsSharedDatasVallatraWeb { get => GetValue<bool>(); set => SetValue(value); }
        public bool IsNotSharedDatasVallatraWeb { get => GetValue<bool>(); set => SetValue(value); }
        /// <summary>
        /// Shows sharing as off and persists false in the first AppSettings row. Besides the
        /// toggle, UpdateMeasureSettings and ResetVallatraWebSettings call this to force sharing
        /// off.
        /// </summary>
        public void UpdateNotSharedDatasVallatraWeb()
        {
            IsSharedDatasVallatraWeb = false;
            IsNotSharedDatasVallatraWeb = true;
            var settings = AppSettings.Select()[0];
            settings.IsSharedDatasVallatraWeb = false;
            settings.Update();
        }
        public void UpdateSharedDatasVallatraWeb()
        {
            IsSharedDatasVallatraWeb = true;
            IsNotSharedDatasVallatraWeb = false;
            var settings = AppSettings.Select()[0];
            settings.IsSharedDatasVallatraWeb = true;
            settings.Update();
        }


        /// <summary>
        /// Does nothing when the entry is null or empty. Otherwise it shows the "pairing" block
        /// before the await, so the view shows progress during the service call, and clears the
        /// entry after the call returns.
        /// </summary>
        public async Task AppairToVallatraWeb()
        {
            if (!string.IsNullOrEmpty(QrContentEntryValue))
            {
                UpdatePairingToVallatraWeb();
                LicenceVallatraWeb licence = new(QrContentEntryValue);
                await VallatraWebService.Instance.AppairVeldeLiaToVallatraWeb(licence);
                QrContentEntryValue = "";
            }
        }

        public string QrContentEntryValue { get => GetValue<string>(); set => SetValue(value); }
        public bool IsVisibleBlockNotPairToVallatraWeb { get => GetValue<bool>(); set => SetValue(value); }
        /// <summary>
        /// The four pairing visibility methods each set exactly one of the four block flags to true
        /// and the other three to false.
        /// </summary>
        public void UpdateNotPairToVallatraWeb()
        {
            IsVisibleBlockNotPairToVallatraWeb = true;
            IsVisibleBlockPairingToVallatraWeb = false;
            IsVisibleBlockErrorPairToVallatraWeb = false;
            IsVisibleBlockPairToVallatraWeb = false;
        }
        public bool IsVisibleBlockPairingToVallatraWeb { get => GetValue<bool>(); set => SetValue(value); }
        public void UpdatePairingToVallatraWeb()
        {
            IsVisibleBlockNotPairToVallatraWeb = false;
            IsVisibleBlockPairingToVallatraWeb = true;
            IsVisibleBlockErrorPairToVallatraWeb = false;
            IsVisibleBlockPairToVallatraWeb = false;
        }
        public bool IsVisibleBlockPairToVallatraWeb { get => GetValue<bool>(); set => SetValue(value); }
        public void UpdatePairToVallatraWeb()
        {
            IsVisibleBlockNotPairToVallatraWeb = false;
            IsVisibleBlockPairingToVallatraWeb = false;
            IsVisibleBlockErrorPairToVallatraWeb = false;
            IsVisibleBlockPairToVallatraWeb = true;
        }
        public bool IsVisibleBlockErrorPairToVallatraWeb { get => GetValue<bool>(); set => SetValue(value); }
        public string ErrorMessage { get => GetValue<string>(); set => SetValue(value); }
        /// <summary>
        /// Shows the error block and message for 4000 ms. It then calls CheckSharedDatasAndPair,
        /// which replaces the error block with the paired or not-paired block, depending on whether
        /// a licence is now stored.
        /// </summary>
        public async Task UpdateErrorPairToVallatraWeb(string erreur)
        {
            ErrorMessage = erreur;
            IsVisibleBlockNotPairToVallatraWeb = false;
            IsVisibleBlockPairingToVallatraWeb = false;
            IsVisibleBlockErrorPairToVallatraWeb = true;
            IsVisibleBlockPairToVallatraWeb = false;
            await Task.Delay(4000);
            CheckSharedDatasAndPair();
        }


        #endregion


        #region OpenRadiation

        /// <summary>
        /// Makes the connected or disconnected layout match the stored account. When the account is
        /// not connected, DisconnectFromOpenRadiation also writes empty credentials and IsConnected
        /// = false back to the account row.
        /// </summary>
        public void VerifyUserConnected()
        {
            var selectedOpenRadiationSettings = new OpenRadiationAccount().Select()[0];
            if (selectedOpenRadiationSettings.IsConnected)
            {
                ConnectVisualyToOpenRadiation(selectedOpenRadiationSettings.Username);
            }
            else
            {
                DisconnectFromOpenRadiation();
            }
        }

        /// <summary>
        /// Copies the stored measurement flag into the bound toggle. No handlers run, so measure
        /// settings and graphs are left unchanged.
        /// </summary>
        public void VerifyOpenRadiationMeasureEnable()
        {
            OpenRadiationMeasureEnable = new OpenRadiationAccount().Select()[0].IsOpenRadiationMeasurementEnable;
        }
        /// <summary>
        /// Expects the view to have already written the new toggle value into
        /// OpenRadiationMeasureEnable. Turning measurement off also forces automatic sending off,
        /// both in the bound property and in the account row. The two computed properties read the
        /// database, so they are re-notified only after Update() has stored the new value.
        /// </summary>
        public void EnableDisableOpenRadiationMeasure()
        {
            var selectedOpenRadiationSettings = new OpenRadiationAccount().Select()[0];
            selectedOpenRadiationSettings.IsOpenRadiationMeasurementEnable = OpenRadiationMeasureEnable;

            if (!OpenRadiationMeasureEnable)
            {
                IsAutomaticSendOpenRadiation = false;
                selectedOpenRadiationSettings.IsAutomaticSendEnable = IsAutomaticSendOpenRadiation;
            }

            selectedOpenRadiationSettings.Update();

            // Without these notifications the automatic-send switch would keep its old enabled
            // state and opacity.
            OnPropertyChanged(nameof(IsEnableAutomaticSendOpenRadiation));
            OnPropertyChanged(nameof(AutomaticSendOpenRadiationOpacity));
            UpdateMeasureSettings();

            MeasuresPageDesktopViewModel.Instance.SetRealTimeDatasTitle();
        }

        /// <summary>
        /// Switches the stored measure type to match the OpenRadiation toggle. When it is enabled,
        /// VallatraWeb sharing is turned off and the OpenRadiation measure list is reset. When it
        /// is disabled, the graphs are re-initialised only if a sensor is present in the global
        /// session.
        /// </summary>
        private void UpdateMeasureSettings()
        {
            var selectedSettings = new MeasureSettings().Select()[0];

            if (OpenRadiationMeasureEnable)
            {
                selectedSettings.MeasureType = MeasureType.OPENRADIATION_MEASURE;
                UpdateNotSharedDatasVallatraWeb();
                OpenRadiationMeasureService.Instance.ResetList();
                MeasuresPageDesktopViewModel.Instance.UpdateDoseRateAverageOrCountRateVisibility(0);
            }
            else
            {
                selectedSettings.MeasureType = MeasureType.FINITE_MEASURE;
                if (GlobalSession.Instance.Sensor != null)
                {
                    GraphsPageDesktopViewModel.Instance.InitGraphs();
                }
            }
            // Persisted before the refresh calls below, so that InitSettings and the visibility
            // setters read the new MeasureType.
            selectedSettings.Update();

            MeasureSettingsDesktopViewModel.Instance.InitSettings();
            MeasuresPageDesktopViewModel.Instance.SetOpenRadiationMeasurePage();

            GraphsPageDesktopViewModel.Instance.SetIntegratedDoseGraphVisibility();
            GraphsPageDesktopViewModel.Instance.SetRealTimeCountRateGraphVisibility();
            GraphsPageDesktopViewModel.Instance.SetNoDataGraphMessageVisibility();
            GraphsPageDesktopViewModel.Instance.SetRealTimeDoseRateGraphVisibility();
            GraphsPageDesktopViewModel.Instance.SetOpenRadiationDoseRateGraphVisibility();
        }

        public bool OpenRadiationMeasureEnable { get => GetValue<bool>(); set => SetValue(value); }
        /// <summary>
        /// Read from the account row on each get, so binding updates depend on the
        /// OnPropertyChanged calls in EnableDisableOpenRadiationMeasure.
        /// </summary>
        public bool IsEnableAutomaticSendOpenRadiation { get => new OpenRadiationAccount().Select()[0].IsOpenRadiationMeasurementEnable; }
        /// <summary>
        /// Dims the automatic-send control when OpenRadiation measurement is off: 0.5 when
        /// disabled, 1 when enabled.
        /// </summary>
        public double AutomaticSendOpenRadiationOpacity
        {
            get
            {
                var isOpenRadiationMeasureEnable = new OpenRadiationAccount().Select()[0].IsOpenRadiationMeasurementEnable;
                if (!isOpenRadiationMeasureEnable)
                {
                    return 0.5;
                }
                else
                {
                    return 1;
                }
            }
        }

        public bool IsAutomaticSendOpenRadiation { get => GetValue<bool>(); set => SetValue(value); }
        /// <summary>
        /// Persists the current switch value as it stands. It doesn't check whether measurement is
        /// enabled.
        /// </summary>
        public void EnableDisableAutomaticSend()
        {

            var select = new OpenRadiationAccount().Select()[0];
            select.IsAutomaticSendEnable = IsAutomaticSendOpenRadiation;
            select.Update();
        }
        /// <summary>
        /// Reloads the automatic-send switch from the account row, for example after
        /// ResetOpenRadiationSettings has cleared it.
        /// </summary>
        public void VerifyAutomaticSendIsEnable()
        {
            IsAutomaticSendOpenRadiation = new OpenRadiationAccount().Select()[0].IsAutomaticSendEnable;
        }

        public bool AreVisibleNotConnectedElements { get => GetValue<bool>(); set => SetValue(value); }
        public string EntryUsername { get => GetValue<string>(); set => SetValue(value); }
        public string EntryPassword { get => GetValue<string>(); set => SetValue(value); }
        /// <summary>
        /// With both fields non-empty, it tries the login. On success it stores the credentials,
        /// marks the account connected and stores measurement as disabled, so the user must enable
        /// it again after each login. When the login returns false, nothing changes here. When
        /// either field is empty, it shows a snackbar instead.
        /// </summary>
        public async Task ConnectToOpenRadiation()
        {
            if (!string.IsNullOrEmpty(EntryUsername) && !string.IsNullOrEmpty(EntryPassword))
            {
                if (await OpenRadiationService.Instance.LogIn(EntryUsername, EntryPassword))
                {
                    var datas = new OpenRadiationAccount().Select()[0];
                    datas.Username = EntryUsername;
                    datas.Password = EntryPassword;
                    datas.IsConnected = true;
                    datas.IsOpenRadiationMeasurementEnable = false;
                    datas.Update();

                    ConnectVisualyToOpenRadiation(EntryUsername);
                }
            }
            else
            {
                await SnackbarError.Instance.ShowSnackbar(AppRes.OpenRadiationAccountParametersPage_SnackbarError_EnterLoginDetails);
            }
        }



        /// <summary>
        /// Only changes the view: it swaps to the connected layout, clears both entry fields and
        /// shows the username. The account row is not touched, so callers persist the connection
        /// themselves.
        /// </summary>
        public void ConnectVisualyToOpenRadiation(string username)
        {
            AreVisibleNotConnectedElements = false;
            AreVisibleConnectedElements = true;
            EntryUsername = "";
            EntryPassword = "";
            OpenRadiationUserName = username;
        }
        public string OpenRadiationUserName { get => GetValue<string>(); set => SetValue(value); }
        public bool AreVisibleConnectedElements { get => GetValue<bool>(); set => SetValue(value); }
        /// <summary>
        /// Unlike the connect counterpart, this one persists the result too, clearing the stored
        /// username and password and setting IsConnected to false.
        /// </summary>
        public void DisconnectFromOpenRadiation()
        {
            AreVisibleNotConnectedElements = true;
            AreVisibleConnectedElements = false;
            var opendRadiationSettings = new OpenRadiationAccount().Select()[0];
            opendRadiationSettings.IsConnected = false;
            opendRadiationSettings.Username = "";
            opendRadiationSettings.Password = "";
            opendRadiationSettings.Update();
        }

        /// <summary>
        /// Opens the OpenRadiation password-reset page in the system's preferred browser mode.
        /// </summary>
        public async Task OpenBrowserForResetPasswordOpenRadiation()
        {
            var uri = new Uri(OpenRadiationConstants.OpenRadiationResetPasswordUrl);
            await Browser.Default.OpenAsync(uri, BrowserLaunchMode.SystemPreferred);
        }

        #endregion


        #region Reset

        /// <summary>
        /// One checkbox per reset category. ResetSelectedSettings runs only the checked ones.
        /// </summary>
        public bool IsCheckedResetListOfMeasures { get => GetValue<bool>(); set => SetValue(value); }
        public bool IsCheckedResetGraphs { get => GetValue<bool>(); set => SetValue(value); }
        public bool IsCheckedResetMeasureSettings { get => GetValue<bool>(); set => SetValue(value); }
        public bool IsCheckedResetOpenRadiationSettings { get => GetValue<bool>(); set => SetValue(value); }
        public bool IsCheckedResetVallatraWebSettings { get => GetValue<bool>(); set => SetValue(value); }
        public void UncheckAllCheckBox()
        {
            IsCheckedResetListOfMeasures = false;
            IsCheckedResetGraphs = false;
            IsCheckedResetMeasureSettings = false;
            IsCheckedResetOpenRadiationSettings = false;
            IsCheckedResetVallatraWebSettings = false;
        }

        public bool IsVisibleResetValidationMessage { get => GetValue<bool>(); set => SetValue(value); }
        /// <summary>
        /// Shows the confirmation message for 2000 ms and then hides it again.
        /// </summary>
        public async Task ShowValidationText()
        {
            IsVisibleResetValidationMessage = true;
            await Task.Delay(2000);
            IsVisibleResetValidationMessage = false;
        }



        public bool IsEnableResetButton { get => GetValue<bool>(); set => SetValue(value); }

        /// <summary>
        /// Returns 0.5 while the reset button is disabled and 1 when it is enabled. It is computed,
        /// so it changes only when SetResetButtonOpacity raises the notification.
        /// </summary>
        public double ResetButtonOpacity
        {
            get
            {
                if (!IsEnableResetButton)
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
        /// Enables the button when at least one checkbox is checked. For example, with only the
        /// graphs box checked the button is enabled and its opacity becomes 1. With none checked it
        /// is disabled at 0.5.
        /// </summary>
        public void SetResetButtonOpacity()
        {
            if (IsCheckedResetListOfMeasures || IsCheckedResetGraphs || IsCheckedResetMeasureSettings || IsCheckedResetOpenRadiationSettings || IsCheckedResetVallatraWebSettings)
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

        /// <summary>
        /// Runs the checked resets in a fixed order: measures, graphs, measure settings,
        /// OpenRadiation, then VallatraWeb. It then unchecks every box and awaits the confirmation
        /// message.
        /// </summary>
        public async void ResetSelectedSettings()
        {
            if (IsCheckedResetListOfMeasures)
            {
                ResetMeasureList();
            }
            if (IsCheckedResetGraphs)
            {
                ResetGraphs();
            }
            if (IsCheckedResetMeasureSettings)
            {
                ResetMeasureSettings();
            }
            if (IsCheckedResetOpenRadiationSettings)
            {
                ResetOpenRadiationSettings();
            }
            if (IsCheckedResetVallatraWebSettings)
            {
                ResetVallatraWebSettings();
            }
            UncheckAllCheckBox();
            await ShowValidationText();
        }

        /// <summary>
        /// Deletes each series' OpenRadiation measures before the series itself, then deletes every
        /// VeldeLia measure. It then reloads the measures page through GetMeasures(0).
        /// </summary>
        public void ResetMeasureList()
        {
            foreach (var serie in new OpenRadiationSerialMeasure().Select())
            {
                var measures = new OpenRadiationMeasure().SelectBySerialMeasureId(serie.Index);
                foreach (var measure in measures)
                {
                    measure.Delete();
                }
                serie.Delete();
            }
            foreach (var measureVallatra in new VeldeLiaMeasure().Select())
            {

                measureVallatra.Delete();
            }
            MeasuresPageDesktopViewModel.Instance.GetMeasures(0);
        }

        /// <summary>
        /// For each chart type it deletes the stored rows and then clears the matching in-memory
        /// list in the graphs view model. After that it recomputes which graphs and which no-data
        /// message are visible.
        /// </summary>
        public void ResetGraphs()
        {

            // DoseRate
            foreach (var doseRateData in new DoseRateChartDatas().Select())
            {
                doseRateData.Delete();
            }
            GraphsPageDesktopViewModel.Instance.DoseRateList.Clear();

            // CountRate
            foreach (var countRateData in new CountRateChartDatas().Select())
            {
                countRateData.Delete();
            }
            GraphsPageDesktopViewModel.Instance.CountRateList.Clear();


            // ProfessionalOpenRadiation
            foreach (var professionalIntegratedDoseOpenRadiationChartData in new ProfessionalIntegratedDoseOpenRadiationChartDatas().Select())
            {
                professionalIntegratedDoseOpenRadiationChartData.Delete();
            }
            GraphsPageDesktopViewModel.Instance.ProfessionalOpenRadiationMonthDoseListe.Clear();

            //Other OpenRadiation
            foreach (var monthDoseData in new OtherIntegratedDoseOpenRadiationChartDatas().Select())
            {
                monthDoseData.Delete();
            }
            GraphsPageDesktopViewModel.Instance.OtherOpenRadiationMonthDoseListe.Clear();

            // OpenRadiation

            if (GraphsPageDesktopViewModel.Instance.OpenRadiationDoseRateList != null)
            {
                GraphsPageDesktopViewModel.Instance.OpenRadiationDoseRateList.Clear();
            }

            GraphsPageDesktopViewModel.Instance.SetNoDataGraphMessageVisibility();
            GraphsPageDesktopViewModel.Instance.SetOpenRadiationDoseRateGraphVisibility();
            GraphsPageDesktopViewModel.Instance.SetRealTimeCountRateGraphVisibility();
            GraphsPageDesktopViewModel.Instance.SetRealTimeDoseRateGraphVisibility();
        }


        /// <summary>
        /// Turns off OpenRadiation measurement on the account. It then overwrites the settings row
        /// with Index 0, using a finite measure type with a measure time of 30, an OpenRadiation
        /// time of 5, 200 counts, a series max duration of 24, and in-time mode off. Automatic
        /// sending is not changed here.
        /// </summary>
        public void ResetMeasureSettings()
        {
            var account = new OpenRadiationAccount().SelectFirst();
            account.IsOpenRadiationMeasurementEnable = false;
            account.Update();

            var settings = new MeasureSettings()
            {
                Index = 0,
                MeasureType = MeasureType.FINITE_MEASURE,
                MeasureTime = 30,
                Comment = "",
                OpenRadiationMeasureTime = 5,
                OpenRadiationMeasureCounts = 200,
                OpenRadiationMeasureSerieMaxDuration = 24,
                IsOpenRadiationMeasureInTime = false
            };
            settings.Update();

            // Keeps the bound toggle in line with the value just stored before the dependent views
            // re-read settings.
            OpenRadiationMeasureEnable = false;
            MeasureSettingsDesktopViewModel.Instance.InitSettings();
            MeasuresPageDesktopViewModel.Instance.SetOpenRadiationMeasurePage();
        }

        /// <summary>
        /// Sets the toggle to false first, so that EnableDisableOpenRadiationMeasure takes its
        /// disable path: automatic send off, finite measure type, and graphs and views refreshed.
        /// It then clears the stored credentials and connection flags and reloads the bound toggles
        /// from the row. The last two assignments show the login form without writing to the
        /// database again.
        /// </summary>
        public void ResetOpenRadiationSettings()
        {
            OpenRadiationMeasureEnable = false;
            EnableDisableOpenRadiationMeasure();
            var openRadiationAccount = new OpenRadiationAccount().SelectFirst();
            openRadiationAccount.Username = "";
            openRadiationAccount.Password = "";
            openRadiationAccount.IsOpenRadiationMeasurementEnable = false;
            openRadiationAccount.IsConnected = false;
            openRadiationAccount.IsAutomaticSendEnable = false;
            openRadiationAccount.Update();
            VerifyOpenRadiationMeasureEnable();
            VerifyAutomaticSendIsEnable();
            AreVisibleNotConnectedElements = true;
            AreVisibleConnectedElements = false;

        }

        /// <summary>
        /// Removes every stored licence, then turns VallatraWeb data sharing off.
        /// </summary>
        public void ResetVallatraWebSettings()
        {
            foreach (var licences in LicenceVallatraWeb.Select())
            {
                licences.Remove();
            }
            UpdateNotSharedDatasVallatraWeb();
        }


        #endregion
    }
}
