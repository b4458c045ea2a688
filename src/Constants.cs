namespace VeldeLia;

/// <summary>
/// Application-wide constants: the database file and the HTTP values the web services use.
/// </summary>
public static class Constants
{
    /// <summary>
    /// The SQLite database file, in the app data folder (read when asked, so it follows the folder of the run).
    /// </summary>
    public static string DatabasePath => Path.Combine(FileSystem.AppDataDirectory, "VeldeLia.db3");

    /// <summary>
    /// Name of the HTTP header that carries a cookie.
    /// </summary>
    public const string CookieConstant = "Cookie";

    /// <summary>
    /// Media type for JSON bodies.
    /// </summary>
    public const string ApplicationJsonConstant = "application/json";

    /// <summary>
    /// Address probed to know whether internet is reachable (environment variable VELDELIA_INTERNET_CHECK_URL, else Google).
    /// </summary>
    public static string Google => Environment.GetEnvironmentVariable("VELDELIA_INTERNET_CHECK_URL") is { Length: > 0 } url
        ? url
        : "https://www.google.com";
}
