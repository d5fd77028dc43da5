/*
 * Exposes HTTP endpoints that read and bulk-write TRANSFER_SIPARISLERI rows in a company database
 * chosen by dbKod. Every action first checks the route credentials through the authentication
 * service, then gets that company's connection string from the provider. The sync read builds an
 * Entity Framework context per request and does deduplication, ordering and paging in memory.
 * Insert and update run every incoming record through the sanitizer, build SQL from the model's
 * public properties, and write through Dapper inside one transaction. Delete runs one fixed Dapper
 * statement.
 */
using Dapper;
using GarmeLor.Data;
using GarmeLor.Helpers;
using GarmeLor.Models;
using GarmeLor.Services;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Data.SqlClient;
using Microsoft.EntityFrameworkCore;
using System.Reflection;

namespace GarmeLor.Controllers
{
    /// <summary>
    /// The controller keeps no per-request state, and each action opens and disposes its own
    /// context or connection.
    /// </summary>
    [ApiController]
    [Route("api/[controller]")]
    public class TRANSFER_SIPARISLERIController : ControllerBase
    {
        /// <summary>
        /// Each action calls this with dbKod, terminal, licence, user and password before touching
        /// any data.
        /// </summary>
        private readonly IAuthenticationService _auth;
        /// <summary>
        /// Maps dbKod to the connection string of that company's database.
        /// </summary>
        private readonly IConnectionStringProvider _connProv;

        public TRANSFER_SIPARISLERIController(
            IAuthenticationService auth,
            IConnectionStringProvider connProv)
        {
            _auth = auth;
            _connProv = connProv;
        }

        // --- 📥 1. SENKRONİZASYON ---
        [HttpGet("sync/{dbKod}/{terminalId}/{lisansNo}/{kullaniciAdi}/{sifre}/{lastUpdateDate}/{pageNumber}/{pageSize}")]
        public async Task<IActionResult> GetSyncDataByLastUpdateDate(
            string dbKod, int terminalId, string lisansNo, string kullaniciAdi, string sifre,
            DateTime lastUpdateDate, int pageNumber = 1, int pageSize = 100)
        {
            // 🔐 Kimlik doğrulama
            var isAuth = await _auth.ValidateAsync(dbKod, terminalId, lisansNo, kullaniciAdi, sifre);
            // A failed check returns 401 before any database work.
            if (!isAuth)
                return Unauthorized("Yetkilendirme başarısız.");

            // Only these two bounds are enforced: a page number below 1 becomes 1, and a size of
            // 5000 becomes 1000.
            if (pageNumber < 1) pageNumber = 1;
            if (pageSize > 1000) pageSize = 1000; // 🔒 Üst sınır koruması

            try
            {
                // 📌 Firma bağlantı dizesi
                var companyConnStr = _connProv.GetCompanyConnectionString(dbKod);

                // 🔧 DbContext oluştur
                var optionsBuilder = new DbContextOptionsBuilder<MikroDesktopContext>();
                // The connection string is set per request, so each call reads the database that
                // dbKod names.
                optionsBuilder.UseSqlServer(companyConnStr);

                // The context is disposed when the try block ends, whether it returns normally or
                // throws.
                await using var ctx = new MikroDesktopContext(optionsBuilder.Options);

                // 📥 Sync sorgusu
                var query = ctx.TRANSFER_SIPARISLERI
                    .AsNoTracking()
                    .Where(e => (e.transsip_lastup_date ?? e.transsip_create_date) > lastUpdateDate);

                // 👇 ToListAsync ile asenkron olarak verileri çek
                var rawData = await query.ToListAsync();

                // 🎯 RAM üzerinde gruplama
                var distinctData = rawData
                    .GroupBy(e => e.transsip_Guid)
                    .Select(g => g.OrderByDescending(x => x.transsip_lastup_date ?? x.transsip_create_date).First())
                    .ToList();

                // 📄 Pagination ve sıralamayı RAM üzerinden yapıyoruz
                var totalItems = distinctData.Count;
                // The filter above keeps rows whose last-update date, or creation date when that
                // is null, is strictly later than lastUpdateDate. A row stamped exactly at that
                // moment is left out. distinctData then keeps one row per transsip_Guid, the one
                // with the latest such date. Series and sequence break date ties so pages stay in
                // a stable order. For example, page 3 of size 100 skips 200 rows.
                var data = distinctData
                    .OrderBy(e => e.transsip_lastup_date ?? e.transsip_create_date)
                    .ThenBy(e => e.transsip_evrakno_seri) // 👈 Bağlamı koruyan ikincil sıralama: 1. Seri
                    .ThenBy(e => e.transsip_evrakno_sira) // 👈 2. Sıra
                    .Skip((pageNumber - 1) * pageSize)
                    .Take(pageSize)
                    .ToList();

                // pageSize reports the rows actually returned, so the last page may show fewer.
                // totalPages uses the requested size: 250 items at size 100 gives ceil(2.5) = 3.
                var result = new
                {
                    data,
                    pageNumber,
                    pageSize = data.Count,
                    totalItems,
                    totalPages = (int)Math.Ceiling((double)totalItems / pageSize)
                };

                return Ok(result);
            }
            catch (Exception ex)
            {
                // Any failure becomes a 500 carrying the exception message.
                return StatusCode(500, $"Sunucuda bir hata oluştu: {ex.Message}");
            }
        }

