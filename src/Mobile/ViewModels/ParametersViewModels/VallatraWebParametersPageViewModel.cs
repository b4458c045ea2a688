/*
 * Drives the VallatraWeb pairing screen. The user picks a server from a fixed list or types a
 * custom one, enters credentials, and connects through VallatraWebService, which reports
 * reachability and the login result and handles disconnection. Connecting and disconnecting swap
 * the not-connected block (picker, entries, connect button) for the connected block, whose labels
 * and feature switches come from the first AppSettings row. The personal-dosimetry intervention
 * mode and radiameter data sending switches are written back to that row, and the intervention
 * mode also shows or hides an app shell tab. The last picker entry is the custom-server choice
 * throughout, so the order of the server list matters.
 */
using VeldeLia.Datas;
using VeldeLia.Mobile.ViewModels.SensorsViewModels;
using VeldeLia.Resources.Strings;
using VeldeLia.VallatraWeb;
using VeldeLia.VallatraWeb.VallatraWebRequests;


namespace VeldeLia.Mobile.ViewModels.ParametersViewModels
{
	public class VallatraWebParametersPageViewModel : BaseViewModel
	{
		public static VallatraWebParametersPageViewModel Instance { get; } = new VallatraWebParametersPageViewModel();

		/// <summary>
		/// Hides the entries and the forgot-password link until a server is picked. It reapplies
		/// the stored switch values, which also sets the shell tab visibility when the instance is
		/// created. Expects at least one AppSettings row.
		/// </summary>
		public VallatraWebParametersPageViewModel()
		{
			IsVisibleUsernameEntry = false;
			IsVisiblePasswordEntry = false;
			IsVisiblePasswordForgot = false;
			SetIsActivateInterventionMode(AppSettings.Select()[0].IsActivateModePersonalDosimetryWorker);
			SetIsActivateRadiameterSendDatas(AppSettings.Select()[0].IsActivateRadiameterSendDatas);
        }

		#region Connectivity
		/// <summary>
		/// A trailing '/' on the server value is removed, so a value ending in "/" loses it before
		/// it is sent to the service.
		/// </summary>
		public async Task ConnectToVallatraWeb()
		{
			// Setting variables.

			ServerValue = ServerValue.TrimEnd('/');
			// Only a reachable server gets a login attempt. Otherwise the code below picks an
			// error message.
			if(await VallatraWebService.Instance.GetServerState(ServerValue))// server is reachable.
			{
				var result = await VallatraWebService.Instance.ConnectToVallatraWeb(ServerValue, new LoginRequestJson(Username, Password));
				// The login result has three states: null means wrong credentials, false means the
				// user is disabled, and true means connected.
				if (result is not null)
				{
					if (result == true)
					{
						// Connection is OK.
						IsVisibleButtonConnect = false;
						SetConnectedBlock();
					}
					else
					{
						// User disabled.
						ErrorMessageVisible = true;
						ErrorMessage = AppRes.PairingToVallatraWebParametersPageView_UserEnabled;
					}
				}
				else
				{
					// Login or password incorrect.
					ErrorMessageVisible = true;
					ErrorMessage = AppRes.PairingToVallatraWebParametersPageView_IncorrectPwd;
				}
			}
			else
			{
				// When the server can't be reached, the internet check picks the message: with
				// internet the server is reported inaccessible, without it the device is reported
				// offline.
				if(await VallatraWebService.Instance.GetInternetState())
				{
					// Server is unreachable.
					ErrorMessageVisible = true;
					ErrorMessage = AppRes.PairingToVallatraWebParametersPageView_InaccessServer;
				}
				else
				{
					//device has no internet access
					ErrorMessageVisible = true;
					ErrorMessage = AppRes.PairingToVallatraWebParametersPageView_NotInternet;
				}
            }
		}
		#endregion
		#region Connected-NotConnect Visbility
		public bool IsVisibleNotConnectedBlock { get => GetValue<bool>(); set => SetValue(value); }

		public bool IsVisibleConnectedBlock { get => GetValue<bool>(); set => SetValue(value); }

