/*
 * Talks to the Vallatra web server over HTTP: it checks reachability, logs in and out, sends
 * intervention and measurement data, and fetches sensors. Login stores the username, session
 * cookie and server URL in the first AppSettings record. Later calls read the cookie back from
 * there and send it as a header, so ConnectToVallatraWeb must succeed before data calls can be
 * accepted. The Create methods build request bodies from a sensor serial and readings, and the
 * send methods post them. They report a tuple of success and a code, either a server error code or
 * a local 0 to 3.
 */
using System.Collections.ObjectModel;
using System.Net;
using System.Net.Http.Headers;
using System.Text;
using System.Text.Json;
using Newtonsoft.Json;
using VeldeLia.Datas;
using VeldeLia.Datas.Measures;
using VeldeLia.Mobile.Views.GlobalComponents;
using VeldeLia.VallatraWeb.VallatraWebRequests;
using VeldeLia.VallatraWeb.VallatraWebRequests.Interventions;
using VeldeLia.VallatraWeb.VallatraWebRequests.Measurement;
using VeldeLia.VallatraWeb.VallatraWebResponses;
using VeldeLia.Sensors.VallatraStick;

namespace VeldeLia.VallatraWeb;

public class VallatraWebService
{
    /// <summary>
    /// Created once per process; the class has no instance fields, so callers share one stateless
    /// object and all session state lives in AppSettings.
    /// </summary>
    public static VallatraWebService Instance { get; } = new();

    /// <summary>
    /// Reports whether the server at url answers its alive endpoint with 200 or 201 within four
    /// seconds. Any other status, a timeout or any exception gives false. The url is joined to the
    /// endpoint by plain concatenation, so it must be the bare server base.
    /// </summary>
    public async Task<bool> GetServerState(string url)
    {
        try
        {
            using HttpClient httpClient = new HttpClient();
            httpClient.Timeout = TimeSpan.FromSeconds(4);

            HttpResponseMessage response = await httpClient.GetAsync(new Uri(url + VallatraWebConstants.ApiAlive));
            if (response.StatusCode == HttpStatusCode.Created || response.StatusCode == HttpStatusCode.OK)
            {
                return true;
            }
        }
        catch (Exception e)
        {
            //Ignore
            return false;
        }

        return false;
    }

    /// <summary>
    /// Probes general connectivity with a GET to a fixed external address from Constants, waiting
    /// at most three seconds. Only status 200 counts, and timeouts or network errors yield false.
    /// Every send method and GetUserSensors calls it before contacting the server.
    /// </summary>
    public async Task<bool> GetInternetState()
    {
        try
        {
            HttpClient httpClient = new HttpClient();
            httpClient.Timeout = TimeSpan.FromSeconds(3);
            using HttpResponseMessage response = await httpClient.GetAsync(Constants.Google);
            return response.StatusCode == HttpStatusCode.OK;
        }
        catch (Exception e)
        {
            return false;
        }
    }
    
    /// <summary>
    /// Maps a code to user-facing text. The four-digit cases each have their own resource string,
    /// while 0 to 3 are local codes: 0 no internet, 1 no server answer, 2 network exception, 3
    /// invalid session. This class produces 0 and 2 in returned tuples and uses 0 and 3 for
    /// snackbars. Null or any unlisted code returns an empty string, so callers must handle blank
    /// text.
    /// </summary>
    public string GetDescriptionErrorSwitchCode(uint? code)
    {
        switch (code)
        {
            case 4001: return Resources.Strings.AppRes.error_4001;
            case 4010: return Resources.Strings.AppRes.error_4010;
            case 4011: return Resources.Strings.AppRes.error_4011;
            case 7001: return Resources.Strings.AppRes.error_7001;
            case 2010: return Resources.Strings.AppRes.error_2010;
            case 2011: return Resources.Strings.AppRes.error_2011;
            case 2012: return Resources.Strings.AppRes.error_2012;
            case 2013: return Resources.Strings.AppRes.error_2013;
            case 5001: return Resources.Strings.AppRes.error_5001;
            case 5003: return Resources.Strings.AppRes.error_5003;
            case 0: return Resources.Strings.AppRes.PairingToVallatraWebParametersPageView_NotInternet;
            case 1: return Resources.Strings.AppRes.MeasureDetailPage_SnackbarError_ServerNotAnswer;
            case 2: return "Web Exception";
            case 3: return Resources.Strings.AppRes.InterventionPageView_InvalidSession;
        }

        return "";
    }

