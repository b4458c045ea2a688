// Replacement for VallatraWeb and OpenRadiation (the real services can't be reached from here): builds and starts the one web
// program serving both, logs each request on the console, and holds the JSON helpers the endpoints share.
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Text.Json.Serialization;

namespace VeldeLia.Stubs.Servers;

/// <summary>Both replacement servers, started in-process on 127.0.0.1 with a free port (for tests) or by Program.</summary>
public sealed class ReplacementServers : IAsyncDisposable
{
    private readonly WebApplication _app;

    private ReplacementServers(WebApplication app, ServerState state, Uri baseAddress)
    {
        _app = app;
        State = state;
        BaseAddress = baseAddress;
    }

    /// <summary>e.g. http://127.0.0.1:41234/ (the app wants it without the trailing '/').</summary>
    public Uri BaseAddress { get; }

    public ServerState State { get; }

    public static async Task<ReplacementServers> StartAsync()
    {
        var app = Build(Array.Empty<string>(), out var state);
        app.Urls.Clear();
        app.Urls.Add("http://127.0.0.1:0");
        await app.StartAsync();
        return new ReplacementServers(app, state, new Uri(app.Urls.First()));
    }

    public async ValueTask DisposeAsync()
    {
        await _app.StopAsync();
        await _app.DisposeAsync();
    }

    /// <summary>The accounts are those of users.json beside the assembly.</summary>
    internal static WebApplication Build(string[] args, out ServerState state)
    {
        var builder = WebApplication.CreateBuilder(new WebApplicationOptions { Args = args, ContentRootPath = AppContext.BaseDirectory });
        builder.Logging.SetMinimumLevel(LogLevel.Warning);
        state = new ServerState(UsersFile.Load(Path.Combine(AppContext.BaseDirectory, "users.json")));

        var app = builder.Build();
        app.Use(async (ctx, next) =>
        {
            try { await next(); }
            finally
            {
                var path = ctx.Request.Path.Value;
                var service = path == "/" ? "internet-check" : path.StartsWith("/measurements") ? "OpenRadiation" : "VallatraWeb";
                var user = ctx.Items.TryGetValue("user", out var u) ? $" user={u}" : "";
                Console.WriteLine($"[{service}] {ctx.Request.Method} {path} -> {ctx.Response.StatusCode}{user}");
            }
        });
        VallatraWebEndpoints.Map(app, state);
        OpenRadiationEndpoints.Map(app, state);
        return app;
    }
}

/// <summary>A request body field that is missing or of the wrong kind.</summary>
internal sealed class BadRequestException(string message) : Exception(message);

internal static class JsonBody
{
    /// <summary>Snake/camel names are written as declared; nulls are left out.</summary>
    public static readonly JsonSerializerOptions Options = new()
    {
        DefaultIgnoreCondition = JsonIgnoreCondition.WhenWritingNull, Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping
    };

    public static IResult Json(int status, object value) => Results.Json(value, Options, statusCode: status);

    /// <summary>The body as JSON, or null when it is empty.</summary>
    public static async Task<JsonNode> ReadAsync(HttpRequest request)
    {
        var text = await new StreamReader(request.Body).ReadToEndAsync();
        try { return string.IsNullOrWhiteSpace(text) ? null : JsonNode.Parse(text); }
        catch (JsonException e) { throw new BadRequestException($"the body is not JSON: {e.Message}"); }
    }

    /// <summary>The node at a dotted path, or null (also for JSON null).</summary>
    public static JsonNode Find(JsonNode node, string path)
    {
        foreach (var part in path.Split('.')) node = node is JsonObject o ? o[part] : null;
        return node;
    }

    public static T Req<T>(JsonNode node, string path)
    {
        var found = Find(node, path) ?? throw new BadRequestException($"{path} is required");
        try { return found.GetValue<T>(); }
        catch (Exception e) when (e is InvalidOperationException or FormatException)
        {
            throw new BadRequestException($"{path} is not a valid {typeof(T).Name}");
        }
    }

    public static T Opt<T>(JsonNode node, string path) => Find(node, path) == null ? default : Req<T>(node, path);

    /// <summary>A required date-time, kept as sent.</summary>
    public static string ReqDate(JsonNode node, string path)
    {
        var text = Find(node, path)?.ToString() ?? throw new BadRequestException($"{path} is required");
        return DateTimeOffset.TryParse(text, System.Globalization.CultureInfo.InvariantCulture, out _)
            ? text
            : throw new BadRequestException($"{path} is not a date: {text}");
    }
}
