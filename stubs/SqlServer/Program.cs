// Stand-in for SQL Server, for running and testing the API where no SQL Server can run.
// Usage: dotnet run --project stubs/SqlServer -- [port, default 14330] [data folder, default data]
using SqlServerStandIn;

int port = args.Length > 0 ? int.Parse(args[0]) : 14330;
string dataDir = args.Length > 1 ? args[1] : "data";

using var server = new TdsServer(port, dataDir);
Console.WriteLine($"SQL Server stand-in listening on 127.0.0.1:{server.Port}, data in {Path.GetFullPath(dataDir)}");
await Task.Delay(Timeout.Infinite);