    /// <summary>
    /// Ends the session by posting an empty JSON body with the stored cookie, then clears the
    /// stored username, cookie, server URL and all four permission flags. An HttpRequestException,
    /// including a non-success status raised by EnsureSuccessStatusCode, is only logged, so the
    /// local logout still happens when the server is unreachable. Other exception types propagate
    /// before the settings are cleared.
    /// </summary>
    public async Task DisconnectToVallatraWeb(string url)
    {
        var settings = AppSettings.Select()[0];
        using (var httpClient = new HttpClient())
        {
            var requestUri = new Uri(url + VallatraWebConstants.UrlDisconnect);
            var requestMessage = new HttpRequestMessage(HttpMethod.Post, requestUri);
            requestMessage.Headers.Add(Constants.CookieConstant, settings.VallatraWebCookie);
            requestMessage.Content = new StringContent(string.Empty, Encoding.UTF8, Constants.ApplicationJsonConstant);
            try
            {
                using HttpResponseMessage response = await httpClient.SendAsync(requestMessage);
                response.EnsureSuccessStatusCode();
            }
            catch (HttpRequestException e)
            {
                Console.WriteLine(@"HttpRequestException" + e.StackTrace);
            }
        }

        // Runs after the request whatever its status, so the app is logged out locally even if the
        // server rejected the call.
        settings.VallatraWebUsername = string.Empty;
        settings.VallatraWebCookie = string.Empty;
        settings.VallatraWebServerValue = string.Empty;
        settings.IsAuthorizeRadiameterSendDatas = false;
        settings.IsActivateRadiameterSendDatas = false;
        settings.IsAuthorizePersonalDosimetryWorker = false;
        settings.IsActivateModePersonalDosimetryWorker = false;
        settings.Update();
    }

    /// <summary>
    /// Posts the credentials as JSON to the login endpoint with a four-second timeout and returns
    /// one of three results. True means status 200 and an enabled account, with the session and
    /// licences stored. False means 200 but a disabled account. Null covers any other status.
    /// Exceptions, timeouts included, are not caught and reach the caller.
    /// </summary>
    public async Task<bool?> ConnectToVallatraWeb(string url, LoginRequestJson loginRequestJson)
    {
        var jsonObject = JsonConvert.SerializeObject(loginRequestJson);

        using HttpClient httpClient = new HttpClient();
        httpClient.Timeout = TimeSpan.FromSeconds(4);
        var content = new StringContent(jsonObject, Encoding.UTF8, Constants.ApplicationJsonConstant);

        var response = await httpClient.PostAsync(new Uri(url + VallatraWebConstants.UrlLogin), content);
        if (response.StatusCode == HttpStatusCode.OK)
        {
            var tt = await response.Content.ReadAsStringAsync();
            var userConnected = JsonConvert.DeserializeObject<LoginResponseJson>(tt);
            // Only enabled accounts get their cookie and roles persisted; a disabled account
            // leaves the previous settings as they were.
            if (userConnected.Enabled)
            {
                // The cookie comes from this login response's Set-Cookie header, so later calls
                // reuse the session the server just opened.
                GetLicences(userConnected, response, url);
                return true;
            }
            return false;
        }

        return null;
    }

