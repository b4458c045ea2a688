// Replacement for VallatraWeb and OpenRadiation (the real services can't be reached from here): the command-line entry point,
// e.g. `dotnet run --project stubs/Servers -- --urls http://127.0.0.1:5080`.
var app = VeldeLia.Stubs.Servers.ReplacementServers.Build(args, out _);
await app.StartAsync();
Console.WriteLine($"[servers] VallatraWeb and OpenRadiation listening on {string.Join(", ", app.Urls)} (Ctrl+C stops)");
await app.WaitForShutdownAsync();