        // --- 📤 2. INSERT (Dapper ile Toplu Kayıt) ---
        [HttpPost("insert/{dbKod}/{terminalId}/{lisansNo}/{kullaniciAdi}/{sifre}")]
        public async Task<IActionResult> Insert(
            string dbKod, int terminalId, string lisansNo, string kullaniciAdi, string sifre,
            [FromBody] List<TRANSFER_SIPARISLERI> siparisler)
        {
            // Same credential check as sync; nothing is read or written if it fails.
            var isAuth = await _auth.ValidateAsync(dbKod, terminalId, lisansNo, kullaniciAdi, sifre);
            if (!isAuth)
                return Unauthorized("Yetkilendirme başarısız.");

            // A null or empty body is rejected with 400 before any SQL is built.
            if (siparisler == null || !siparisler.Any())
                return BadRequest("Eklenecek transfer siparişi verisi bulunamadı.");

            // 🛡️ Veri Temizleme (Sanitization) Engine
            foreach (var siparis in siparisler)
            {
                // Sanitize runs on every record before any of them is written.
                DataSanitizer.Sanitize(siparis);
            }

            // 🔎 Sınıfın özniteliklerini al
            var props = typeof(TRANSFER_SIPARISLERI).GetProperties();

            // 🔧 SQL kolonları ve parametreler
            var columns = string.Join(", ", props.Select(p => $"[{p.Name}]").ToList());
            // Columns and parameters come from the same property array in the same order, so the
            // nth column always pairs with the nth parameter. Every public property of the model
            // must therefore exist as a column of the same name.
            var parameters = string.Join(", ", props.Select(p => $"@{p.Name}").ToList());

            // Dapper binds each record's property values to the @ parameters by name.
            var sql = $"INSERT INTO TRANSFER_SIPARISLERI ({columns}) VALUES ({parameters});";

            // 📌 Firma bağlantı dizesi
            var companyConnStr = _connProv.GetCompanyConnectionString(dbKod);

            try
            {
                // The connection is disposed on leaving the try, including after an exception.
                await using var connection = new SqlConnection(companyConnStr);
                await connection.OpenAsync();

                // 🚀 Dapper ExecuteAsync ile toplu insert
                using var transaction = connection.BeginTransaction();
                // Given a list, Dapper runs the statement once per record and returns the summed
                // row count. If any insert throws, Commit is never reached, and disposing the
                // uncommitted transaction rolls back every earlier insert in the batch.
                var affected = await connection.ExecuteAsync(sql, siparisler, transaction);
                transaction.Commit();

                // The count is rows written, so two records report 2.
                return Ok($"{affected} transfer siparişi kaydı başarıyla eklendi.");
            }
            catch (Exception ex)
            {
                // Any failure, including a rollback, becomes a 500 with the message.
                return StatusCode(500, $"Dapper ile kayıt başarısız: {ex.Message}");
            }
        }