    /// <summary>
    /// Persists the session and derives permissions from roles. ROLE_VELDELIA grants the right to
    /// send radiameter data but leaves sending switched off. ROLE_PERSONAL_DOSIMETRY_WORKER is
    /// checked only inside that branch, and both grants and activates that mode. Example: roles
    /// [ROLE_PERSONAL_DOSIMETRY_WORKER] alone change no flag, and flags not set here keep their
    /// previous values.
    /// </summary>
    private void GetLicences(LoginResponseJson userConnected, HttpResponseMessage response, string url)
    {
        var settings = AppSettings.Select()[0];
        settings.VallatraWebUsername = userConnected.Username;
        // GetCookie returns null when the response has no Set-Cookie header; CheckIfCookieIsValid
        // then treats the session as absent because the stored cookie is empty.
        settings.VallatraWebCookie = GetCookie(response.Headers);
        settings.VallatraWebServerValue = url;
        if (userConnected.Roles.Contains("ROLE_VELDELIA"))
        {
            settings.IsAuthorizeRadiameterSendDatas = true;
            settings.IsActivateRadiameterSendDatas = false;
            if (userConnected.Roles.Contains("ROLE_PERSONAL_DOSIMETRY_WORKER"))
            {
                settings.IsAuthorizePersonalDosimetryWorker = true;
                settings.IsActivateModePersonalDosimetryWorker = true;
            }
        }

        settings.Update();
    }

    /// <summary>
    /// Treats the session as valid only when a server URL and a cookie are both stored and a GET to
    /// the users/me path with that cookie returns a 2xx status within four seconds. The request is
    /// waited on through Result, so the returned task is already complete. Any exception, a timeout
    /// included, yields false.
    /// </summary>
    public Task<bool> CheckIfCookieIsValid()
    {
        try
        {
            if (!string.IsNullOrEmpty(AppSettings.Select()[0].VallatraWebServerValue) &&
                !string.IsNullOrEmpty(AppSettings.Select()[0].VallatraWebCookie))
            {
                HttpClient httpClient = new HttpClient();
                httpClient.DefaultRequestHeaders.Add(Constants.CookieConstant, AppSettings.Select()[0].VallatraWebCookie);
                httpClient.DefaultRequestHeaders.Add("ContentType", Constants.ApplicationJsonConstant);
                httpClient.Timeout = TimeSpan.FromSeconds(4);
                var response = httpClient.GetAsync(AppSettings.Select()[0].VallatraWebServerValue + "/api/rest/users/me")
                    .Result;
                return Task.FromResult(response.IsSuccessStatusCode);
            }
        }
        catch (Exception e)
        {
            return Task.FromResult(false);
        }

        return Task.FromResult(false);
    }

    /// <summary>
    /// Returns the name=value pair of the first Set-Cookie header and drops its attributes. For
    /// "id=42; Path=/; HttpOnly" the result is "id=42". Null is returned when no such header
    /// exists, and only the first value is kept if the server sets several cookies.
    /// </summary>
    public string GetCookie(HttpResponseHeaders response)
    {
        foreach (var header in response)
        {
            if (header.Key == "Set-Cookie")
            {
                var cookie = header.Value.First();
                return cookie.Split(";")[0];
            }
        }

        return null;
    }

