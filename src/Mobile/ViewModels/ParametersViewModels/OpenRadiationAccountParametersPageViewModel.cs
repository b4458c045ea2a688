/*
 * Runs the OpenRadiation account settings screen. It copies the stored OpenRadiation account row
 * into bindable properties and writes the user's changes back to it. Login goes through
 * OpenRadiationService. When it succeeds, the credentials and connected flag are saved and the
 * view switches from the login entries to the connected labels. Turning the OpenRadiation measure
 * on or off also forces automatic send off when disabling, switches the stored measure type,
 * disconnects VallatraWeb when enabling, and asks the measure, settings and graphs view models to
 * refresh. Each method reloads the account row instead of caching it, so that row is the state
 * shared between calls.
 */
using VeldeLia.Datas;
using VeldeLia.Datas.Measures;
using VeldeLia.Mobile.ViewModels.MeasuresViewModels;
using VeldeLia.Mobile.ViewModels.MeasuresViewModels.MeasurePageComponentsViewModels;
using VeldeLia.Mobile.Views.GlobalComponents;
using VeldeLia.Resources.Strings;
using VeldeLia.Services;
using VeldeLia.Mobile.ViewModels.GraphsViewModels;

namespace VeldeLia.Mobile.ViewModels.ParametersViewModels
{
    public class OpenRadiationAccountParametersPageViewModel : BaseViewModel
    {
        /// <summary>
        /// Single shared instance. The reset page view model also drives this screen through it.
        /// </summary>
        public static OpenRadiationAccountParametersPageViewModel Instance { get; } = new OpenRadiationAccountParametersPageViewModel();

        #region Connectivity

        /// <summary>
        /// Restores the connected or not-connected view from the stored flag. The not-connected
        /// branch goes through DisconnectFromOpenRadiation, so it also clears the saved username
        /// and password. Like every method here, it expects at least one stored account row.
        /// </summary>
        public void VerifyUserConnected()
        {
            var openRadiationAccount = new OpenRadiationAccount().Select().First();
            if (openRadiationAccount.IsConnected == true)
            {
                ConnectVisualyToOpenRadiation(openRadiationAccount.Username);
            }
            else
            {
                DisconnectFromOpenRadiation();
            }
        }

        /// <summary>
        /// Opens the reset-password page in the browser the platform prefers. It reads or changes
        /// no stored state.
        /// </summary>
        public async Task OpenBrowserForResetPasswordOpenRadiation()
        {
            var uriForOpenRadiationMesurePage = new Uri(OpenRadiationConstants.OpenRadiationResetPasswordUrl);

            await Microsoft.Maui.ApplicationModel.Browser.OpenAsync(uriForOpenRadiationMesurePage, Microsoft.Maui.ApplicationModel.BrowserLaunchMode.SystemPreferred);
        }


        #endregion //Connectivity

        #region General Open Radiation

        /// <summary>
        /// Copies the stored enable flag into the bound switch property so the switch shows the
        /// saved state.
        /// </summary>
        public void VerifyOpenRadiationMeasureEnable()
        {
            var openRadiationAccount = new OpenRadiationAccount().Select().First();
            OpenRadiationMeasureEnable = openRadiationAccount.IsOpenRadiationMeasurementEnable;
        }

        public bool OpenRadiationMeasureEnable
        {
            get => GetValue<bool>();
            set => SetValue(value);
        }

        /// <summary>
        /// Saves the switch value to the account. When the switch is off, automatic send is forced
        /// off in both the bound property and the row, and one Update writes both. The two derived
        /// properties read the stored row, so they are raised only after Update. Measure settings
        /// and the real-time area title are refreshed last.
        /// </summary>
        public void EnableDisableOpenRadiationMeasure()
        {
            var openRadiationAccount = new OpenRadiationAccount().Select().First();
            openRadiationAccount.IsOpenRadiationMeasurementEnable = OpenRadiationMeasureEnable;
            if (OpenRadiationMeasureEnable == false)
            {
                IsAutomaticSendOpenRadiation = false;
                openRadiationAccount.IsAutomaticSendEnable = IsAutomaticSendOpenRadiation;
            }
            openRadiationAccount.Update();
            OnPropertyChanged(nameof(IsEnableAutomaticSendOpenRadiation));
            OnPropertyChanged(nameof(AutomaticSendOpenRadiationOpacity));

            UpdateMeasureSettings();
            RealTimeDatasViewModel.Instance.SetAreaTitle();
        }

