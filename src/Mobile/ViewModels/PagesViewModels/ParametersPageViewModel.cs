/*
 * Mirrors stored settings into bindable page flags and writes the user's choices back, for
 * VallatraWeb data sharing and pairing, the OpenRadiation account and measurement mode, and a
 * selective reset of stored data. Most methods read the first row of a settings table, change
 * fields, call Update(), then refresh other singleton view models such as MeasurePageViewModel and
 * GraphsPageViewModel. The four pairing blocks are mutually exclusive: each
 * Update*PairToVallatraWeb method sets exactly one of them to true. OpenRadiation measurement and
 * VallatraWeb data sharing exclude each other, because switching either one on switches the other
 * off in storage.
 */
using Microsoft.Maui.ApplicationModel;
using VeldeLia.Application;
using VeldeLia.Datas;
using VeldeLia.Datas.Graphs;
using VeldeLia.Datas.Measures;
using VeldeLia.Datas.VallatraWebDatas;
using VeldeLia.Mobile.Components.GlobalComponents;
using VeldeLia.Mobile.Models;
using VeldeLia.Mobile.ViewModels.ComponentsViewModels.MeasurePageComponentsViewModels;
using VeldeLia.Resources.Strings;
using VeldeLia.Services;
using System;
using System.Linq;
using System.Threading.Tasks;

namespace VeldeLia.Mobile.ViewModels.PagesViewModels
{
    public class ParametersPageViewModel: BaseViewModel
    {
        /// <summary>
        /// Shared instance created when the type is first used. The public constructor still allows
        /// separate instances, which would not share this one's bindable state.
        /// </summary>
        public static ParametersPageViewModel Instance { get; } = new ParametersPageViewModel();

        public ParametersPageViewModel()
        {
        }

        /// <summary>
        /// Rebuilds the sharing flags and the pairing block from storage. It expects at least one
        /// AppSettings row. When sharing is stored as on, the call goes through
        /// UpdateSharedDatasVallatraWeb, which also writes OpenRadiation measurement off, so a
        /// plain refresh has that side effect. Any stored licence counts as paired. The "pairing"
        /// and "error" blocks are never chosen here.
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

        #region VallatraWeb

        #region SharedDatas

        /// <summary>
        /// Kept as the complement of IsNotSharedDatasVallatraWeb, so the view can bind to either
        /// state without a converter.
        /// </summary>
        public bool IsSharedDatasVallatraWeb
        {
            get => GetValue<bool>(); set => SetValue(value);
        }

        public bool IsNotSharedDatasVallatraWeb
        {
            get => GetValue<bool>(); set => SetValue(value);
        }

        /// <summary>
        /// Hides sharing in the UI and persists it. UpdateMeasureSettings calls this whenever
        /// OpenRadiation measurement is switched on.
        /// </summary>
        public void UpdateNotSharedDatasVallatraWeb()
        {
            IsSharedDatasVallatraWeb = false;
            IsNotSharedDatasVallatraWeb = true;

            // The local variable shadows the AppSettings type name, which is why the type is
            // qualified through Datas here.
            var AppSettings = Datas.AppSettings.Select()[0];
            AppSettings.IsSharedDatasVallatraWeb = false;
            AppSettings.Update();

        }

        /// <summary>
        /// Turns sharing on and persists it. It then forces OpenRadiation measurement off, because
        /// the two modes exclude each other. EnableDisableOpenRadiationMeasure already runs
        /// UpdateMeasureSettings, and the explicit call below runs it a second time with the same
        /// false flag.
        /// </summary>
        public void UpdateSharedDatasVallatraWeb()
        {
            IsSharedDatasVallatraWeb = true;
            IsNotSharedDatasVallatraWeb = false;

            var AppSettings = Datas.AppSettings.Select()[0];
            AppSettings.IsSharedDatasVallatraWeb = true;
            AppSettings.Update();

            OpenRadiationMeasureEnable = false;
            EnableDisableOpenRadiationMeasure();
            UpdateMeasureSettings();
        }


        #endregion


        #region NotPairToVallatraWeb