    /// <summary>
    /// Opens an intervention and returns (true, shiftId) on 200 or 201; the caller then passes that
    /// shiftId to CreateJsonDuringIntervention and CreateJsonEndIntervention. A failed status gives
    /// (false, server ErrorCode) read from the JSON error body, and a network error or timeout
    /// gives (false, 2). With no internet or a failed session check, a snackbar shows the code 0 or
    /// code 3 text and the result is (false, 0) in both cases.
    /// </summary>
    public async Task<Tuple<bool?, uint?>> StartIntervention(string url, DataRequestJson dataRequestJson)
    {
        try
        {
            if (await GetInternetState())
            {
                if (await CheckIfCookieIsValid())
                {
                    var jsonObject = JsonConvert.SerializeObject(dataRequestJson);
                    HttpClient httpClient = new HttpClient();
                    httpClient.DefaultRequestHeaders.Add(Constants.CookieConstant,
                        AppSettings.Select()[0].VallatraWebCookie);
                    httpClient.Timeout = TimeSpan.FromSeconds(4);
                    var content = new StringContent(jsonObject, Encoding.UTF8, Constants.ApplicationJsonConstant);

                    var response = await httpClient.PostAsync(new Uri(url + VallatraWebConstants.UrlStartIntervention),
                        content);
                    if (response.StatusCode == HttpStatusCode.Created ||
                        response.StatusCode == HttpStatusCode.OK)
                    {
                        var responseObject =
                            JsonConvert.DeserializeObject<StartInterventionJson>(
                                await response.Content.ReadAsStringAsync());
                        return Tuple.Create<bool?, uint?>(true, responseObject.ShiftId);
                    }

                    var responseJsonObject =
                        JsonConvert.DeserializeObject<ResponseJson>(await response.Content.ReadAsStringAsync());
                    return Tuple.Create<bool?, uint?>(false, responseJsonObject.ErrorCode);
                }

                // Reached only when the cookie check failed; after the snackbar, control falls
                // through to the (false, 0) return below.
                await SnackbarError.Instance.ShowSnackbar(Instance.GetDescriptionErrorSwitchCode(3));
            }
            else
            {
                await SnackbarError.Instance.ShowSnackbar(GetDescriptionErrorSwitchCode(0));
            }
        }
        catch (Exception e) when (e is WebException || e is HttpRequestException || e is TaskCanceledException)
        {
            return Tuple.Create<bool?, uint?>(false, 2);
        }

        return Tuple.Create<bool?, uint?>(false, 0);
    }

     /// <summary>
     /// Builds the start request from the stick's serial: hyphens are removed and the rest is
     /// parsed as hexadecimal, so "A1-B2" becomes 0xA1B2 = 41394 as the increment. Mode, family and
     /// variant are the same fixed values in every builder here. A non-hex serial throws
     /// FormatException and more than eight hex digits throw OverflowException; neither is caught.
     /// The start date uses the invariant culture so its digits and separators do not depend on
     /// device settings.
     /// </summary>
     public DataRequestJson CreateJsonStartIntervention(VallatraStickModel vallatraStickModel)
    {
        var serialNumberWithoutDot = vallatraStickModel.SerialNumber.Replace("-", "");
        var requestSensor =
            new SensorInformationJson(
                new SerialNumberJson("legacy", 6, 2, Convert.ToUInt32(serialNumberWithoutDot, 16)));

        var sessionInterventionJson =
            new DataStartInterventionJson(startDate: DateTime.UtcNow.ToString("yyyy-MM-ddTHH:mm:sszzz", System.Globalization.CultureInfo.InvariantCulture));

        return new DataRequestJson(requestSensor, sessionInterventionJson);
    }

    /// <summary>
    /// Posts a mid-intervention dose sample. Unlike StartIntervention, it skips the cookie check
    /// and shows no snackbar. No internet returns (false, 0) directly and success returns (true,
    /// null). A failed status returns the server ErrorCode, and network errors or timeouts return
    /// (false, 2).
    /// </summary>
    public async Task<Tuple<bool?, uint?>> DuringIntervention(string url, DataDuringRequestJson dataRequestJson)
    {
        try
        {
            if (!await GetInternetState())
            {
                return Tuple.Create<bool?, uint?>(false, 0);
            }

            var jsonObject = JsonConvert.SerializeObject(dataRequestJson);
            HttpClient httpClient = new HttpClient();
            httpClient.DefaultRequestHeaders.Add(Constants.CookieConstant, AppSettings.Select()[0].VallatraWebCookie);
            httpClient.Timeout = TimeSpan.FromSeconds(4);
            var content = new StringContent(jsonObject, Encoding.UTF8, Constants.ApplicationJsonConstant);

            var response = await httpClient.PostAsync(new Uri(url + VallatraWebConstants.UrlDataIntervention), content);
            if (response.StatusCode == HttpStatusCode.Created ||
                response.StatusCode == HttpStatusCode.OK)
            {
                return Tuple.Create<bool?, uint?>(true, null);
            }

            var responseJsonObject =
                JsonConvert.DeserializeObject<ResponseJson>(await response.Content.ReadAsStringAsync());
            return Tuple.Create<bool?, uint?>(false, responseJsonObject.ErrorCode);
        }
        catch (Exception e) when (e is WebException || e is HttpRequestException || e is TaskCanceledException)
        {
            return Tuple.Create<bool?, uint?>(false, 2);
        }
    }

