/*
 * Shows the connected block when the stored VallatraWeb cookie is valid, otherwise queues a
 * disconnect on the main thread.
 */
using VeldeLia.VallatraWeb;
using VeldeLia.Utilities;

namespace VeldeLia.ViewModels.PagesViewModels;

public partial class VallatraWebParametersPageViewModel : GlobalViewModel
{
    #region INTRINSEQUE METHODS

    /// <summary>
    /// Action for parameters page on appearing
    /// </summary>
    public async void OnAppearing()
    {
        // .Result blocks until the cookie check completes.
        if (VallatraWebService.Instance.CheckIfCookieIsValid().Result)
        {
            SetConnectedBlock();
            return;
        }
        MainThread.BeginInvokeOnMainThread(async () => await DisconnectToVallatraWeb());
    }

    #endregion INTRINSEQUE METHODS
}
