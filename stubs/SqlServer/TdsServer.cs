// Stand-in for SQL Server: listens on 127.0.0.1, speaks TDS 7.4 to SqlClient without encryption,
// and hands storage and querying on to one SQLite file per database name, made from schema.sql.
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using Microsoft.Data.Sqlite;

namespace SqlServerStandIn;

public sealed class TdsServer : IDisposable
{
    static readonly object SchemaLock = new();
    readonly TcpListener _listener;
    readonly string _dataDir;
    readonly string _schema;

    public TdsServer(int port, string dataDir)
    {
        _dataDir = Directory.CreateDirectory(dataDir).FullName;
        _schema = SqlTranslator.Schema(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "schema.sql")));
        _listener = new TcpListener(IPAddress.Loopback, port);
        _listener.Start();
        _ = AcceptAsync();
    }

    public int Port => ((IPEndPoint)_listener.LocalEndpoint).Port;

    async Task AcceptAsync()
    {
        while (true)
        {
            TcpClient client;
            try
            {
                client = await _listener.AcceptTcpClientAsync();
            }
            catch (Exception)
            {
                return;
            }
            _ = Task.Run(() => new TdsSession(this, client).RunAsync());
        }
    }

    /// <summary>Opens the database's SQLite file, making its tables when the file is new.</summary>
    internal SqliteConnection Open(string database)
    {
        string path = Path.Combine(_dataDir, database + ".db");
        var connection = new SqliteConnection(new SqliteConnectionStringBuilder { DataSource = path }.ToString());
        lock (SchemaLock)
        {
            bool created = !File.Exists(path);
            connection.Open();
            if (created)
            {
                using var command = connection.CreateCommand();
                command.CommandText = _schema;
                command.ExecuteNonQuery();
            }
        }
        // SQL Server's default collation ignores case beyond ASCII too: '=' and LIKE follow it.
        connection.CreateCollation("NOCASE", (x, y) => string.Compare(x, y, StringComparison.OrdinalIgnoreCase));
        connection.CreateFunction("like", (string pattern, string? value) => Like(pattern, value, null));
        connection.CreateFunction("like", (string pattern, string? value, string escape) => Like(pattern, value, escape[0]));
        return connection;
    }

    /// <summary>LIKE as SQL Server's default collation reads it: % and _ as wildcards, case ignored.</summary>
    static bool? Like(string pattern, string? value, char? escape)
    {
        if (value == null)
            return null;
        var regex = new StringBuilder("^");
        for (int i = 0; i < pattern.Length; i++)
        {
            if (pattern[i] == escape && i + 1 < pattern.Length)
                regex.Append(Regex.Escape(pattern[++i].ToString()));
            else
                regex.Append(pattern[i] switch { '%' => ".*", '_' => ".", _ => Regex.Escape(pattern[i].ToString()) });
        }
        return Regex.IsMatch(value, regex.Append('$').ToString(), RegexOptions.IgnoreCase | RegexOptions.Singleline | RegexOptions.CultureInvariant);
    }

    public void Dispose() => _listener.Stop();
}
