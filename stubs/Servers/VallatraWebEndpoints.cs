// Replacement for VallatraWeb (the real service can't be reached from here): login/session cookie, the user's sensors, measurement
// sessions and shifts, answered as src/VallatraWeb/VallatraWebService.cs expects.
using System.Text.Json.Nodes;
using static VeldeLia.Stubs.Servers.JsonBody;

namespace VeldeLia.Stubs.Servers;

internal static class VallatraWebEndpoints
{
    private const string Cookie = "SESSION";
    private const string VeldeLiaRole = "ROLE_VELDELIA";
    private const string DosimetryRole = "ROLE_PERSONAL_DOSIMETRY_WORKER";

    // Error codes are the client's (VallatraWebService.GetDescriptionErrorSwitchCode): 1 "the server refused it",
    // 3 "invalid session", 4001 "the title is required", 4010 "connect a sensor first", 4011 "no (such) sensor".
    private static IResult Error(int status, uint code, string message) =>
        Json(status, new { error_code = code, error_message = message });

    public static void Map(WebApplication app, ServerState state)
    {
        app.MapGet("/", () => Results.Ok()); // the app's internet check (VELDELIA_INTERNET_CHECK_URL)
        app.MapGet("/api/alive", () => Results.Ok());

        app.MapPost("/api/rest/login", (HttpContext ctx) => Handle(ctx, body =>
        {
            var name = Req<string>(body, "username");
            var password = Req<string>(body, "password");
            ctx.Items["user"] = name;
            var user = state.Users.Users.FirstOrDefault(u => u.Username == name);
            if (user == null || user.Password != password) return Error(401, 3, "bad username or password");
            // A disabled account is told so (enabled=false) and gets no session.
            if (user.Enabled) ctx.Response.Cookies.Append(Cookie, state.OpenSession(user.Username).Id, new CookieOptions { HttpOnly = true });
            return Json(200, Me(user));
        }));

        app.MapGet("/api/rest/users/me", (HttpContext ctx) => Handle(ctx, _ =>
            Authorize(ctx, state, null, out var user) ?? Json(200, Me(user))));

        app.MapPost("/api/rest/logout", (HttpContext ctx) => Handle(ctx, _ =>
        {
            if (Authorize(ctx, state, null, out UserAccount _) is { } denied) return denied;
            state.CloseSession(ctx.Request.Cookies[Cookie]);
            ctx.Response.Cookies.Delete(Cookie);
            return Results.Ok();
        }));

        app.MapGet("/api/veldelia/v1/available-sensors", (HttpContext ctx) => Handle(ctx, _ =>
            Authorize(ctx, state, VeldeLiaRole, out var user) ?? Json(200, user.Sensors ?? Array.Empty<Sensor>())));

        app.MapPost("/api/veldelia/v1/measurement-session", (HttpContext ctx) => Handle(ctx, body =>
        {
            if (Authorize(ctx, state, VeldeLiaRole, body, "measurement-session-v1", out var user, out var sensor) is { } refused) return refused;
            var title = Opt<string>(body, "data.meta_data.title");
            if (string.IsNullOrWhiteSpace(title)) return Error(400, 4001, "data.meta_data.title is required");
            var (date, duration, count, dose) = (ReqDate(body, "data.date"), Req<int>(body, "data.duration"), Req<int>(body, "data.count"),
                Req<double>(body, "data.dose"));
            if (duration < 0 || count < 0 || dose < 0) return Error(400, 1, "data.duration, data.count and data.dose must not be negative");
            var (latitude, longitude) = (Opt<double?>(body, "data.geolocation.latitude"), Opt<double?>(body, "data.geolocation.longitude"));
            var (comment, info) = (Opt<string>(body, "data.meta_data.comment"), Opt<string>(body, "data.meta_data.external_info.content"));
            var kept = state.AddMeasurementSession(id => new MeasurementSession(id, user.Username, sensor.SerialNumber.Formatted, date,
                duration, count, dose, latitude, longitude, title, comment, info));
            return Json(201, new { id = kept.Id });
        }));

        app.MapPost("/api/veldelia/v1/shift-start", (HttpContext ctx) => Handle(ctx, body =>
        {
            if (Authorize(ctx, state, DosimetryRole, body, "shift-start-v1", out var user, out var sensor) is { } refused) return refused;
            var shift = state.StartShift(user.Username, sensor.SerialNumber.Formatted, ReqDate(body, "data.start_date"));
            return Json(201, new { shift_id = shift.Id });
        }));

        app.MapPost("/api/veldelia/v1/shift-data", (HttpContext ctx) => Handle(ctx, body =>
        {
            if (Authorize(ctx, state, DosimetryRole, body, "shift-data-v1", out var user, out var sensor) is { } refused) return refused;
            if (Find(body, "data.measurements") is not JsonArray { Count: > 0 } items) return Error(400, 1, "data.measurements is required");
            var received = items.Select(i => new ShiftItem(ReqDate(i, "date"), Req<double>(i, "dose"), Opt<uint>(i, "duration"),
                Opt<uint>(i, "status"))).ToArray();
            return UpdateShift(state, Req<uint>(body, "data.shift_id"), user, sensor, s => s with { Data = s.Data.Concat(received).ToArray() });
        }));

        app.MapPost("/api/veldelia/v1/shift-end", (HttpContext ctx) => Handle(ctx, body =>
        {
            if (Authorize(ctx, state, DosimetryRole, body, "shift-end-v1", out var user, out var sensor) is { } refused) return refused;
            var end = new ShiftEnd(ReqDate(body, "data.end_date"), Req<double>(body, "data.dose"), Opt<string>(body, "data.comment"));
            return UpdateShift(state, Req<uint>(body, "data.shift_id"), user, sensor, s => s with { End = end });
        }));
    }

