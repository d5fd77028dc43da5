using System.Net.Http.Json;
using System.Text.Json;
using Dapper;
using GarmeLor.Services;
using Microsoft.Data.SqlClient;
using Microsoft.AspNetCore.Mvc.Testing;
using Microsoft.AspNetCore.TestHost;
using Microsoft.Extensions.DependencyInjection;
using SqlServerStandIn;

namespace GarmeLor.Tests;

/// <summary>
/// Starts the SQL Server stand-in on a free port with a fresh data folder, and hosts the API
/// against it. The licence check is replaced in the host, so that tests begin behind it.
/// </summary>
public sealed class ApiFixture : IDisposable
{
    public static readonly JsonSerializerOptions Json = new(JsonSerializerDefaults.Web);
    readonly string _dataDir = Path.Combine(Path.GetTempPath(), "garmelor-tests-" + Guid.NewGuid().ToString("N"));
    readonly TdsServer _server;
    readonly List<IDisposable> _hosts = [];

    public ApiFixture()
    {
        _server = new TdsServer(0, _dataDir);
    }

    public string ConnectionString(string database) =>
        $"Server=127.0.0.1,{_server.Port};Database={database};User Id=sa;Password=standin;Encrypt=False";

    /// <summary>Runs a statement of the test's own straight against the stand-in.</summary>
    public async Task ExecuteAsync(string database, string sql, object? parameters = null)
    {
        await using var connection = new SqlConnection(ConnectionString(database));
        await connection.ExecuteAsync(sql, parameters);
    }

    /// <summary>A client of the API whose licence check answers <paramref name="authorized"/>, or the real check when null.</summary>
    public HttpClient Client(bool? authorized = true)
    {
        var factory = new WebApplicationFactory<Program>().WithWebHostBuilder(builder =>
        {
            builder.UseSetting("ConnectionStrings:DefaultConnection", ConnectionString("FIRMA"));
            builder.UseSetting("ConnectionStrings:MasterConnection", ConnectionString("MASTER"));
            if (authorized is bool answer)
                builder.ConfigureTestServices(services => services.AddSingleton<IAuthenticationService>(new FixedAnswer(answer)));
        });
        _hosts.Add(factory);
        return factory.CreateClient();
    }

    public void Dispose()
    {
        _hosts.ForEach(h => h.Dispose());
        _server.Dispose();
        try
        {
            Directory.Delete(_dataDir, true);
        }
        catch (IOException)
        {
        }
    }

    sealed class FixedAnswer(bool answer) : IAuthenticationService
    {
        public Task<bool> ValidateAsync(string dbKod, int terminalId, string lisansNo, string kullaniciAdi, string sifre) => Task.FromResult(answer);
    }
}

[CollectionDefinition("api")]
public sealed class ApiCollection : ICollectionFixture<ApiFixture>;

public static class HttpExtensions
{
    /// <summary>The five credential segments of a route, for company database <paramref name="dbKod"/>; the licence check is replaced, so none is real.</summary>
    public static string Credentials(string dbKod) => $"{dbKod}/1/lisans-yok/kullanici/sifre";

    public static async Task<JsonElement> GetJsonAsync(this HttpClient client, string url)
    {
        var response = await client.GetAsync(url);
        Assert.True(response.IsSuccessStatusCode, $"{(int)response.StatusCode}: {await response.Content.ReadAsStringAsync()}");
        return await response.Content.ReadFromJsonAsync<JsonElement>();
    }

    public static async Task<string> PostOkAsync(this HttpClient client, string url, object body)
    {
        var response = await client.PostAsJsonAsync(url, body);
        string text = await response.Content.ReadAsStringAsync();
        Assert.True(response.IsSuccessStatusCode, $"{(int)response.StatusCode}: {text}");
        return text;
    }
}
