/*
 * Backs the OpenRadiation account settings page and keeps its bound flags in step with the first
 * stored OpenRadiationAccount row. Credentials from the entries are checked through
 * OpenRadiationService and then saved, and disconnecting clears them. Toggling OpenRadiation
 * measurement saves the flag, may force automatic sending off, and switches the stored measure
 * type. The measures and graphs view models are then told to refresh. The Verify methods copy the
 * stored state into the bound properties.
 */
using CommunityToolkit.Maui.Alerts;
using VeldeLia.Datas;
using VeldeLia.Datas.Measures;
using VeldeLia.Mobile.ViewModels;
using VeldeLia.Mobile.Views.GlobalComponents;
using VeldeLia.Resources.Strings;
using VeldeLia.Services;
using VeldeLia.Services.USB;
using VeldeLia.Desktop.ViewModelsDesktop.PagesViewModelsDesktop.GraphsViewModelsDesktop;
using VeldeLia.Desktop.ViewModelsDesktop.PagesViewModelsDesktop.MeasuresViewModelsDesktop;
using VeldeLia.Sensors.VallatraStick;

namespace VeldeLia.Desktop.ViewModelsDesktop.PagesViewModelsDesktop.ParametersViewModelsDesktop;

public class OpenRadiationAccountParameterPageViewModelDesktop : BaseViewModel
{
    public static OpenRadiationAccountParameterPageViewModelDesktop Instance { get; } = new OpenRadiationAccountParameterPageViewModelDesktop();
        
    /// <summary>
    /// Picks the connected or disconnected layout from the stored IsConnected flag. The
    /// disconnected branch also rewrites the stored account with empty credentials.
    /// </summary>
    public void VerifyUserConnected()
    {
        OpenRadiationAccount openRadiationAccount = new OpenRadiationAccount().Select()[0];
        if (openRadiationAccount.IsConnected)
        {
            ConnectVisualyToOpenRadiation(openRadiationAccount.Username);
        }
        else
        {
            DisconnectFromOpenRadiation();
        }
    }
    
    public void VerifyOpenRadiationMeasureEnable()
    {
        OpenRadiationMeasureEnable = new OpenRadiationAccount().Select()[0].IsOpenRadiationMeasurementEnable;
    }

    /// <summary>
    /// Expects OpenRadiationMeasureEnable to already hold the new toggle state. Turning measurement
    /// off also turns automatic sending off, in both the bound property and the stored row, so
    /// automatic sending is not left on without measurement.
    /// </summary>
    public void EnableDisableOpenRadiationMeasure()
    {
        OpenRadiationAccount openRadiationAccount = new OpenRadiationAccount().Select()[0];
        
        openRadiationAccount.IsOpenRadiationMeasurementEnable = OpenRadiationMeasureEnable;
        if (!OpenRadiationMeasureEnable)
        {
            IsAutomaticSendOpenRadiation = false;
            openRadiationAccount.IsAutomaticSendEnable = IsAutomaticSendOpenRadiation;
        }
        openRadiationAccount.Update();
        // These two properties read the stored row on every get, so they are raised only after
        // Update has saved the new flag.
        OnPropertyChanged("IsEnableAutomaticSendOpenRadiation");
        OnPropertyChanged("AutomaticSendOpenRadiationOpacity");
        UpdateMeasureSettings();
        MeasuresPageViewModelDesktop.Instance.SetRealTimeDatasTitle();
    }
     
        
    /// <summary>
    /// Switches the stored measure type. OpenRadiation mode resets the OpenRadiation measure list
    /// and passes 0 to the measures page. The other mode uses finite measures and rebuilds the
    /// graphs only when a sensor is connected. The settings and graph refresh calls run after the
    /// row is saved.
    /// </summary>
    private void UpdateMeasureSettings()
    {
        MeasureSettings measureSettings = new MeasureSettings().Select()[0];

        if (OpenRadiationMeasureEnable)
        {
            measureSettings.MeasureType = MeasureType.OPENRADIATION_MEASURE;
                
            OpenRadiationMeasureService.Instance.ResetList();
            MeasuresPageViewModelDesktop.Instance.UpdateDoseRateAverageOrCountRateVisibility(0);
        }
        else
        {
            measureSettings.MeasureType = MeasureType.FINITE_MEASURE;
            if (GlobalSession.Instance.Sensor != null)
            {
                GraphsPageViewModelDesktop.Instance.InitGraphs();
            }
                
        }
        measureSettings.Update();

        MeasureSettingsViewModelDesktop.Instance.InitSettings();

        MeasuresPageViewModelDesktop.Instance.SetOpenRadiationMeasurePage();

        GraphsPageViewModelDesktop.Instance.SetIntegratedDoseGraphVisibility();
        GraphsPageViewModelDesktop.Instance.SetRealTimeCountRateGraphVisibility();
        GraphsPageViewModelDesktop.Instance.SetNoDataGraphMessageVisibility();
        GraphsPageViewModelDesktop.Instance.SetRealTimeDoseRateGraphVisibility();
        GraphsPageViewModelDesktop.Instance.SetOpenRadiationDoseRateGraphVisibility();
    }
        