        /// <summary>
        /// One of four visibility flags for the pairing area. The view relies on exactly one being
        /// true.
        /// </summary>
        public bool IsVisibleBlockNotPairToVallatraWeb
        {
            get => GetValue<bool>(); set => SetValue(value);
        }

        public void UpdateNotPairToVallatraWeb()
        {
            IsVisibleBlockNotPairToVallatraWeb = true;
            IsVisibleBlockPairingToVallatraWeb = false;
            IsVisibleBlockErrorPairToVallatraWeb = false;
            IsVisibleBlockPairToVallatraWeb = false;
        }

        #endregion
        #region PairingToVallatraWeb

        public bool IsVisibleBlockPairingToVallatraWeb
        {
            get => GetValue<bool>(); set => SetValue(value);
        }

        /// <summary>
        /// Intermediate state shown while pairing is in progress. No method in this class leaves it
        /// on its own except the error path or CheckSharedDatasAndPair.
        /// </summary>
        public void UpdatePairingToVallatraWeb()
        {
            IsVisibleBlockNotPairToVallatraWeb = false;
            IsVisibleBlockPairingToVallatraWeb = true;
            IsVisibleBlockErrorPairToVallatraWeb = false;
            IsVisibleBlockPairToVallatraWeb = false;
        }
        #endregion
        #region PairToVallatraWeb

        public bool IsVisibleBlockPairToVallatraWeb
        {
            get => GetValue<bool>(); set => SetValue(value);
        }

        public void UpdatePairToVallatraWeb()
        {
            IsVisibleBlockNotPairToVallatraWeb = false;
            IsVisibleBlockPairingToVallatraWeb = false;
            IsVisibleBlockErrorPairToVallatraWeb = false;
            IsVisibleBlockPairToVallatraWeb = true;
        }
        #endregion
        #region ErrorPairToVallatraWeb

        public bool IsVisibleBlockErrorPairToVallatraWeb
        {
            get => GetValue<bool>(); set => SetValue(value);
        }

        public string ErrorMessage
        {
            get => GetValue<string>(); set => SetValue(value);
        }

        /// <summary>
        /// Shows the error block with the given message for about four seconds. It then recomputes
        /// the whole sharing and pairing state from storage, so the block falls back to "paired" if
        /// a licence exists, otherwise to "not paired". The returned task completes only after that
        /// delay.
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
        #endregion


        #region OpenRadiation

        /// <summary>
        /// Chooses the connected or not-connected layout from the stored account. The not-connected
        /// path goes through DisconnectFromOpenRadiation, which also writes an empty username and
        /// password back to storage.
        /// </summary>
        public void VerifyUserConnected()
        {
            var openRadiationAccount = new OpenRadiationAccount().Select()[0];

            if (openRadiationAccount.IsConnected)
            {
                ConnectVisualyToOpenRadiation(openRadiationAccount.Username);
            }
            else
            {
                DisconnectFromOpenRadiation();
            }            
        }

        #region EnableMeasure

        public bool OpenRadiationMeasureEnable
        {
            get => GetValue<bool>(); set => SetValue(value);
        }

        /// <summary>
        /// Loads the stored flag into the bindable property only. Nothing is persisted until
        /// EnableDisableOpenRadiationMeasure runs.
        /// </summary>
        public void VerifyOpenRadiationMeasureEnable()
        {
            OpenRadiationMeasureEnable = new OpenRadiationAccount().Select()[0].IsOpenRadiationMeasurementEnable;
        }

        /// <summary>
        /// Persists the current value of OpenRadiationMeasureEnable, which the view is expected to
        /// have set already. Turning measurement off also turns automatic sending off, both in the
        /// bindable flag and in the stored row. Automatic sending therefore never stays on without
        /// measurement.
        /// </summary>
        public void EnableDisableOpenRadiationMeasure()
        {
            var openRadiationAccount = new OpenRadiationAccount().Select()[0];
            openRadiationAccount.IsOpenRadiationMeasurementEnable = OpenRadiationMeasureEnable;

            if (!OpenRadiationMeasureEnable)
            {
                IsAutomaticSendOpenRadiation = false;

                openRadiationAccount.IsAutomaticSendEnable = IsAutomaticSendOpenRadiation;
            }

            // Must precede the notifications below: IsEnableAutomaticSendOpenRadiation and
            // AutomaticSendOpenRadiationOpacity read storage directly, so they would report the
            // old value before Update().
            openRadiationAccount.Update();

            OnPropertyChanged(nameof(IsEnableAutomaticSendOpenRadiation));
            OnPropertyChanged(nameof(AutomaticSendOpenRadiationOpacity));

            UpdateMeasureSettings();

            RealTimeDatasViewModel.Instance.SetAreaTitle();
        }

