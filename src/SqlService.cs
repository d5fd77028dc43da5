/*
 * Wraps a connection string with two separate mechanisms. The first is one long-lived
 * SqlConnection, created unopened in the constructor and controlled through OpenConnectionAsync,
 * CloseConnection and GetConnection. The second is a set of Execute methods that each open their
 * own short-lived connection and never touch that shared instance. Each Execute method first runs
 * ValidateUserAsync and throws UnauthorizedAccessException when it fails. Otherwise it runs the
 * given SQL text as is, returning nothing, the first column of every row, or a single value read
 * as a boolean.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Threading.Tasks;

namespace GarmeLor
{
    public class SqlService
    {
        private readonly string _connectionString;
        /// <summary>
        /// Created unopened in the constructor. Only the connection-management methods read or
        /// change its state.
        /// </summary>
        private SqlConnection _connection;

        // DbContext benzeri constructor
        public SqlService(string connectionString)
        {
            _connectionString = connectionString;
            _connection = new SqlConnection(_connectionString);
        }

        // Database Context'in davranışına benzer metodlar
        public bool IsConnectionAvailable()
        {
            return _connection != null && _connection.State == ConnectionState.Open;
        }

        public async Task OpenConnectionAsync()
        {
            // Only the Open state is checked, so any other state, including Broken, leads to an
            // OpenAsync call.
            if (_connection.State != ConnectionState.Open)
            {
                await _connection.OpenAsync();
            }
        }

        public void CloseConnection()
        {
            if (_connection.State == ConnectionState.Open)
            {
                _connection.Close();
            }
        }

        /// <summary>
        /// Returns the shared instance itself, so callers see and affect the same open or closed
        /// state as OpenConnectionAsync and CloseConnection.
        /// </summary>
        public SqlConnection GetConnection()
        {
            return _connection;
        }

        /// <summary>
        /// Same check as in SayimController. COUNT(1) always returns one row, and a SqlException
        /// yields false, so a database error looks the same as wrong credentials.
        /// </summary>
        public async Task<bool> ValidateUserAsync(string username, string password)
        {
            try
            {
                using (SqlConnection conn = new SqlConnection(_connectionString))
                {
                    string query = "SELECT COUNT(1) FROM MBTKULLANICILAR WHERE KULLANICIADI = @username AND SIFRE = @password AND AKTIF=1";
                    SqlCommand cmd = new SqlCommand(query, conn);
                    cmd.Parameters.AddWithValue("@username", username);
                    cmd.Parameters.AddWithValue("@password", password);
                    await conn.OpenAsync();

                    int userCount = (int)await cmd.ExecuteScalarAsync();
                    return userCount > 0;
                }
            }
            catch (SqlException)
            {
                return false;
            }
        }

        public async Task ExecuteSqlAsync(string username, string password, string sqlQuery)
        {
            bool isValid = await ValidateUserAsync(username, password);
            if (!isValid)
            {
                throw new UnauthorizedAccessException("Invalid credentials.");
            }

            using (SqlConnection conn = new SqlConnection(_connectionString))
            {
                SqlCommand cmd = new SqlCommand(sqlQuery, conn);
                await conn.OpenAsync();
                await cmd.ExecuteNonQueryAsync();
            }
        }

        public async Task<string[]> ExecuteSqlWithResultAsync(string username, string password, string sqlQuery)
        {
            bool isValid = await ValidateUserAsync(username, password);
            if (!isValid)
            {
                throw new UnauthorizedAccessException("Invalid credentials.");
            }

            using (SqlConnection conn = new SqlConnection(_connectionString))
            {
                SqlCommand cmd = new SqlCommand(sqlQuery, conn);
                await conn.OpenAsync();
                // Only column 0 of each row is kept. Rows (5, 'a') and (7, 'b') give ["5", "7"],
                // and a DBNull value becomes an empty string through ToString.
                var reader = await cmd.ExecuteReaderAsync();

                var results = new System.Collections.Generic.List<string>();
                while (await reader.ReadAsync())
                {
                    results.Add(reader[0].ToString());
                }
                return results.ToArray();
            }
        }

        public async Task<bool> ExecuteSqlWithBooleanResultAsync(string username, string password, string sqlQuery)
        {
            bool isValid = await ValidateUserAsync(username, password);
            if (!isValid)
            {
                throw new UnauthorizedAccessException("Invalid credentials.");
            }

            using (SqlConnection conn = new SqlConnection(_connectionString))
            {
                SqlCommand cmd = new SqlCommand(sqlQuery, conn);
                await conn.OpenAsync();

                var result = await cmd.ExecuteScalarAsync();
                // ExecuteScalarAsync returns the first column of the first row, or null when there
                // are no rows, which gives false. Numbers convert as 0 to false and any other
                // value to true, and strings must read "True" or "False".
                return result != null && Convert.ToBoolean(result);
            }
        }
    }
}