		#endregion
		#region PickerBox
		/// <summary>
		/// Built fresh on each read. Index checks compare against Count - 1, which is the
		/// Personalized entry, to detect the custom-server choice.
		/// </summary>
		public List<string> ListOfServers
		{ get { return new List<string>() {
			VallatraWebConstants.Rel,
			VallatraWebConstants.App,
			VallatraWebConstants.RaysUp,
			VallatraWebConstants.CtrlQual,
			VallatraWebConstants.Rie,
			VallatraWebConstants.Dev,
			VallatraWebConstants.Personalized
			};
			}
		}
		public int SelectedIndexPicker { get => GetValue<int>(); set => SetValue(value); }
		/// <summary>
		/// Runs when the picker changes. It shows the entries, shows the forgot-password link only
		/// for preset servers, and sets ServerValue to the preset constant or the custom text. For
		/// example, index 0 gives the first constant with the link visible, while index 6
		/// (Personalized) uses PersonalizedServerValue and shows the server entry. The connect
		/// button is then re-evaluated.
		/// </summary>
		public void PickerChange()
		{
			OnPropertyChanged(nameof(IsVisibleServerEntry));
            IsVisibleUsernameEntry = true;
            IsVisiblePasswordEntry = true;
			IsVisiblePasswordForgot = (SelectedIndexPicker != ListOfServers.Count - 1);
			ServerValue = SelectedIndexPicker != ListOfServers.Count - 1 ? ListOfServers[SelectedIndexPicker] : PersonalizedServerValue;
            CheckIfCanBeConnect();
		}
		public string PersonalizedServerValue { get => GetValue<string>(); set => SetValue(value); }
		#endregion
		#region ServerEntryBox
		public string ServerValue { get => GetValue<string>(); set => SetValue(value); }
		public bool IsVisibleServerEntry => SelectedIndexPicker == ListOfServers.Count - 1;

		#endregion
		#region UsernameBox
		public bool IsVisibleUsernameEntry { get => GetValue<bool>(); set => SetValue(value); }
		public string Username { get => GetValue<string>(); set => SetValue(value); }
        #endregion
        #region PasswordBox
        public bool IsVisiblePasswordEntry { get => GetValue<bool>(); set => SetValue(value); }
        public string Password { get => GetValue<string>(); set => SetValue(value); }
        #endregion
        #region ConnectButton
        public bool IsVisibleButtonConnect { get => GetValue<bool>(); set => SetValue(value); }
		/// <summary>
		/// The button shows only when username and password are set. When the custom server is
		/// picked, its text must also be non-empty.
		/// </summary>
		public void CheckIfCanBeConnect()
		{
			IsVisibleButtonConnect = false;
			if(SelectedIndexPicker != ListOfServers.Count - 1 && !string.IsNullOrEmpty(Username) && !string.IsNullOrEmpty(Password))
			{
				IsVisibleButtonConnect = true;
			}
            if (SelectedIndexPicker == ListOfServers.Count - 1 && !string.IsNullOrEmpty(PersonalizedServerValue) && !string.IsNullOrEmpty(Username) && !string.IsNullOrEmpty(Password))
            {
                IsVisibleButtonConnect = true;
            }
        }
		#endregion
		#region Forgot Password
		public bool IsVisiblePasswordForgot { get => GetValue<bool>(); set => SetValue(value); }
		/// <summary>
		/// Appends the reset path constant to ServerValue. Any exception from building the Uri or
		/// opening the browser is swallowed, so a bad server value simply opens nothing.
		/// </summary>
		public async Task ForgetPassword()
		{
			var url2 = $"{ServerValue}{VallatraWebConstants.UrlResetPassword}";
			try
			{
				var uri = new Uri($"{url2}");
				await Microsoft.Maui.ApplicationModel.Browser.OpenAsync(uri, Microsoft.Maui.ApplicationModel.BrowserLaunchMode.SystemPreferred);
			}
			catch (Exception)
			{ 
			}
		}
		#endregion

		#region ErrorMessage
		public bool ErrorMessageVisible { get => GetValue<bool>(); set => SetValue(value); }

		public string ErrorMessage { get => GetValue<string>(); set => SetValue(value); }

		#endregion
		#region Dosimeter Personal
		/// <summary>
		/// Persists the switch state to the first AppSettings row and shows or hides the shell tab
		/// to match.
		/// </summary>
		public void SetIsActivateInterventionMode(bool switchstate)
		{
			var settings = AppSettings.Select()[0];
			settings.IsActivateModePersonalDosimetryWorker = switchstate;
			settings.Update();
            AppShellViewModel.Instance.SetTabVisibility(switchstate);
        }
		public bool IsActivateInterventionMode { get => GetValue<bool>(); set => SetValue(value); }
        public bool IsVisibleDosimeterPersonalBlock { get => GetValue<bool>(); set => SetValue(value); }
        #endregion

