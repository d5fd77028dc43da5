namespace GarmeLor.Services
{
    /// <summary>
    /// Supplies connection strings for the central licence store and per-company databases.
    /// </summary>
    public interface IConnectionStringProvider
    {
        /// <summary>
        /// Lisans sunucusu master DB'sine erişim dizesi
        /// </summary>
        string GetMasterConnectionString();
        /// <summary>
        /// Returns the version number supplied alongside the connection strings.
        /// </summary>
        int GetVersiyon();

        /// <summary>
        /// Belirli firma veritabanı için bağlantı dizesi
        /// </summary>
        string GetCompanyConnectionString(string dbKod);
    }
}
