// Replacement for VallatraWeb and OpenRadiation (the real services can't be reached from here): the accounts read from users.json
// and what the two servers kept in memory, exposed read-only for tests.
using System.Collections.Concurrent;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace VeldeLia.Stubs.Servers;

internal sealed record SerialNumber(
    [property: JsonPropertyName("serial_number_mode")] string SerialNumberMode,
    [property: JsonPropertyName("family")] uint Family,
    [property: JsonPropertyName("variant")] uint Variant,
    [property: JsonPropertyName("increment")] ulong? Increment,
    [property: JsonPropertyName("formatted")] string Formatted);

internal sealed record Sensor(
    [property: JsonPropertyName("name")] string Name,
    [property: JsonPropertyName("serial_number")] SerialNumber SerialNumber,
    [property: JsonPropertyName("company_name")] string CompanyName,
    [property: JsonPropertyName("type_name")] string TypeName);

internal sealed record UserAccount(
    [property: JsonPropertyName("username")] string Username,
    [property: JsonPropertyName("password")] string Password,
    [property: JsonPropertyName("enabled")] bool Enabled,
    [property: JsonPropertyName("roles")] string[] Roles,
    [property: JsonPropertyName("sensors")] Sensor[] Sensors);

internal sealed record OpenRadiationUser(
    [property: JsonPropertyName("userId")] string UserId,
    [property: JsonPropertyName("userPwd")] string UserPwd);

internal sealed record OpenRadiationAccounts(
    [property: JsonPropertyName("apiKeys")] string[] ApiKeys,
    [property: JsonPropertyName("users")] OpenRadiationUser[] Users);

/// <summary>The content of users.json.</summary>
internal sealed record UsersFile(
    [property: JsonPropertyName("users")] UserAccount[] Users,
    [property: JsonPropertyName("openradiation")] OpenRadiationAccounts OpenRadiation)
{
    public static UsersFile Load(string path) =>
        JsonSerializer.Deserialize<UsersFile>(File.ReadAllText(path), new JsonSerializerOptions { ReadCommentHandling = JsonCommentHandling.Skip }) ?? throw new InvalidDataException($"{path} is empty");
}

/// <summary>A VallatraWeb login session (the value of the SESSION cookie).</summary>
public sealed record WebSession(string Id, string Username);

/// <summary>A measurement session received on /api/veldelia/v1/measurement-session; Sensor is the account's formatted serial.</summary>
public sealed record MeasurementSession(int Id, string Username, string Sensor, string Date, int Duration, int Count, double Dose,
    double? Latitude, double? Longitude, string Title, string Comment, string ExternalInfo);

public sealed record ShiftItem(string Date, double Dose, uint Duration, uint Status);

public sealed record ShiftEnd(string EndDate, double Dose, string Comment);

/// <summary>A shift (intervention): its start, the data items received so far, and its end once received.</summary>
public sealed record Shift(uint Id, string Username, string Sensor, string StartDate, IReadOnlyList<ShiftItem> Data, ShiftEnd End);

/// <summary>A measurement kept by OpenRadiation; DataJson is the "data" object as received.</summary>
public sealed record OpenRadiationMeasurement(string UserId, string ReportUuid, double Value, string StartTime, double Latitude,
    double Longitude, string ReportContext, string DataJson);

/// <summary>What both servers keep in memory. Readers get snapshots.</summary>
public sealed class ServerState
{
    private readonly object _lock = new();
    private readonly ConcurrentDictionary<string, WebSession> _sessions = new();
    private readonly List<MeasurementSession> _measurementSessions = new();
    private readonly SortedDictionary<uint, Shift> _shifts = new();
    private readonly List<OpenRadiationMeasurement> _openRadiation = new();

    internal ServerState(UsersFile users) => Users = users;

    internal UsersFile Users { get; }

    public IReadOnlyList<WebSession> Sessions => _sessions.Values.ToArray();
    public IReadOnlyList<MeasurementSession> MeasurementSessions { get { lock (_lock) return _measurementSessions.ToArray(); } }
    public IReadOnlyList<Shift> Shifts { get { lock (_lock) return _shifts.Values.ToArray(); } }
    public IReadOnlyList<OpenRadiationMeasurement> OpenRadiationMeasurements { get { lock (_lock) return _openRadiation.ToArray(); } }

    internal WebSession OpenSession(string username)
    {
        var session = new WebSession(Convert.ToHexString(System.Security.Cryptography.RandomNumberGenerator.GetBytes(16)), username);
        _sessions[session.Id] = session;
        return session;
    }

    internal WebSession FindSession(string id) => id != null && _sessions.TryGetValue(id, out var s) ? s : null;

    internal void CloseSession(string id) => _sessions.TryRemove(id, out _);

    internal MeasurementSession AddMeasurementSession(Func<int, MeasurementSession> create)
    {
        lock (_lock)
        {
            var session = create(_measurementSessions.Count + 1);
            _measurementSessions.Add(session);
            return session;
        }
    }

    internal Shift StartShift(string username, string sensor, string startDate)
    {
        lock (_lock)
        {
            var shift = new Shift((_shifts.Count == 0 ? 0 : _shifts.Keys.Max()) + 1, username, sensor, startDate, Array.Empty<ShiftItem>(), null);
            _shifts[shift.Id] = shift;
            return shift;
        }
    }

    /// <summary>Applies <paramref name="change"/> (the new shift, or an error text) under the lock; false if there is no such shift.</summary>
    internal bool UpdateShift(uint id, out string error, Func<Shift, (Shift, string)> change)
    {
        lock (_lock)
        {
            error = null;
            if (!_shifts.TryGetValue(id, out var shift)) return false;
            (var updated, error) = change(shift);
            if (error == null) _shifts[id] = updated;
            return true;
        }
    }

    /// <summary>Keeps the measurement unless its reportUuid is already known; false then.</summary>
    internal bool AddOpenRadiation(OpenRadiationMeasurement measurement)
    {
        lock (_lock)
        {
            if (_openRadiation.Any(m => m.ReportUuid == measurement.ReportUuid)) return false;
            _openRadiation.Add(measurement);
            return true;
        }
    }
}