        /// <summary>
        /// Derives the stored measure type from OpenRadiationMeasureEnable. The two outcomes are
        /// OPENRADIATION_MEASURE, which also stops VallatraWeb sharing and clears the OpenRadiation
        /// measure list, or FINITE_MEASURE. In the finite case, graphs are rebuilt only when a
        /// sensor is present in the global session. The row is saved before the dependent view
        /// models reload, so they read the new type.
        /// </summary>
        private void UpdateMeasureSettings()
        {
            var measureSettings = new MeasureSettings().Select()[0];

            if (OpenRadiationMeasureEnable)
            {
                measureSettings.MeasureType = MeasureType.OPENRADIATION_MEASURE;

                UpdateNotSharedDatasVallatraWeb();

                OpenRadiationMeasureService.Instance.ResetList();
                // Passes 0 to the measure page's visibility update after switching to
                // OpenRadiation mode.
                MeasurePageViewModel.Instance.UpdateDoseRateAverageOrCountRateVisibility(0);
            }
            else
            {
                measureSettings.MeasureType = MeasureType.FINITE_MEASURE;

                var sensorConnected = GlobalSession.Instance.Sensor != null;
                if (sensorConnected)
                {
                    GraphsPageViewModel.Instance.InitGraphs();
                }
            }

            measureSettings.Update();

            MeasureSettingsPageViewModel.Instance.InitSettings();
            MeasurePageViewModel.Instance.SetOpenRadiationMeasurePage();

            GraphsPageViewModel.Instance.SetIntegratedDoseGraphVisibility();
            GraphsPageViewModel.Instance.SetRealTimeDoseRateGraphVisibility();
            GraphsPageViewModel.Instance.SetNoDataGraphMessageVisibility();
            GraphsPageViewModel.Instance.SetRealTimeCountRateGraphVisibility();
            GraphsPageViewModel.Instance.SetOpenRadiationDoseRateGraphVisibility();
        }

        #endregion

        #region AutomaticSending4

        /// <summary>
        /// Computed from storage on every read, with no backing value. The view only learns of
        /// changes through the explicit OnPropertyChanged in EnableDisableOpenRadiationMeasure.
        /// </summary>
        public bool IsEnableAutomaticSendOpenRadiation
        {
            get
            {
                var openRadiationAccount = new OpenRadiationAccount().Select()[0];

                return openRadiationAccount.IsOpenRadiationMeasurementEnable;
            }
        }

        /// <summary>
        /// Dims the automatic-send control: opacity 1 when measurement is enabled in storage, 0.5
        /// otherwise.
        /// </summary>
        public double AutomaticSendOpenRadiationOpacity
        {
            get
            {  
                var openRadiationAccount = new OpenRadiationAccount().Select()[0];

                if (openRadiationAccount.IsOpenRadiationMeasurementEnable)
                {
                    return 1;
                }
                else return 0.5;
            }
        }

        public bool IsAutomaticSendOpenRadiation
        {
            get => GetValue<bool>(); set => SetValue(value);
        }

        /// <summary>
        /// Persists the bindable flag as it is. Nothing here checks that measurement is enabled;
        /// that gating comes from IsEnableAutomaticSendOpenRadiation in the view and from
        /// EnableDisableOpenRadiationMeasure clearing it.
        /// </summary>
        public void EnableDisableAutomaticSend()
        {
            var openRadiationAccount = new OpenRadiationAccount().Select()[0];

            openRadiationAccount.IsAutomaticSendEnable = IsAutomaticSendOpenRadiation;

            openRadiationAccount.Update();
        }

