/*
 * Pairs the app with a remote server and uploads measures to it as JSON over HTTP. Pairing first
 * probes the server, then completes the licence's QR data and posts the licence. On success it
 * refreshes the parameters view model for the current platform and saves the licence; on failure
 * that view model shows an error. A measure upload posts to the URL of the first saved licence and
 * flags the measure as sent on success. Otherwise it reports the status code or a connectivity
 * diagnosis in a toast on Windows or a snackbar elsewhere.
 */
using System;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.NetworkInformation;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using CommunityToolkit.Maui.Alerts;
using CommunityToolkit.Maui.Core;
using Newtonsoft.Json;
using VeldeLia.Datas.Measures;
using VeldeLia.Datas.VallatraWebDatas;
using VeldeLia.Desktop.ViewModels.PagesViewModels;
using VeldeLia.Mobile.Components.GlobalComponents;
using VeldeLia.Mobile.ViewModels.PagesViewModels;
using VeldeLia.Resources.Strings;
using VeldeLia.Utils;

namespace VeldeLia.Services;

public class VallatraWebService
{
    /// <summary>
    /// Single shared instance used by callers instead of constructing the service.
    /// </summary>
    public static VallatraWebService Instance { get; } = new VallatraWebService();

    #region Pairing

    public async Task AppairVeldeLiaToVallatraWeb(LicenceVallatraWeb licenceVallatraWeb)
    {
        // If the probe fails because the server is unreachable, times out or returns a non-success
        // status, the QR data is not completed and the server error is shown with the URL on a new
        // line.
        if (await GetServerState(licenceVallatraWeb.Url))
        {
            await licenceVallatraWeb.CompleteQrCode();
            
            // The licence is saved only after the server accepts it; a refused post shows the
            // invalid-QR message and saves nothing.
            if (await Send_Licence(licenceVallatraWeb))
            {
                if (PlatformChecker.IsWindows())
                {
                    ParametersPageDesktopViewModel.Instance.UpdatePairToVallatraWeb();
                }
                else
                {
                    ParametersPageViewModel.Instance.UpdatePairToVallatraWeb();
                }
                
                LicenceVallatraWeb.SaveLicence(licenceVallatraWeb);
            }
            else
            {
                if (PlatformChecker.IsWindows())
                {
                    await ParametersPageDesktopViewModel.Instance.UpdateErrorPairToVallatraWeb(AppRes.ParametersPage_PairingVallatraWeb_ErrorQrCodeSubtitle_Invalid);
                }
                else
                {
                    await ParametersPageViewModel.Instance.UpdateErrorPairToVallatraWeb(AppRes.ParametersPage_PairingVallatraWeb_ErrorQrCodeSubtitle_Invalid);
                }
            }
        }
        else
        {
            if (PlatformChecker.IsWindows())
            {
                await ParametersPageDesktopViewModel.Instance.UpdateErrorPairToVallatraWeb(AppRes.ParametersPage_PairingVallatraWeb_ErrorServerSubtitle + "\n" + licenceVallatraWeb.Url);
            }
            else
            {
                await ParametersPageViewModel.Instance.UpdateErrorPairToVallatraWeb(AppRes.ParametersPage_PairingVallatraWeb_ErrorServerSubtitle + "\n" + licenceVallatraWeb.Url);
            }
        }
    }

    /// <summary>
    /// Returns true only for a 200 or 201 reply from url plus "/alive" within 4 seconds. Any
    /// exception, including a timeout or a malformed URL, gives false. The path is appended
    /// directly, so a URL ending in a slash yields a double slash.
    /// </summary>
    private async Task<bool> GetServerState(string url)
    {
        try
        {
            var httpClient = new HttpClient();
            httpClient.Timeout = TimeSpan.FromSeconds(4);
            
            var uri = new Uri(url + "/alive");
            var response = await httpClient.GetAsync(uri);
            
            if (response.StatusCode == HttpStatusCode.Created || response.StatusCode == HttpStatusCode.OK)
            {
                return true;

            }
        }
        catch (Exception e)
        {
            return false;
        }
        return false;
    }

