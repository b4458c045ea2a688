// Replacement servers for VallatraWeb and OpenRadiation (see README.md): placeholder until their endpoints land.
var app = WebApplication.CreateBuilder(args).Build();
app.Run();