        public void VerifyAutomaticSendIsEnable()
        {
            IsAutomaticSendOpenRadiation = new OpenRadiationAccount().Select()[0].IsAutomaticSendEnable;
        }

        #endregion


        #region NotConnectedElements

        public bool AreVisibleNotConnectedElements
        {
            get => GetValue<bool>(); set => SetValue(value);
        }

        public string EntryUsername
        {
            get => GetValue<string>(); set => SetValue(value);
        }

        public string EntryPassword
        {
            get => GetValue<string>(); set => SetValue(value);
        }

        /// <summary>
        /// Requires both entries to be non-empty, otherwise it shows the snackbar and makes no API
        /// call. After a successful login it stores the credentials, marks the account connected
        /// and stores measurement as disabled. The bindable OpenRadiationMeasureEnable is not
        /// reloaded here. A false login result changes nothing in this method.
        /// </summary>
        public async Task ConnectToOpenRadiation()
        {

            if (!string.IsNullOrEmpty(EntryUsername) && !string.IsNullOrEmpty(EntryPassword))
            {
                //API call to verify password and username

                bool isLogged = await OpenRadiationService.Instance.LogIn(EntryUsername, EntryPassword); ;

                if (isLogged)
                {
                    var openRadiationAccount = new OpenRadiationAccount().Select()[0];
                    openRadiationAccount.Username = EntryUsername;
                    openRadiationAccount.Password = EntryPassword;
                    openRadiationAccount.IsConnected = true;
                    openRadiationAccount.IsOpenRadiationMeasurementEnable = false;
                    openRadiationAccount.Update();

                    ConnectVisualyToOpenRadiation(EntryUsername);
                }  
            }
            else
            {
                await SnackbarError.Instance.ShowSnackbar(AppRes.OpenRadiationAccountParametersPage_SnackbarError_EnterLoginDetails);
            }
        }

        /// <summary>
        /// Switches to the connected layout and empties both entry fields, so the typed password
        /// does not remain in the bound properties. It does not touch storage, which is why
        /// VerifyUserConnected can reuse it when restoring the page.
        /// </summary>
        public void ConnectVisualyToOpenRadiation(string username)
        {
            AreVisibleNotConnectedElements = false;
            AreVisibleConnectedElements = true;

            EntryUsername = "";
            EntryPassword = "";

            OpenRadiationUserName = username;
        }

        #endregion


        #region ConnectedElements

        public string OpenRadiationUserName
        {
            get => GetValue<string>(); set => SetValue(value);
        }

        public bool AreVisibleConnectedElements
        {
            get => GetValue<bool>(); set => SetValue(value);
        }

        /// <summary>
        /// Shows the not-connected layout and clears the stored credentials. The stored measurement
        /// and automatic-send flags are left as they are.
        /// </summary>
        public void DisconnectFromOpenRadiation()
        {
            AreVisibleNotConnectedElements = true;
            AreVisibleConnectedElements = false;

            var openRadiationAccount = new OpenRadiationAccount().Select()[0];

            openRadiationAccount.IsConnected = false;
            openRadiationAccount.Username = "";
            openRadiationAccount.Password = "";
            openRadiationAccount.Update();
        }

        #endregion


        #region ResetPassword

        public async Task OpenBrowserForResetPasswordOpenRadiation()
        {
            var url = OpenRadiationConstants.OpenRadiationResetPasswordUrl;

            // The URL comes from OpenRadiationConstants. SystemPreferred lets the platform choose
            // between an in-app browser and the external one.
            await Browser.Default.OpenAsync(new Uri(url), BrowserLaunchMode.SystemPreferred);
        }

        #endregion

        #endregion


        #region ResetVeldeLia

        #region CheckBox

        /// <summary>
        /// Each of these six flags selects one step of ResetSelectedSettings, and
        /// SetResetButtonOpacity enables the button when any one of them is true.
        /// </summary>
        public bool IsCheckedResetListOfMeasures
        {
            get => GetValue<bool>(); set => SetValue(value);
        }

