/*
 * Login reply fields, bound by Newtonsoft's default case-insensitive property name matching.
 */
namespace VeldeLia.VallatraWeb.VallatraWebResponses;

public class LoginResponseJson
{
    public string Username { get; set; }
    public bool Enabled { get; set; }
    public string[] Roles { get; set; }
}