    /// <summary>
    /// Wraps one dose reading into a single-element measurement list tied to shiftId, stamped with
    /// the device's local current time, a fixed duration of 5 and status 0. The sensor block is
    /// built as in CreateJsonStartIntervention, so the same hex serial rules and exceptions apply.
    /// </summary>
    public DataDuringRequestJson CreateJsonDuringIntervention(VallatraStickModel vallatraStickModel, uint shiftId, double dose)
    {
        var serialNumberWithoutDot = vallatraStickModel.SerialNumber.Replace("-", "");
        var requestSensor =
            new SensorInformationJson(
                new SerialNumberJson("legacy", 6, 2, Convert.ToUInt32(serialNumberWithoutDot, 16)));

        var sessionInterventionJson =
            new DataDuringInterventionJson(new ObservableCollection<DataDuringInterventionJson.MeasurementsJson>()
                {
                    new DataDuringInterventionJson.MeasurementsJson(date: DateTime.Now.ToString("yyyy-MM-ddTHH:mm:sszzz", System.Globalization.CultureInfo.InvariantCulture),
                        dose: dose, duration: 5, status: 0)
                },
                shiftid: shiftId);
        return new DataDuringRequestJson(requestSensor, sessionInterventionJson);
    }

    /// <summary>
    /// Closes an intervention with the same result shape as DuringIntervention: (false, 0) without
    /// internet, (true, null) on 200 or 201, the server ErrorCode otherwise, and (false, 2) on
    /// network errors or timeouts. It also skips the cookie check.
    /// </summary>
    public async Task<Tuple<bool?, uint?>> FinishIntervention(string url, DataEndRequestJson dataRequestJson)
    {
        try
        {
            if (!await GetInternetState())
            {
                return Tuple.Create<bool?, uint?>(false, 0);
            }

            var jsonObject = JsonConvert.SerializeObject(dataRequestJson);
            HttpClient httpClient = new HttpClient();
            httpClient.DefaultRequestHeaders.Add(Constants.CookieConstant, AppSettings.Select()[0].VallatraWebCookie);
            httpClient.Timeout = TimeSpan.FromSeconds(4);
            var content = new StringContent(jsonObject, Encoding.UTF8, Constants.ApplicationJsonConstant);

            var response = await httpClient.PostAsync(new Uri(url + VallatraWebConstants.UrlEndIntervention), content);
            if (response.StatusCode == HttpStatusCode.Created ||
                response.StatusCode == HttpStatusCode.OK)
            {
                return Tuple.Create<bool?, uint?>(true, null);
            }

            var responseJsonObject =
                JsonConvert.DeserializeObject<ResponseJson>(await response.Content.ReadAsStringAsync());
            return Tuple.Create<bool?, uint?>(false, responseJsonObject.ErrorCode);
        }
        catch (Exception e) when (e is WebException || e is HttpRequestException || e is TaskCanceledException)
        {
            return Tuple.Create<bool?, uint?>(false, 2);
        }
    }