        public bool IsCheckedResetGraphs
        {
            get => GetValue<bool>(); set => SetValue(value);
        }

        public bool IsCheckedResetMeasureSettings
        {
            get => GetValue<bool>(); set => SetValue(value);
        }

        public bool IsCheckedResetOpenRadiationSettings
        {
            get => GetValue<bool>(); set => SetValue(value);
        }
        public bool IsCheckedResetVallatraWebSettings
        {
            get => GetValue<bool>(); set => SetValue(value);
        }

        public bool IsCheckedResetLastSensorConnected
        {
            get => GetValue<bool>(); set => SetValue(value);
        }

        /// <summary>
        /// Clears the flags only. IsEnableResetButton keeps its value until SetResetButtonOpacity
        /// runs again.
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

        #endregion


        #region ValidationText

        public bool IsVisibleResetValidationMessage
        {
            get => GetValue<bool>(); set => SetValue(value);
        }

        /// <summary>
        /// Shows the confirmation for about two seconds, then hides it again.
        /// </summary>
        public async Task ShowValidationText()
        {
            IsVisibleResetValidationMessage = true;
            await Task.Delay(2000);
            IsVisibleResetValidationMessage = false;
        }

        #endregion


        #region ResetButton

        public bool IsEnableResetButton
        {
            get => GetValue<bool>(); set => SetValue(value);
        }

        /// <summary>
        /// Derived from IsEnableResetButton, with no backing value, so SetResetButtonOpacity raises
        /// its change notification itself.
        /// </summary>
        public double ResetButtonOpacity
        {
            get
            {
                if (IsEnableResetButton)
                {
                    return 1;
                }
                else return 0.5;
            }
        }

        /// <summary>
        /// For example, with only the graphs box checked, the condition is true, so the button is
        /// enabled with opacity 1. With all six unchecked, it is disabled with opacity 0.5.
        /// </summary>
        public void SetResetButtonOpacity()
        {
            if(IsCheckedResetListOfMeasures || IsCheckedResetGraphs || IsCheckedResetMeasureSettings 
                || IsCheckedResetOpenRadiationSettings || IsCheckedResetVallatraWebSettings || IsCheckedResetLastSensorConnected)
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

        #endregion


        #region ResetLogic

        /// <summary>
        /// Runs the checked steps in a fixed order, then unchecks every box and shows the
        /// confirmation. Being async void, it cannot be awaited by callers. The measure-settings
        /// step runs before the OpenRadiation step, so the latter's
        /// EnableDisableOpenRadiationMeasure writes the measure type once more.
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

            if (IsCheckedResetLastSensorConnected)
            {
                ResetLastConnectedSensor();
            }

            UncheckAllCheckBox();

            await ShowValidationText();
        }

        /// <summary>
        /// Deletes each OpenRadiation series' measures before the series row itself, then every
        /// sensor measure. It finally reloads the measure page list with GetMeasures(0).
        /// </summary>
        public void ResetMeasureList()
        {
            var serialMeasureList = new OpenRadiationSerialMeasure().Select();

            foreach (var serialMeasure in serialMeasureList)
            {
                var measureList = new OpenRadiationMeasure().SelectBySerialMeasureId(serialMeasure.Index);

                foreach (var measure in measureList)
                {
                    measure.Delete();
                }
                serialMeasure.Delete();
            }

            var sensorMeasureList = new VeldeLiaMeasure().Select();

            foreach (var sensorMeasure in sensorMeasureList)
            {
                sensorMeasure.Delete();
            }

            MeasurePageViewModel.Instance.GetMeasures(0);
        }