        // --- 🔁 3. UPDATE (Dapper ile Toplu Kayıt) ---
        [HttpPost("update/{dbKod}/{terminalId}/{lisansNo}/{kullaniciAdi}/{sifre}")]
        public async Task<IActionResult> Update(
            string dbKod, int terminalId, string lisansNo, string kullaniciAdi, string sifre,
            [FromBody] List<TRANSFER_SIPARISLERI> siparisler)
        {
            // Credentials are checked before the body is examined.
            var isAuth = await _auth.ValidateAsync(dbKod, terminalId, lisansNo, kullaniciAdi, sifre);
            if (!isAuth)
                return Unauthorized("Yetkilendirme başarısız.");

            // A null or empty list is rejected with 400.
            if (siparisler == null || !siparisler.Any())
                return BadRequest("Güncellenecek transfer siparişi verisi bulunamadı.");

            // 🛡️ Veri Temizleme (Sanitization) Engine
            foreach (var siparis in siparisler)
            {
                // Records are sanitized before the UPDATE text is built, as in insert.
                DataSanitizer.Sanitize(siparis);
            }

            // 🔎 Sınıfın özniteliklerini al
            var props = typeof(TRANSFER_SIPARISLERI).GetProperties();

            // 🔧 UPDATE SET kolonları
            var updateCols = string.Join(", ", props.Where(p => p.Name != "transsip_Guid").Select(p => $"[{p.Name}]=@{p.Name}").ToList());

            // transsip_Guid is left out of SET and used only as the key. A record whose Guid
            // matches no row updates nothing and adds 0 to the count.
            var sql = $"UPDATE TRANSFER_SIPARISLERI SET {updateCols} WHERE transsip_Guid=@transsip_Guid;";

            var companyConnStr = _connProv.GetCompanyConnectionString(dbKod);

            try
            {
                await using var connection = new SqlConnection(companyConnStr);
                await connection.OpenAsync();

                using var transaction = connection.BeginTransaction();
                // Runs once per record in one transaction, so a failure part-way leaves no update
                // committed.
                var affected = await connection.ExecuteAsync(sql, siparisler, transaction);
                transaction.Commit();

                return Ok($"{affected} transfer siparişi kaydı başarıyla güncellendi.");
            }
            catch (Exception ex)
            {
                return StatusCode(500, $"Dapper ile güncelleme başarısız: {ex.Message}");
            }
        }

        // --- 🗑️ 4. DELETE (Dapper ile Toplu Silme) ---
        [HttpPost("delete/{dbKod}/{terminalId}/{lisansNo}/{kullaniciAdi}/{sifre}")]
        public async Task<IActionResult> Delete(
            string dbKod, int terminalId, string lisansNo, string kullaniciAdi, string sifre,
            [FromBody] List<Guid> guids)
        {
            // Credentials are checked first, as in the other actions.
            var isAuth = await _auth.ValidateAsync(dbKod, terminalId, lisansNo, kullaniciAdi, sifre);
            if (!isAuth)
                return Unauthorized("Yetkilendirme başarısız.");

            // An empty Guid list is rejected, so the IN clause below never receives an empty list.
            if (guids == null || !guids.Any())
                return BadRequest("Silinecek transfer siparişi kaydı bulunamadı.");

            var companyConnStr = _connProv.GetCompanyConnectionString(dbKod);

            // Dapper expands IN @guids into one parameter per Guid in the list.
            var sql = "DELETE FROM TRANSFER_SIPARISLERI WHERE transsip_Guid IN @guids;";

            try
            {
                await using var connection = new SqlConnection(companyConnStr);
                await connection.OpenAsync();

                // A single statement with no explicit transaction. The result counts deleted rows,
                // so Guids that match nothing add 0.
                var affected = await connection.ExecuteAsync(sql, new { guids });

                return Ok($"{affected} transfer siparişi kaydı başarıyla silindi.");
            }
            catch (Exception ex)
            {
                // Failures return 500 with the exception message.
                return StatusCode(500, $"Dapper ile silme başarısız: {ex.Message}");
            }
        }
    }
}