        /// <summary>
        /// Sets the stored measure type from the switch: on gives OPENRADIATION_MEASURE, off gives
        /// FINITE_MEASURE. Enabling disconnects VallatraWeb, resets the OpenRadiation measure list
        /// and passes 0 to the dose-rate/count-rate visibility update. Disabling re-initialises the
        /// graphs only when a sensor is in the session. The settings row is saved before the
        /// settings page and graph visibility setters run, so they see the new type.
        /// </summary>
        public async Task UpdateMeasureSettings()
        {
            var measureSettings = new MeasureSettings().Select().First();
            if (OpenRadiationMeasureEnable)
            {
                measureSettings.MeasureType = MeasureType.OPENRADIATION_MEASURE;
                await VallatraWebParametersPageViewModel.Instance.DisconnectToVallatraWeb();
                OpenRadiationMeasureService.Instance.ResetList();
                MeasurePageViewModel.Instance.UpdateDoseRateAverageOrCountRateVisibility(0);
            }
            else
            {
                measureSettings.MeasureType = MeasureType.FINITE_MEASURE;
                if (GlobalSession.Instance.Sensor != null)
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

        #endregion //General Open Radiation

        #region Automatic Send

        /// <summary>
        /// Read from the stored row on every access, so the UI sees a change only after the row is
        /// updated and this property's change is raised.
        /// </summary>
        public bool IsEnableAutomaticSendOpenRadiation => new OpenRadiationAccount().Select().First().IsOpenRadiationMeasurementEnable;



        /// <summary>
        /// Returns 0.5 to dim the automatic-send control while the OpenRadiation measure is off,
        /// and 1 otherwise. Like the property above, it is recomputed from the stored row on each
        /// read.
        /// </summary>
        public double AutomaticSendOpenRadiationOpacity
        {
            get
            {
                if (new OpenRadiationAccount().Select().First().IsOpenRadiationMeasurementEnable == false)
                {
                    return 0.5;
                }
                else
                {
                    return 1;
                }
            }
        }

        public bool IsAutomaticSendOpenRadiation
        {
            get => GetValue<bool>();
            set => SetValue(value);
        }

        /// <summary>
        /// Writes the bound automatic-send value to the stored row without checking whether the
        /// OpenRadiation measure is enabled.
        /// </summary>
        public void EnableDisableAutomaticSend()
        {
            var openRadiationAccount = new OpenRadiationAccount().Select().First();
            openRadiationAccount.IsAutomaticSendEnable = IsAutomaticSendOpenRadiation;
            openRadiationAccount.Update();
        }

        /// <summary>
        /// Loads the stored automatic-send flag into the bound property, the reverse of
        /// EnableDisableAutomaticSend.
        /// </summary>
        public void VerifyAutomaticSendIsEnable()
        {
            var openRadiationAccount = new OpenRadiationAccount().Select().First();
            IsAutomaticSendOpenRadiation = openRadiationAccount.IsAutomaticSendEnable;
        }

        #endregion //Automatic Send

        #region Connected-NotConnected Visibility

        /// <summary>
        /// True while the login entries are shown. The connect and disconnect methods keep it the
        /// opposite of AreVisibleConnectedElements.
        /// </summary>
        public bool AreVisibleNotConnectedElements
        {
            get => GetValue<bool>();
            set => SetValue(value);
        }

        #endregion //Connected-NotConnected Visibility

        #region UserName-Password

        public string EntryUsername
        {
            get => GetValue<string>();
            set => SetValue(value);
        }

        public string EntryPassword
        {
            get => GetValue<string>();
            set => SetValue(value);
        }

        /// <summary>
        /// Tries a login only when both entries are non-empty; if either is empty, the snackbar is
        /// shown instead. A successful LogIn stores the entered credentials, sets the connected
        /// flag and turns the OpenRadiation measure off. A failed login changes nothing here.
        /// </summary>
        public async Task ConnectToOpenRadiation()
        {
            if (!string.IsNullOrEmpty(EntryUsername) && !string.IsNullOrEmpty(EntryPassword))
            {
                var isLogInOk = await OpenRadiationService.Instance.LogIn(EntryUsername, EntryPassword);
                if (isLogInOk == true)
                {
                    var openRadiationAccount = new OpenRadiationAccount().Select().First();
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
        /// Only changes what is displayed: it shows the connected block, clears both entries and
        /// shows the given name. The stored account is not touched.
        /// </summary>
        public void ConnectVisualyToOpenRadiation(string username)
        {
            AreVisibleNotConnectedElements = false;
            AreVisibleConnectedElements = true;
            EntryUsername = string.Empty;
            EntryPassword = string.Empty;
            OpenRadiationUserName = username;
        }

        #endregion //UserName-Password

        #region Connected Labels

        public string OpenRadiationUserName
        {
            get => GetValue<string>();
            set => SetValue(value);
        }

        public bool AreVisibleConnectedElements
        {
            get => GetValue<bool>();
            set => SetValue(value);
        }

        #endregion //Connected

        #region Disconnect

        /// <summary>
        /// Shows the login entries and clears the stored connected flag and credentials. The
        /// measure-enable and automatic-send flags on the row stay as they are.
        /// </summary>
        public void DisconnectFromOpenRadiation()
        {
            AreVisibleNotConnectedElements = true;
            AreVisibleConnectedElements = false;
            var openRadiationAccount = new OpenRadiationAccount().Select().First();
            openRadiationAccount.IsConnected = false;
            openRadiationAccount.Username = string.Empty;
            openRadiationAccount.Password = string.Empty;
            openRadiationAccount.Update();
        }

        #endregion //Disconnect
    }
}