    /// <summary>
    /// Takes the serial number as a plain string rather than a model but strips and parses it the
    /// same way. enddate is passed through as given, unlike the start and during builders, which
    /// format the current time themselves. comment may be null.
    /// </summary>
    public DataEndRequestJson CreateJsonEndIntervention(string vallatraStickModel, uint shiftId, string enddate, double dose,
        string? comment = null)
    {
        var serialNumberWithoutDot = vallatraStickModel.Replace("-", "");
        var requestSensor =
            new SensorInformationJson(
                new SerialNumberJson("legacy", 6, 2, Convert.ToUInt32(serialNumberWithoutDot, 16)));


        var sessionInterventionJson = new DataEndInterventionJson(dose, shiftId, enddate, comment);

        return new DataEndRequestJson(requestSensor, sessionInterventionJson);
    }

    /// <summary>
    /// Maps a stored measure to the measurement-session body and, unlike the intervention builders,
    /// passes state 1 to SensorInformationJson. The count is cast to int, and dose, longitude and
    /// latitude are narrowed to float, which keeps about seven significant digits. Scan info
    /// travels as the external info content of the metadata.
    /// </summary>
    public MeasurementRequestJson CreateMeasurementRequestJson(VeldeLiaMeasure measure)
    {
        var serialNumberWithoutDot = measure.SerialNumber.Replace("-", "");
        var requestSensor =
            new SensorInformationJson(
                new SerialNumberJson("legacy", 6, 2, Convert.ToUInt32(serialNumberWithoutDot, 16)), 1);
        var requestBody = new MeasurementSessionV1Json(measure.StartDate, measure.Duration,
            (int)measure.NumberOfCount, (float)measure.CumulativeDose,
            new VallatraWebRequests.Measurement.Geolocation() { Longitude = (float)measure.Longitude, Latitude = (float)measure.Latitude },
            new MetaDataJson(measure.Title, measure.Comment,
                new MetaDataJson.ExternalInfoJson() { Content = measure.ScanInfo }));

        return new MeasurementRequestJson { SensorInformation = requestSensor, MeasurementSessionV1Json = requestBody };
    }

    /// <summary>
    /// Builds the body before the try block, so a malformed serial throws to the caller instead of
    /// becoming a tuple. It posts to the server URL stored at login. On 200 or 201 it marks the
    /// measure as sent, persists that with Update and returns (true, 0). Other outcomes mirror
    /// StartIntervention: the server ErrorCode, (false, 2) for network errors or timeouts, and
    /// (false, 0) after a snackbar for no internet or an invalid session.
    /// </summary>
    public async Task<Tuple<bool?, uint?>> SendMeasure(VeldeLiaMeasure veldeLiaMeasure)
    {
        MeasurementRequestJson dataRequestJson = CreateMeasurementRequestJson(veldeLiaMeasure);
        var url = AppSettings.Select()[0].VallatraWebServerValue;
        try
        {
            if (await GetInternetState())
            {
                if (await CheckIfCookieIsValid())
                {
                    var jsonObject = JsonConvert.SerializeObject(dataRequestJson);
                    HttpClient httpClient = new HttpClient();
                    httpClient.DefaultRequestHeaders.Add(Constants.CookieConstant,
                        AppSettings.Select()[0].VallatraWebCookie);
                    httpClient.Timeout = TimeSpan.FromSeconds(4);
                    var content = new StringContent(jsonObject, Encoding.UTF8, Constants.ApplicationJsonConstant);

                    var response = await httpClient.PostAsync(new Uri(url + VallatraWebConstants.UrlMeasurementSession),
                        content);
                    if (response.StatusCode == HttpStatusCode.Created ||
                        response.StatusCode == HttpStatusCode.OK)
                    {
                        // IsSend changes only after the server has confirmed; on any failure path
                        // the measure's flag is left untouched.
                        veldeLiaMeasure.IsSend = true;
                        veldeLiaMeasure.Update();
                        return Tuple.Create<bool?, uint?>(true, 0);
                    }

                    var responseJsonObject =
                        JsonConvert.DeserializeObject<ResponseJson>(await response.Content.ReadAsStringAsync());
                    return Tuple.Create<bool?, uint?>(false, responseJsonObject.ErrorCode);
                }

                await SnackbarError.Instance.ShowSnackbar(Instance.GetDescriptionErrorSwitchCode(3));
            }
            else
            {
                await SnackbarError.Instance.ShowSnackbar(GetDescriptionErrorSwitchCode(0));
            }
        }
        catch (Exception e) when (e is WebException || e is HttpRequestException || e is TaskCanceledException)
        {
            return Tuple.Create<bool?, uint?>(false, 2);
        }

        return Tuple.Create<bool?, uint?>(false, 0);
    }

