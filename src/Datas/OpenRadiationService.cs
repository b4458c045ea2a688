using System.Net.Http.Headers;
using System.Text;
using CommunityToolkit.Maui.Alerts;
using CommunityToolkit.Maui.Core;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using VeldeLia.Datas.Measures;
using VeldeLia.Datas.OpenRadiation;
using VeldeLia.Mobile.Views.GlobalComponents;
using VeldeLia.Resources.Strings;
using VeldeLia.Utils;

namespace VeldeLia.Datas;

/// <summary>
/// Client of the OpenRadiation API: POST {"apiKey", "data"} to /measurements, "data" being an <see cref="OpenRadiationDatasJson"/>.
/// A refused request shows OpenRadiation's error to the user (snackbar on phones, toast on computers).
/// </summary>
public class OpenRadiationService
{
    public static OpenRadiationService Instance { get; } = new();

    private const string MeasurementsPath = "/measurements";
    private const string JsonApiMediaType = "application/vnd.api+json";
    private const string RoutineReportContext = "routine";
    private const string TestReportContext = "test";

    #region public methods ------------------------------------------------

    /// <summary>
    /// Sends a sub-measure of a series to OpenRadiation under the user's account.
    /// </summary>
    /// <returns>True when OpenRadiation kept the measure.</returns>
    public async Task<bool> SendMeasureToOpenRadiation(string username, string password, OpenRadiationSerialMeasure serialMeasure, OpenRadiationMeasure measure)
    {
        // A "routine" report is kept by OpenRadiation, unlike the "test" one LogIn sends.
        var datas = new OpenRadiationDatasJson(username, password, RoutineReportContext, serialMeasure, measure);
        OpenRadiationRequestError error = await Post(datas);
        if (error == null)
            return true;

        // An error without a message shows only the generic text. Otherwise OpenRadiation's
        // message is added in brackets.
        await ShowError(string.IsNullOrEmpty(error.Message)
            ? AppRes.OpenRadiationService_SnackbarError_ImpossibleToSend
            : $"{AppRes.OpenRadiationService_SnackbarError_ImpossibleToSend} ({error.Message})");
        return false;
    }

    /// <summary>
    /// Sends the sub-measures of a series one after the other.
    /// </summary>
    /// <returns>True when OpenRadiation kept every one of them.</returns>
    public async Task<bool> SendMeasuresToOpenRadiation(string username, string password, OpenRadiationSerialMeasure serialMeasure, IEnumerable<OpenRadiationMeasure> measures)
    {
        bool isAllSent = true;
        foreach (var measure in measures)
        {
            // Sending goes on after a failure, so each failed sub-measure shows its own error and
            // the rest are still sent.
            if (!await SendMeasureToOpenRadiation(username, password, serialMeasure, measure))
                isAllSent = false;
        }
        return isAllSent;
    }

    /// <summary>
    /// Checks the user's OpenRadiation credentials with a "test" report, which OpenRadiation does not keep.
    /// </summary>
    /// <returns>True when the credentials are valid.</returns>
    public async Task<bool> LogIn(string username, string password)
    {
        OpenRadiationRequestError error = await Post(new OpenRadiationDatasJson(username, password, TestReportContext));
        if (error == null)
            return true;

        await ShowError(string.IsNullOrEmpty(error.Message) ? AppRes.OpenRadiationAccountParametersPage_SnackBarError_EnableToCommunicate : error.Message);
        return false;
    }
    #endregion

    #region private methods -----------------------------------------------

    /// <summary>
    /// Posts the datas (fields without a value left out); returns null on success (2xx), else OpenRadiation's error (no message
    /// when the server could not be reached).
    /// </summary>
    private async Task<OpenRadiationRequestError> Post(OpenRadiationDatasJson datas)
    {
        // With NullValueHandling.Ignore, properties left null in the datas are left out of the
        // body instead of being sent as null.
        string body = JsonConvert.SerializeObject(new { apiKey = OpenRadiationConstants.OpenRadiationApiKey, data = datas },
            new JsonSerializerSettings { NullValueHandling = NullValueHandling.Ignore });
        var content = new StringContent(body, Encoding.UTF8);
        // StringContent created with only an encoding is labelled text/plain, so the content type
        // is replaced with the JSON:API media type.
        content.Headers.ContentType = new MediaTypeHeaderValue(JsonApiMediaType);

        try
        {
            // After 10 s a TaskCanceledException is thrown. It is caught below and returned as an
            // error with no message.
            using var httpClient = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
            using HttpResponseMessage response = await httpClient.PostAsync(OpenRadiationConstants.OpenRadiationApiUrl.TrimEnd('/') + MeasurementsPath, content);
            if (response.IsSuccessStatusCode)
                return null;

            // When the body holds no readable "error" object, the HTTP status code is the only
            // detail, for example "500".
            return ReadError(await response.Content.ReadAsStringAsync()) ?? new OpenRadiationRequestError { Code = ((int)response.StatusCode).ToString() };
        }
        catch (Exception e) when (e is HttpRequestException or TaskCanceledException or InvalidOperationException or UriFormatException)
        {
            // No message here, so callers show their own generic text.
            return new OpenRadiationRequestError();
        }
    }

    /// <summary>
    /// Reads an error body {"error": {"code", "message"}}.
    /// </summary>
    private static OpenRadiationRequestError ReadError(string body)
    {
        try
        {
            // JSON without an "error" object gives null, and the caller falls back to the status
            // code.
            return (JObject.Parse(body)["error"] as JObject)?.ToObject<OpenRadiationRequestError>();
        }
        catch (JsonException)
        {
            // A body that is not JSON, such as an HTML error page, gives no error detail.
            return null;
        }
    }

    private static async Task ShowError(string message)
    {
        if (PlatformChecker.IsAndroid() || PlatformChecker.IsiOs())
            await SnackbarError.Instance.ShowSnackbar(message);
        else
            await Toast.Make(message, ToastDuration.Long, 14).Show();
    }
    #endregion
}