    private static object Me(UserAccount user) => new { username = user.Username, enabled = user.Enabled, roles = user.Roles ?? [] };

    private static async Task Handle(HttpContext ctx, Func<JsonNode, IResult> handler)
    {
        IResult result;
        try { result = handler(await ReadAsync(ctx.Request)); }
        catch (BadRequestException e) { result = Error(400, 1, e.Message); }
        await result.ExecuteAsync(ctx);
    }

    /// <summary>Null when the SESSION cookie names a live session of an enabled user holding <paramref name="role"/>.</summary>
    private static IResult Authorize(HttpContext ctx, ServerState state, string role, out UserAccount user)
    {
        var session = state.FindSession(ctx.Request.Cookies[Cookie]);
        user = session == null ? null : state.Users.Users.FirstOrDefault(u => u.Username == session.Username && u.Enabled);
        if (user == null) return Error(401, 3, "missing or invalid session");
        ctx.Items["user"] = user.Username;
        return role == null || (user.Roles ?? []).Contains(role) ? null : Error(403, 3, $"{role} is required");
    }

    /// <summary>Null when the session holds <paramref name="role"/>, the body names one of the user's sensors and has this data_type.</summary>
    private static IResult Authorize(HttpContext ctx, ServerState state, string role, JsonNode body, string dataType, out UserAccount user,
        out Sensor sensor)
    {
        sensor = null;
        return Authorize(ctx, state, role, out user) ?? FindSensor(body, user, out sensor)
            ?? (Req<string>(body, "data.data_type") == dataType ? null : Error(400, 1, $"data.data_type must be {dataType}"));
    }

    /// <summary>Null when sensor_information names one of the user's sensors (by family, variant and increment).</summary>
    private static IResult FindSensor(JsonNode body, UserAccount user, out Sensor sensor)
    {
        sensor = null;
        if (Find(body, "sensor_information.serial_number") == null) return Error(400, 4010, "sensor_information.serial_number is required");
        var family = Req<uint>(body, "sensor_information.serial_number.family");
        var variant = Req<uint>(body, "sensor_information.serial_number.variant");
        var increment = Opt<ulong?>(body, "sensor_information.serial_number.increment");
        var formatted = Opt<string>(body, "sensor_information.serial_number.formatted");
        sensor = (user.Sensors ?? []).FirstOrDefault(s => s.SerialNumber.Family == family && s.SerialNumber.Variant == variant
            && (increment != null ? s.SerialNumber.Increment == increment : s.SerialNumber.Formatted == formatted));
        return sensor != null ? null : Error(403, 4011, $"sensor {family}/{variant}/{increment?.ToString("X") ?? formatted} is not available to {user.Username}");
    }

    private static IResult UpdateShift(ServerState state, uint id, UserAccount user, Sensor sensor, Func<Shift, Shift> change)
    {
        var status = 409;
        var found = state.UpdateShift(id, out var error, shift =>
        {
            if (shift.Username != user.Username) { status = 403; return (shift, $"shift {id} belongs to another account"); }
            if (shift.Sensor != sensor.SerialNumber.Formatted) return (shift, $"shift {id} was started with sensor {shift.Sensor}");
            return shift.End != null ? (shift, $"shift {id} has ended") : (change(shift), null);
        });
        return !found ? Error(404, 1, $"shift {id} does not exist") : error == null ? Results.Ok() : Error(status, 1, error);
    }
}
