/*
 * Holds the string constants for the web service: two role names, the relative API paths for
 * liveness, login, logout, measurement sessions, shift start, data and end, and available sensors,
 * and the full addresses of several server instances.
 */
using VeldeLia.Resources.Strings;

namespace VeldeLia.VallatraWeb;

public static class VallatraWebConstants
{
    /// <summary>
    /// These are const, so their values are compiled into every place that uses them.
    /// </summary>
    public const string VeldeLiaRole = "ROLE_VELDELIA";
    public const string PersonalDosimetryWorker = "ROLE_PERSONAL_DOSIMETRY_WORKER";
    
    /// <summary>
    /// The relative paths begin with "/" and carry no host, while the server entries are full https
    /// addresses.
    /// </summary>
    public static readonly string ApiAlive = "/api/alive";
    public static readonly string App = "https://app.dosimetry.example";
    public static readonly string RaysUp = "https://app.tenant-a.dosimetry.example";
    public static readonly string CtrlQual = "https://ctrl-qual.dosimetry.example";
    public static readonly string Rie = "https://tenant-b.dosimetry.example";
    public static readonly string Rel = "https://rel.app.dosimetry.example";
    public static readonly string Dev = "https://dev.app.dosimetry.example";
    /// <summary>
    /// Personalized is a localized label from AppRes, not an address; it is read once, when the
    /// class is first initialized.
    /// </summary>
    public static readonly string Personalized = AppRes.ParametersPage_PairingVallatraWeb_Personalized;
    public static readonly string UrlResetPassword = "/reset-password";
    public static readonly string UrlLogin = "/api/rest/login";
    public static readonly string UrlDisconnect = "/api/rest/logout";
    public static readonly string UrlMeasurementSession = "/api/veldelia/v1/measurement-session";
    public static readonly string UrlStartIntervention = "/api/veldelia/v1/shift-start";
    public static readonly string UrlDataIntervention = "/api/veldelia/v1/shift-data";
    public static readonly string UrlEndIntervention = "/api/veldelia/v1/shift-end";
    public static readonly string UrlAvailableSensors = "/api/veldelia/v1/available-sensors";
}