    /// <summary>
    /// Posts the whole serialized licence to "/qr_v3", and only 200 or 201 count as success.
    /// Nothing here catches exceptions, so a timeout or network error propagates out of
    /// AppairVeldeLiaToVallatraWeb.
    /// </summary>
    private async Task<bool> Send_Licence(LicenceVallatraWeb licenceVallatraWeb)
    {
        var jsonData = JsonConvert.SerializeObject(licenceVallatraWeb);

        
        var httpClient = new HttpClient();
        httpClient.Timeout = TimeSpan.FromSeconds(4);

        var httpContent = new StringContent(jsonData, Encoding.UTF8, "application/json");

        
        var response = await httpClient.PostAsync(new Uri(licenceVallatraWeb.Url + "/qr_v3"), httpContent);

        if (response.StatusCode == HttpStatusCode.Created || response.StatusCode == HttpStatusCode.OK)
        {
            return true;
        }

        return false;
    }

    #endregion

    #region Send Measure

    public async Task<bool> SendMeasureToVallatraWeb(VeldeLiaMeasure measure)
    {
        // The measure is serialized once and stripped of every UTF-16 surrogate code unit by the
        // \p{Cs} pattern. Because whole surrogate pairs are removed too, characters outside the
        // Basic Multilingual Plane such as emoji disappear. That JSON string is then wrapped in a
        // MeasureSenderVallatraWeb and serialized again, so the measure travels as a string inside
        // the outer JSON.
        string JGson = JsonConvert.SerializeObject(new MeasureSenderVallatraWeb(Regex.Replace(JsonConvert.SerializeObject(new MeasureVallatraStickVallatraWebJson(measure)),@"\p{Cs}", "")));
        
        var httpClient = new HttpClient();
        httpClient.Timeout = TimeSpan.FromSeconds(4);

        var httpContent = new StringContent(JGson, Encoding.UTF8, "application/json");
        
        try
        {
            // If no licence is stored, First() throws and control goes to the catch below, the
            // same as for a network failure.
            var response = await httpClient.PostAsync(new Uri(LicenceVallatraWeb.Select().First().Url + "/smesures_v3"), httpContent);

            if (response.StatusCode == HttpStatusCode.Created || response.StatusCode == HttpStatusCode.OK)
            {
                // The sent flag is set and persisted only on a 200 or 201 reply.
                measure.IsSend = true;
                measure.Update();
                return true;
            }
            else
            {
                if (PlatformChecker.IsWindows())
                {
                    // GetHashCode on the status enum yields its numeric code, so a 500 reply shows
                    // the message followed by 500 and the server's reason phrase.
                    var toast = Toast.Make(
                        AppRes.MeasureDetailPage_SnacbarError_MeasureNotSend + 
                        response.StatusCode.GetHashCode() + 
                        " " + 
                        response.ReasonPhrase,
                        ToastDuration.Long,
                        14);
                        
                    await toast.Show();
                }
                else
                {
                    await SnackbarError.Instance.ShowSnackbar(
                        AppRes.MeasureDetailPage_SnacbarError_MeasureNotSend + 
                        response.StatusCode.GetHashCode() + 
                        " " + 
                        response.ReasonPhrase);
                }
            }
            
        }
        catch (Exception e)
        {
            // Any exception is diagnosed with a ping to a fixed public address. A successful ping
            // means the network works, so the server-not-answering message is shown; otherwise the
            // no-internet message is shown. If the ping itself throws, that exception leaves this
            // method.
            var pingSender = new Ping();
            PingReply reply = await pingSender.SendPingAsync("8.8.8.8");
            if (reply.Status == IPStatus.Success)
            {
                if (PlatformChecker.IsWindows())
                {
                    var toast = Toast.Make(
                        AppRes.MeasureDetailPage_SnackbarError_ServerNotAnswer,
                        ToastDuration.Long,
                        14);
                        
                    await toast.Show();
                }
                else
                {
                    await SnackbarError.Instance.ShowSnackbar(
                        AppRes.MeasureDetailPage_SnackbarError_ServerNotAnswer);
                }
            }
            else
            {
                if (PlatformChecker.IsWindows())
                {
                    var toast = Toast.Make(
                        AppRes.MeasureDetailPage_SnackbarError_NoInternet,
                        ToastDuration.Long,
                        14);

                    await toast.Show();
                }
                else
                {
                    await SnackbarError.Instance.ShowSnackbar(
                        AppRes.MeasureDetailPage_SnackbarError_NoInternet);
                }
            }
            // Every failure path returns false and leaves the measure marked as unsent.
            return false;
        }
        return false;
    }

    #endregion
}
