/*
 * Runs the web host with controllers, one app-wide connection-string provider, and a per-request
 * authentication service.
 */
using GarmeLor.Services;

var builder = WebApplication.CreateBuilder(args);

builder.Services.AddControllers();
builder.Services.AddSingleton<IConnectionStringProvider, ConnectionStringProvider>();
builder.Services.AddScoped<IAuthenticationService, AuthenticationService>();

var app = builder.Build();
app.MapControllers();
app.Run();

public partial class Program { }
