namespace VeldeLia;

/// <summary>
/// OpenRadiation (openradiation.org) addresses, key and units.
/// </summary>
public static class OpenRadiationConstants
{
    /// <summary>
    /// Address of the OpenRadiation submit API (environment variable VELDELIA_OPENRADIATION_URL, else the public one);
    /// measures are posted to its /measurements.
    /// </summary>
    public static string OpenRadiationApiUrl => Environment.GetEnvironmentVariable("VELDELIA_OPENRADIATION_URL") is { Length: > 0 } url
        ? url
        : "https://submit.openradiation.net";

    /// <summary>
    /// The API key OpenRadiation gives to an application (environment variable VELDELIA_OPENRADIATION_API_KEY). The app's real key
    /// is not in the sources, so without the variable it is empty and OpenRadiation refuses the requests.
    /// </summary>
    public static string OpenRadiationApiKey => Environment.GetEnvironmentVariable("VELDELIA_OPENRADIATION_API_KEY") ?? string.Empty;

    /// <summary>
    /// OpenRadiation's public page to reset a forgotten password.
    /// </summary>
    public const string OpenRadiationResetPasswordUrl = "https://www.openradiation.org/user/password";

    /// <summary>
    /// Factor from the average dose rate the app computes to the "value" OpenRadiation receives (OpenRadiationMeasureService multiplies
    /// each sub-measure's average by it, and OpenRadiationDatasJson sends that average as "value"). The app's dose rates are in µSv/h
    /// ("µSv/h" on every dose-rate label and graph, the sub-measures' graph and the background noise included) and OpenRadiation's
    /// "value" is a dose rate in µSv/h, so there is nothing to convert: 1.
    /// </summary>
    public const double OpenRadiationMeasureFactor = 1.0;
}
