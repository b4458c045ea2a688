using VeldeLia.Desktop.ViewModelsDesktop.PagesViewModelsDesktop;
using VeldeLia.Mobile.ViewModels.ParametersViewModels;
using VeldeLia.Resources.Strings;
using VeldeLia.VallatraWeb;

namespace VeldeLia.Desktop.ViewsDesktop.ParametersViewsDesktop
{
    public partial class VallatraWebParametersPageDesktop : ContentView
    {
        #region CONSTRUCTORS

        public VallatraWebParametersPageDesktop()
        {
            InitializeComponent();
            BindingContext = VallatraWebParametersPageViewModel.Instance;
            // The cookie check is waited on synchronously through Result. If the cookie is not
            // valid, the disconnect is queued on the main thread instead of being awaited inside
            // the constructor.
            if (VallatraWebService.Instance.CheckIfCookieIsValid().Result)
            {
                VallatraWebParametersPageViewModel.Instance.SetConnectedBlock();
            }
            else
            {
                MainThread.BeginInvokeOnMainThread(async () => await VallatraWebParametersPageViewModel.Instance.DisconnectToVallatraWeb());
            }
        }

        #endregion

        #region METHODS

        #region EVENTS HANDLERS

        /// <summary>
        /// Close the page
        /// </summary>
        private void CloseButton_Clicked(object? sender, EventArgs? e)
        {
            // Closing swaps the main view for a new parameters page.
            MainPageViewModelDesktop.Instance.View = new ParametersPageDesktop();
        }

        /// <summary>
        /// Called on an item is selected in picker
        /// </summary>
        private void Picker_OnSelectedIndexChanged(object? sender, EventArgs? e)
        {
            // Picker selection and every entry edit call PickerChange, so the view model
            // re-evaluates after each change.
            VallatraWebParametersPageViewModel.Instance.PickerChange();
        }

        /// <summary>
        /// Called on the text of the server address entry is changed
        /// </summary>
        private void Address_OnTextChanged(object? sender, TextChangedEventArgs e)
        {
            VallatraWebParametersPageViewModel.Instance.PickerChange();
        }

        /// <summary>
        /// Called on the text of the entry <see cref="Id"/> is changed
        /// </summary>
        private void Id_OnTextChanged(object? sender, TextChangedEventArgs e)
        {
            VallatraWebParametersPageViewModel.Instance.PickerChange();
        }

        /// <summary>
        /// Called on the text of the entry <see cref="PwdEntry"/> is changed
        /// </summary>
        private void PasswordEntry_OnTextChanged(object? sender, TextChangedEventArgs e)
        {
            VallatraWebParametersPageViewModel.Instance.PickerChange();
        }

        /// <summary>
        /// Called on the forget password button is clicked
        /// </summary>
        private async void ForgetPassword(object? sender, EventArgs? e)
        {
            await VallatraWebParametersPageViewModel.Instance.ForgetPassword();
        }

        /// <summary>
        /// Called on the connect button is clicked
        /// </summary>
        private async void ConnectToVallatraWeb(object? sender, EventArgs? e)
        {
            await VallatraWebParametersPageViewModel.Instance.ConnectToVallatraWeb();
        }

        /// <summary>
        /// Called on the disconnect button is clicked
        /// </summary>
        private async void DisconnectToVallatraWeb(object? sender, EventArgs? e)
        {
            await VallatraWebParametersPageViewModel.Instance.DisconnectToVallatraWeb();
        }

        /// <summary>
        /// Event called when radiameter send datas mode switch is toggled
        /// </summary>
        private void RadiameterSendDatasModeSwitch_OnToggled(object sender, ToggledEventArgs e)
        {
            // Assumes the handler is attached only to a Switch; any other sender fails this cast.
            var switchSender = (Switch)sender;
            VallatraWebParametersPageViewModel.Instance.SetIsActivateRadiameterSendDatas(switchSender.IsToggled);
        }

        #endregion EVENTS HANDLERS

        #endregion METHODS
    }
}