    /// <summary>
    /// Fetches the sensors available to the logged-in user from the stored server URL. On failure
    /// paths the third tuple item is the empty list created up front; it is replaced by the
    /// deserialized array only on 200 or 201. Codes follow SendMeasure: the server ErrorCode, 2 for
    /// network errors or timeouts, and 0 after a snackbar for no internet or an invalid session.
    /// </summary>
    public async Task<Tuple<bool?, uint?, List<AvailableSensorsResponseJson>>> GetUserSensors()
    {
        var url = AppSettings.Select()[0].VallatraWebServerValue;
        List<AvailableSensorsResponseJson> listofAvailableSensorsResponseJsons =
            new List<AvailableSensorsResponseJson>();
        try
        {
            if (await GetInternetState())
            {
                if (await CheckIfCookieIsValid())
                {
                    HttpClient httpClient = new HttpClient();
                    httpClient.DefaultRequestHeaders.Add(Constants.CookieConstant,
                        AppSettings.Select()[0].VallatraWebCookie);
                    httpClient.Timeout = TimeSpan.FromSeconds(4);

                    var response = await httpClient.GetAsync(new Uri(url + VallatraWebConstants.UrlAvailableSensors));
                    if (response.StatusCode == HttpStatusCode.Created ||
                        response.StatusCode == HttpStatusCode.OK)
                    {
                        // Reads the body through Result. Default serializer settings apply, so
                        // entries bind through the JsonProperty names on
                        // AvailableSensorsResponseJson.
                        var jsonData = response.Content.ReadAsStringAsync().Result;
                        var jsonSerializerSettings = new Newtonsoft.Json.JsonSerializerSettings();
                        listofAvailableSensorsResponseJsons = JsonConvert
                            .DeserializeObject<List<AvailableSensorsResponseJson>>(jsonData, jsonSerializerSettings);
                        return Tuple.Create<bool?, uint?, List<AvailableSensorsResponseJson>>(true,
                            0, listofAvailableSensorsResponseJsons);
                    }
                    var responseJsonObject =
                        JsonConvert.DeserializeObject<ResponseJson>(await response.Content.ReadAsStringAsync());
                    return Tuple.Create<bool?, uint?, List<AvailableSensorsResponseJson>>(false,
                        responseJsonObject.ErrorCode, listofAvailableSensorsResponseJsons);
                }
                await SnackbarError.Instance.ShowSnackbar(Instance.GetDescriptionErrorSwitchCode(3));
            }
            else
            {
                await SnackbarError.Instance.ShowSnackbar(GetDescriptionErrorSwitchCode(0));
            }
        }
        catch (Exception e) when (e is WebException || e is HttpRequestException || e is TaskCanceledException)
        {
            return Tuple.Create<bool?, uint?, List<AvailableSensorsResponseJson>>(false, 2,
                listofAvailableSensorsResponseJsons);
        }

        return Tuple.Create<bool?, uint?, List<AvailableSensorsResponseJson>>(false, 0, listofAvailableSensorsResponseJsons);
    }
}