        #region SendDatas Radiameter

        /// <summary>
        /// Persists the radiameter switch the same way, with no other UI effect.
        /// </summary>
        public void SetIsActivateRadiameterSendDatas(bool switchstate)
        {
            var settings = AppSettings.Select()[0];
            settings.IsActivateRadiameterSendDatas = switchstate;
            settings.Update();
        }
        public bool IsActivateRadiameterSendDatasMode { get => GetValue<bool>(); set => SetValue(value); }
        public bool IsVisibleRadiameterSendDatasBlock { get => GetValue<bool>(); set => SetValue(value); }

        #endregion

        #region Set Connected
        public string ConnectedTextUsername { get => GetValue<string>(); set => SetValue(value); }

        public string ConnectedTextServer { get => GetValue<string>(); set => SetValue(value); }

		/// <summary>
		/// Fills the connected labels and switches from the first AppSettings row. Each feature
		/// block shows only when its authorize flag is set. Passing the stored intervention value
		/// back through SetIsActivateInterventionMode keeps the shell tab in line with it.
		/// </summary>
		public async Task SetConnectedBlock()
		{
			IsVisibleNotConnectedBlock = false;
			IsVisibleConnectedBlock = true;
            IsVisibleButtonDisconnect = true;
            IsVisibleButtonConnect = false;
			ConnectedTextUsername = AppSettings.Select()[0].VallatraWebUsername;
			ConnectedTextServer = AppSettings.Select()[0].VallatraWebServerValue;
            IsVisibleRadiameterSendDatasBlock = AppSettings.Select()[0].IsAuthorizeRadiameterSendDatas;
            IsActivateRadiameterSendDatasMode = AppSettings.Select()[0].IsActivateRadiameterSendDatas;
            IsVisibleDosimeterPersonalBlock = AppSettings.Select()[0].IsAuthorizePersonalDosimetryWorker;
            IsActivateInterventionMode = AppSettings.Select()[0].IsActivateModePersonalDosimetryWorker;
            SetIsActivateInterventionMode(IsActivateInterventionMode);
        }
        #endregion
        #region Set Not Connected
        public bool IsVisibleButtonDisconnect { get => GetValue<bool>(); set => SetValue(value); }

        /// <summary>
        /// Re-runs PickerChange so the entries and connect button match the current picker
        /// selection.
        /// </summary>
        public void SetNotConnectedBlock()
		{
			IsVisibleNotConnectedBlock = true;
			IsVisibleConnectedBlock = false;
            IsVisibleButtonDisconnect = false;
            PickerChange();
		}
		#endregion
		#region Disconnect to VallatraWeb
		/// <summary>
		/// Resets the picker to the first server and shows the not-connected block, whose
		/// PickerChange call briefly shows the entries. The service disconnect runs only when a
		/// server value is stored. After that, the credentials are cleared, the entries and link
		/// are hidden, and intervention mode is turned off (saved, tab hidden). The feature blocks
		/// and the sensors page availability indicator are hidden last.
		/// </summary>
		public async Task DisconnectToVallatraWeb()
		{
			SelectedIndexPicker = 0;
			SetNotConnectedBlock();
			IsVisibleConnectedBlock = false;
			IsVisibleNotConnectedBlock = true;
			if(!string.IsNullOrEmpty(AppSettings.Select()[0].VallatraWebServerValue))
			{
				await VallatraWebService.Instance.DisconnectToVallatraWeb(AppSettings.Select()[0].VallatraWebServerValue);
			}
            OnPropertyChanged(nameof (IsVisibleServerEntry));
			Username = string.Empty;
			Password = string.Empty;
            IsVisibleUsernameEntry = false;
            IsVisiblePasswordEntry = false;
			IsVisiblePasswordForgot = false;
            SetIsActivateInterventionMode (false);
			IsVisibleDosimeterPersonalBlock = false;
            IsVisibleRadiameterSendDatasBlock = false;
            SensorsPageViewModel.Instance.IsVisibleVallatraWebDisponibility = false;
        }

        #endregion
    }
}
