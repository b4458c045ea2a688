/*
 * Carries the login credentials that ConnectToVallatraWeb serializes to JSON as the username and
 * password fields.
 */
using Newtonsoft.Json;

namespace VeldeLia.VallatraWeb.VallatraWebRequests;

public class LoginRequestJson
{
    public LoginRequestJson(string username, string password)
    {
        this.Username = username;
        this.Password = password;
    }

    [JsonProperty("username")]
    public string Username { get; set; }


    [JsonProperty("password")]
    public string Password { get; set; }
}