        /// <summary>
        /// For each of the four chart tables, it deletes the stored rows and clears the matching
        /// in-memory list, so the graphs do not keep showing removed points. The real-time
        /// OpenRadiation list can be null, hence the check. Visibility setters run last so they see
        /// the emptied lists.
        /// </summary>
        public void ResetGraphs()
        {
            var doseRateList = new DoseRateChartDatas().Select();
            foreach (var doseRateData in doseRateList)
            {
                doseRateData.Delete();
            }
            GraphsPageViewModel.Instance.DoseRateList.Clear();

            var countRateList = new CountRateChartDatas().Select();
            foreach (var countRateData in countRateList)
            {
                countRateData.Delete();
            }
            GraphsPageViewModel.Instance.CountRateList.Clear();

            var professionalDoseRateList = new ProfessionalIntegratedDoseOpenRadiationChartDatas().Select();
            foreach (var openRadiationDoseRateData in professionalDoseRateList)
            {
                openRadiationDoseRateData.Delete();
            }
            GraphsPageViewModel.Instance.ProfessionalOpenRadiationMonthDoseListe.Clear();

            var otherDoseRateList = new OtherIntegratedDoseOpenRadiationChartDatas().Select();
            foreach (var openRadiationDoseRateData in otherDoseRateList)
            {
                openRadiationDoseRateData.Delete();
            }
            GraphsPageViewModel.Instance.OtherOpenRadiationMonthDoseListe.Clear();

            if (GraphsPageViewModel.Instance.OpenRadiationDoseRateList != null)
            {
                GraphsPageViewModel.Instance.OpenRadiationDoseRateList.Clear();
            }

            GraphsPageViewModel.Instance.SetRealTimeCountRateGraphVisibility();
            GraphsPageViewModel.Instance.SetRealTimeDoseRateGraphVisibility();
            GraphsPageViewModel.Instance.SetNoDataGraphMessageVisibility();
            GraphsPageViewModel.Instance.SetOpenRadiationDoseRateGraphVisibility();
        }

        /// <summary>
        /// Stores measurement as off in the account row. It then saves a fresh MeasureSettings with
        /// Index 0 and default values over the stored row. The bindable flag is set directly here,
        /// without EnableDisableOpenRadiationMeasure, so automatic sending and graph visibility are
        /// left as they were.
        /// </summary>
        public void ResetMeasureSettings()
        {
            var openRadiationAccount = new OpenRadiationAccount().SelectFirst();
            openRadiationAccount.IsOpenRadiationMeasurementEnable = false;
            openRadiationAccount.Update();

            MeasureSettings resetSettings = new MeasureSettings()
            {
                Index = 0,
                MeasureType = MeasureType.FINITE_MEASURE,
                MeasureTime = 30,
                Comment = "",
                OpenRadiationMeasureTime = 5,
                OpenRadiationMeasureCounts = 200,
                OpenRadiationMeasureSerieMaxDuration = 24,
                IsOpenRadiationMeasureInTime = false,
            };
            resetSettings.Update();

            OpenRadiationMeasureEnable = false;
            MeasureSettingsPageViewModel.Instance.InitSettings();

            MeasurePageViewModel.Instance.SetOpenRadiationMeasurePage();
        }

        /// <summary>
        /// First switches measurement off through EnableDisableOpenRadiationMeasure, which also
        /// stops automatic sending and restores finite measures. It then clears the account row and
        /// reloads both bindable flags from it. Finally it shows the not-connected layout; the
        /// entry fields are not cleared.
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
        /// Removes every stored licence and turns sharing off. The visible pairing block is not
        /// changed here, and stays as it is until CheckSharedDatasAndPair or another Update method
        /// runs.
        /// </summary>
        public void ResetVallatraWebSettings()
        {
            var licenceVallatraWebList = LicenceVallatraWeb.Select();

            foreach (var licenceVallatraWeb in licenceVallatraWebList)
            {
                licenceVallatraWeb.Remove();
            }

            UpdateNotSharedDatasVallatraWeb();
        }

        /// <summary>
        /// Overwrites the row with Index 0 with an empty name and serial number and the current
        /// time. The sensors page then recomputes its favourite sensor from that row.
        /// </summary>
        public void ResetLastConnectedSensor()
        {
            var lastConnectedSensor = new LastConnectedSensor()
            {
                Index = 0,
                Name = "",
                SerialNumber = "",
                LastConnexion = DateTime.Now
            };
            lastConnectedSensor.Update();

            SensorsPageViewModel.Instance.SetFavoriteSensor();
        }

        #endregion
        #endregion
    }
}
