// Replacement for OpenRadiation (the real service can't be reached from here): POST /measurements with {"apiKey", "data"}, data being
// the JSON of src/Datas/OpenRadiation/OpenRadiationDatasJson.cs; errors as {"error": {"code", "message"}}.
using System.Net.Http.Headers;
using System.Text.Json.Nodes;
using static VeldeLia.Stubs.Servers.JsonBody;

namespace VeldeLia.Stubs.Servers;

/// <summary>
/// Handles POST /measurements: a content type other than application/vnd.api+json gives 415, a body
/// or field that is unreadable or missing gives 400, an unknown apiKey 401, and a userId and
/// userPwd that don't match gives 403. A "test" report only checks the credentials, while a routine
/// or emergency report is checked and kept in ServerState, and a reportUuid already kept gives 400.
/// </summary>
internal static class OpenRadiationEndpoints
{
    private static IResult Error(int status, string message) => Json(status, new { error = new { code = status.ToString(), message } });

    public static void Map(WebApplication app, ServerState state) => app.MapPost("/measurements", async (HttpContext ctx) =>
    {
        IResult result;
        if (!MediaTypeHeaderValue.TryParse(ctx.Request.ContentType, out var type) || type.MediaType != "application/vnd.api+json")
            result = Error(415, "Content-Type must be application/vnd.api+json");
        else
        {
            try { result = Submit(ctx, state, await ReadAsync(ctx.Request)); }
            catch (BadRequestException e) { result = Error(400, e.Message); }
        }
        await result.ExecuteAsync(ctx);
    });

    private static IResult Submit(HttpContext ctx, ServerState state, JsonNode body)
    {
        if (body == null) return Error(400, "the body must be {\"apiKey\", \"data\"}");
        if (!state.Users.OpenRadiation.ApiKeys.Contains(Opt<string>(body, "apiKey"))) return Error(401, "apiKey is not valid");
        if (Find(body, "data") is not JsonObject data) return Error(400, "data is required");

        // Credentials are checked when given; a measurement without userId is anonymous, but a "test" is a credentials check.
        var (userId, context) = (Opt<string>(data, "userId"), Opt<string>(data, "reportContext"));
        ctx.Items["user"] = string.IsNullOrEmpty(userId) ? "anonymous" : userId;
        if ((!string.IsNullOrEmpty(userId) || context == "test")
            && !state.Users.OpenRadiation.Users.Any(u => u.UserId == userId && u.UserPwd == Opt<string>(data, "userPwd")))
            return Error(403, "userId or userPwd is not valid");
        if (context == "test") return Json(201, new { data = new { reportUuid = Opt<string>(data, "reportUuid") } });

        if (context is not ("routine" or "emergency")) return Error(400, "reportContext must be test, routine or emergency");
        var uuid = Req<string>(data, "reportUuid");
        if (!Guid.TryParse(uuid, out _)) return Error(400, $"reportUuid is not a UUID: {uuid}");
        var value = Req<double>(data, "value");
        if (value < 0) return Error(400, "value must not be negative");
        var (latitude, longitude) = (Req<double>(data, "latitude"), Req<double>(data, "longitude"));
        if (Math.Abs(latitude) > 90 || Math.Abs(longitude) > 180) return Error(400, "latitude or longitude is out of range");
        var measurement = new OpenRadiationMeasurement(userId, uuid, value, ReqDate(data, "startTime"), latitude, longitude, context,
            data.ToJsonString());
        return state.AddOpenRadiation(measurement)
            ? Json(201, new { data = new { reportUuid = uuid } })
            : Error(400, $"reportUuid {uuid} already exists");
    }
}
