using Microsoft.Data.SqlClient;

namespace GarmeLor.Services
{
    /// <summary>
    /// Reads the connection strings from configuration. A company database sits on the master's
    /// server under its own name, dbKod.
    /// </summary>
    public class ConnectionStringProvider : IConnectionStringProvider
    {
        private readonly IConfiguration _configuration;

        public ConnectionStringProvider(IConfiguration configuration)
        {
            _configuration = configuration;
        }

        public string GetMasterConnectionString()
        {
            return _configuration.GetConnectionString("MasterConnection")!;
        }

        public int GetVersiyon()
        {
            return _configuration.GetValue<int>("Versiyon");
        }

        public string GetCompanyConnectionString(string dbKod)
        {
            var builder = new SqlConnectionStringBuilder(GetMasterConnectionString()) { InitialCatalog = dbKod };
            return builder.ConnectionString;
        }
    }
}