    public bool OpenRadiationMeasureEnable
    {
        get => GetValue<bool>();
        set => SetValue(value);
    }
    
    /// <summary>
    /// Read from storage instead of being held in a field, so the page learns of changes through
    /// the notifications raised in EnableDisableOpenRadiationMeasure.
    /// </summary>
    public bool IsEnableAutomaticSendOpenRadiation
    {
        get => new OpenRadiationAccount().Select()[0].IsOpenRadiationMeasurementEnable;
    }
    
    /// <summary>
    /// Returns full opacity when measurement is enabled and 0.5 otherwise, which dims the
    /// automatic-send control while it cannot be used.
    /// </summary>
    public double AutomaticSendOpenRadiationOpacity
    {
        get => (new OpenRadiationAccount().Select()[0].IsOpenRadiationMeasurementEnable) ? 
            1d : 0.5;
    }

    public bool IsAutomaticSendOpenRadiation
    {
        get => GetValue<bool>();
        set => SetValue(value);
    }

    /// <summary>
    /// Saves the bound automatic-send flag as it is, without checking whether measurement is
    /// enabled.
    /// </summary>
    public void EnableDisableAutomaticSend()
    {
        OpenRadiationAccount openRadiationAccount = new OpenRadiationAccount().Select()[0];

        openRadiationAccount.IsAutomaticSendEnable = IsAutomaticSendOpenRadiation;
        openRadiationAccount.Update();
    }

    /// <summary>
    /// Loads the stored automatic-send flag into the bound toggle.
    /// </summary>
    public void VerifyAutomaticSendIsEnable()
    {
        IsAutomaticSendOpenRadiation = new OpenRadiationAccount().Select()[0].IsAutomaticSendEnable;
    }


    public bool AreVisibleNotConnectedElements
    {
        get => GetValue<bool>();
        set => SetValue(value);
    }
        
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
    /// Both entries must be non-empty before the login call; if either is empty, an error snackbar
    /// is shown instead. A login that returns false changes nothing here. On success the typed
    /// credentials are stored, the account is marked connected, and OpenRadiation measurement is
    /// reset to disabled before the layout switches.
    /// </summary>
    public async Task ConnectToOpenRadiation()
    {
        if (!string.IsNullOrEmpty(EntryUsername) && !string.IsNullOrEmpty(EntryPassword))
        {
            if (await OpenRadiationService.Instance.LogIn(EntryUsername, EntryPassword))
            {
                OpenRadiationAccount openRadiationAccount = new OpenRadiationAccount().Select()[0];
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
    /// Changes only the bound layout and labels, not storage. The entries are cleared, so the typed
    /// credentials no longer remain in the fields after a login.
    /// </summary>
    public void ConnectVisualyToOpenRadiation(string username)
    {
        AreVisibleNotConnectedElements = false;
        AreVisibleConnectedElements = true;

        EntryUsername = "";
        EntryPassword = "";

        OpenRadiationUserName = username;   
    }
    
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
    
    /// <summary>
    /// Flips the layout first, then clears the stored credentials and the connected flag. The
    /// measurement and automatic-send flags stay as they are stored.
    /// </summary>
    public void DisconnectFromOpenRadiation()
    {
        AreVisibleNotConnectedElements = true;
        AreVisibleConnectedElements = false;
            
        OpenRadiationAccount openRadiationAccount = new OpenRadiationAccount().Select()[0];
            
        openRadiationAccount.IsConnected = false;
        openRadiationAccount.Username = "";
        openRadiationAccount.Password = "";
            
        openRadiationAccount.Update();
    }

    /// <summary>
    /// Opens the reset-password page in the system-preferred browser. The Uri constructor throws if
    /// the configured string is not an absolute URI.
    /// </summary>
    public async Task OpenBrowserForResetPasswordOpenRadiation()
    {
        Uri uri = new Uri(OpenRadiationConstants.OpenRadiationResetPasswordUrl);
        await Microsoft.Maui.ApplicationModel.Browser.Default.OpenAsync(uri, 
            Microsoft.Maui.ApplicationModel.BrowserLaunchMode.SystemPreferred);
    }
}
