/*
 * Runs two parameterised COUNT queries over one connection to database dbKod, credentials first
 * and then terminal; both must match, and SQL errors yield false.
 */
using Dapper;
using Microsoft.Data.SqlClient;

namespace GarmeLor.Services
{
    /// <summary>
    /// Accepts a login only when the user is active and the terminal holds an active licence in
    /// the company database dbKod.
    /// </summary>
    public class AuthenticationService : IAuthenticationService
    {
        private readonly IConnectionStringProvider _connProv;

        public AuthenticationService(IConnectionStringProvider connProv)
        {
            _connProv = connProv;
        }

        public async Task<bool> ValidateAsync(string dbKod, int terminalId, string lisansNo, string kullaniciAdi, string sifre)
        {
            try
            {
                // Dapper opens the closed connection for each query and closes it afterwards;
                // await using disposes it on every exit path.
                await using var conn = new SqlConnection(_connProv.GetCompanyConnectionString(dbKod));

                int userCount = await conn.ExecuteScalarAsync<int>(
                    "SELECT COUNT(1) FROM MBTKULLANICILAR WHERE KULLANICIADI = @username AND SIFRE = @password AND AKTIF = 1",
                    new { username = kullaniciAdi, password = sifre });
                // Returning here skips the terminal query, so the caller cannot tell bad
                // credentials apart from a terminal that fails.
                if (userCount == 0)
                    return false;

                int terminalCount = await conn.ExecuteScalarAsync<int>(
                    "SELECT COUNT(1) FROM MBTTERMINALLER WITH(NOLOCK) WHERE TERMINALNO = @terminalNo AND LISANSNO=@terminalLisansNumarasi AND AKTIF=1",
                    new { terminalNo = terminalId, terminalLisansNumarasi = lisansNo });
                return terminalCount > 0;
            }
            catch (SqlException)
            {
                // A SqlException, for instance when the database cannot be opened, becomes false;
                // any other exception still reaches the caller.
                return false;
            }
        }
    }
}
