/*
 * Serves three HTTP endpoints over the TRANSFER_IRSALIYELERI table of a per-company SQL Server
 * database chosen by dbKod: a paged sync read, a batch insert and a batch update. Each action
 * first passes its five route credentials to _auth.ValidateAsync and returns 401 before touching
 * any database if that check fails. The read path builds an EF Core context per request, loads
 * rows changed after a timestamp, deduplicates them by Guid in memory and returns one page. The
 * write paths fill null fields with defaults, then run a reflection-built parameterized statement
 * through Dapper for each list element inside one transaction.
 */
using GarmeLor.Data;
using GarmeLor.Models;
using GarmeLor.Services;
using Microsoft.AspNetCore.Mvc;
using Microsoft.EntityFrameworkCore;
using System.Data.Common;
using System.Linq.Expressions;
using Microsoft.Extensions.Configuration;
using Microsoft.Data.SqlClient; // SqlConnection
using Dapper;
using System;
using System.Collections.Generic;
using System.Data;

namespace GarmeLor.Controllers
{
    /// <summary>
    /// With [ApiController], the JSON body lists are bound automatically, and an invalid model
    /// state produces a 400 response before the action body runs.
    /// </summary>
    [ApiController]
    [Route("api/[controller]")]
    public class TRANSFER_IRSALIYELERIController : ControllerBase
    {
        /// <summary>
        /// Credential checker called at the start of every action with dbKod, terminalId, lisansNo,
        /// kullaniciAdi and sifre taken from the route.
        /// </summary>
        private readonly IAuthenticationService _auth;
        /// <summary>
        /// Resolves dbKod to a company connection string on every request, so one controller
        /// instance can read and write different company databases.
        /// </summary>
        private readonly IConnectionStringProvider _connProv;

        /// <summary>
        /// Both dependencies come from dependency injection and are only stored here; no database
        /// work happens until an action runs.
        /// </summary>
        public TRANSFER_IRSALIYELERIController(
            IAuthenticationService auth,
            IConnectionStringProvider connProv)
        {
            _auth = auth;
            _connProv = connProv;
        }

        // Sayfalama destekli listeleme
        [HttpGet("sync/{dbKod}/{terminalId}/{lisansNo}/{kullaniciAdi}/{sifre}/{lastUpdateDate}/{pageNumber}/{pageSize}")]
        public async Task<IActionResult> GetSyncDataByLastUpdateDate(
            string dbKod,
            int terminalId,
            string lisansNo,
            string kullaniciAdi,
            string sifre,
            DateTime lastUpdateDate,
            int pageNumber = 1,
            int pageSize = 100)
        {
            // Authentication runs before the paging values are clamped or any connection string is
            // resolved, so a rejected caller causes no database access.
            bool ok = await _auth.ValidateAsync(dbKod, terminalId, lisansNo, kullaniciAdi, sifre);
            if (!ok)
                return Unauthorized("Yetkilendirme başarısız.");

            // Clamps paging input rather than rejecting it: pageNumber 0 becomes 1, pageSize 0
            // becomes 1 and pageSize 5000 becomes 1000.
            if (pageNumber < 1) pageNumber = 1;
            if (pageSize < 1) pageSize = 1;
            if (pageSize > 1000) pageSize = 1000;

            try
            {
                // 1) Firma DB connection string
                var connStr = _connProv.GetCompanyConnectionString(dbKod);
                // Options are built per request because the connection string depends on dbKod;
                // the context created from them is disposed when the try block exits.
                var options = new DbContextOptionsBuilder<MikroDesktopContext>()
                    .UseSqlServer(connStr)
                    .Options;
                await using var ctx = new MikroDesktopContext(options);

                // 2) Tarih filtreli sorgu
                var baseQuery = ctx.TRANSFER_IRSALIYELERI
                    .AsNoTracking()
                    .Where(e => (e.transirs_lastup_date ?? e.transirs_create_date) > lastUpdateDate);

                // 3) Client-side dedupe
                var allFiltered = await baseQuery.ToListAsync();
                // The SQL filter above uses lastup_date when present and create_date otherwise,
                // with a strict greater-than, so a row stamped exactly at lastUpdateDate is not
                // returned. All matching rows are loaded before grouping; for each Guid the row
                // with the latest effective date wins, e.g. two rows dated 10:00 and 11:00 keep
                // the 11:00 row.
                var deduped = allFiltered
                    .GroupBy(e => e.transirs_Guid)
                    .Select(g => g.OrderByDescending(x => x.transirs_lastup_date ?? x.transirs_create_date)
                                  .First())
                    .ToList();

                // totalCount counts deduplicated rows, not raw rows. The page is then ordered by
                // effective date, then evrakno_seri, then evrakno_sira, so consecutive pages
                // follow one fixed order while the data stays unchanged.
                int totalCount = deduped.Count;

                // 4) Eski sıralamaya uygun Skip+Take
                var pageItems = deduped
                    .OrderBy(e => e.transirs_lastup_date ?? e.transirs_create_date)
                    .ThenBy(e => e.transirs_evrakno_seri)
                    .ThenBy(e => e.transirs_evrakno_sira)
                    .Skip((pageNumber - 1) * pageSize)
                    .Take(pageSize)
                    .ToList();

                // 5) Sonucu dön
                var result = new
                {
                    items = pageItems,
                    pageNumber,
                    pageSize = pageItems.Count,
                    totalCount,
                    totalPages = (int)Math.Ceiling(totalCount / (double)pageSize)
                };

                // The response pageSize is the number of items actually returned, while totalPages
                // uses the clamped requested size: with 250 rows and pageSize 100, totalPages is 3
                // and page 3 reports pageSize 50. A pageNumber past the end returns an empty items
                // list.
                return Ok(result);
            }
            catch (Exception ex)
            {
                // Any exception from building the context, querying or paging is returned as 500
                // with the exception message appended.
                return StatusCode(500, "Sunucuda bir hata oluştu: " + ex.Message);
            }
        }



        /// <summary>
        /// TRANSFER_IRSALIYELERI kaydını SQL ile ekler.
        /// </summary>
        [HttpPost("insert/{dbKod}/{terminalId}/{lisansNo}/{kullaniciAdi}/{sifre}")]
        public async Task<IActionResult> Insert(
            string dbKod,
            int terminalId,
            string lisansNo,
            string kullaniciAdi,
            string sifre,
            [FromBody] List<TRANSFER_IRSALIYELERI> irsaliyeler)
        {
            // 1) Doğrulama
            bool valid = await _auth.ValidateAsync(dbKod, terminalId, lisansNo, kullaniciAdi, sifre);
            // A failed credential check returns 401 before the body is inspected.
            if (!valid)
                return Unauthorized("Yetkilendirme başarısız.");
            // A null or empty body returns 400 before any defaults are applied or any connection
            // is opened.
            if (irsaliyeler == null || !irsaliyeler.Any())
                return BadRequest("Eklenecek veri bulunamadı.");



            // Defaults are written into the bound objects in place; those same objects are later
            // handed to Dapper as parameter sources, so this loop must finish before the statement
            // runs.
            foreach (var e in irsaliyeler)
            {
                // A Guid.Empty from the client is replaced with a new Guid; any other value is
                // kept exactly as sent.
                e.transirs_Guid = e.transirs_Guid == Guid.Empty ? Guid.NewGuid() : e.transirs_Guid;
                
                // ??= assigns only when the property is null, so values the client sent, including
                // explicit zeros, pass through unchanged.
                e.transirs_DBCno ??= 0;
                e.transirs_SpecRECno ??= 0;

                // --- Diğer NULL olabilir alanlar ---
                e.transirs_iptal ??= false;
                e.transirs_fileid ??= 0;
                e.transirs_hidden ??= false;
                e.transirs_kilitli ??= false;
                e.transirs_degisti ??= false;
                e.transirs_checksum ??= 0;
                e.transirs_create_user ??= 0;
                // Missing creation dates become 1899-01-01 instead of null, the same value used
                // for the other date fields below.
                e.transirs_create_date ??= new DateTime(1899, 1, 1);
                e.transirs_lastup_user ??= 0;
                // A missing lastup_date takes the server's local time, which the sync endpoint
                // then uses as the row's effective date.
                e.transirs_lastup_date ??= DateTime.Now;
                e.transirs_special1 ??= string.Empty;
                e.transirs_special2 ??= string.Empty;
                e.transirs_special3 ??= string.Empty;
                e.transirs_MainProgramNo ??= 0;
                e.transirs_VersionNo ??= string.Empty;
                e.transirs_MenuNo ??= string.Empty;
                e.transirs_MikroSpecial1 ??= string.Empty;
                e.transirs_MikroSpecial2 ??= string.Empty;
                e.transirs_MikroSpecial3 ??= string.Empty;
                e.transirs_ExternalProgramType ??= 0;
                e.transirs_ExternalProgramId ??= string.Empty;
                e.transirs_Hash ??= 0;
                e.transirs_firmano ??= 0;
                e.transirs_subeno ??= 0;
                // Document, delivery and shipment dates that are missing all get the same
                // 1899-01-01 value rather than null.
                e.transirs_tarih ??= new DateTime(1899, 1, 1);
                e.transirs_evrakno_seri ??= string.Empty;
                e.transirs_evrakno_sira ??= 0;
                e.transirs_satirno ??= 0;
                e.transirs_belge_no ??= string.Empty;
                e.transirs_belge_tarih ??= new DateTime(1899, 1, 1);
                e.transirs_talepcarikodu ??= string.Empty;
                e.transirs_talepcarigrupno ??= 0;
                e.transirs_talepcariadresno ??= 0;
                e.transirs_temincarikodu ??= string.Empty;
                e.transirs_temincarigrupno ??= 0;
                e.transirs_temincariadresno ??= 0;
                e.transirs_plasiyer_kodu ??= string.Empty;
                e.transirs_stok_kod ??= string.Empty;
                e.transirs_isk_mas1 ??= 0;
                e.transirs_isk_mas2 ??= 0;
                e.transirs_isk_mas3 ??= 0;
                e.transirs_isk_mas4 ??= 0;
                e.transirs_isk_mas5 ??= 0;
                e.transirs_isk_mas6 ??= 0;
                e.transirs_isk_mas7 ??= 0;
                e.transirs_isk_mas8 ??= 0;
                e.transirs_isk_mas9 ??= 0;
                e.transirs_isk_mas10 ??= 0;
                e.transirs_sat_iskmas1 ??= false;
                e.transirs_sat_iskmas2 ??= false;
                e.transirs_sat_iskmas3 ??= false;
                e.transirs_sat_iskmas4 ??= false;
                e.transirs_sat_iskmas5 ??= false;
                e.transirs_sat_iskmas6 ??= false;
                e.transirs_sat_iskmas7 ??= false;
                e.transirs_sat_iskmas8 ??= false;
                e.transirs_sat_iskmas9 ??= false;
                e.transirs_sat_iskmas10 ??= false;
                e.transirs_paket_kodu ??= string.Empty;
                e.transirs_har_doviz_cinsi ??= 0;
                e.transirs_har_doviz_kuru ??= 0;
                e.transirs_alt_doviz_kuru ??= 0;
                e.transirs_stok_doviz_cinsi ??= 0;
                e.transirs_stok_doviz_kuru ??= 0;
                e.transirs_miktar ??= 0;
                e.transirs_miktar2 ??= 0;
                e.transirs_birim_pntr ??= 0;
                e.transirs_birimfiyati ??= 0;
                e.transirs_tutar ??= 0;
                e.transirs_iskonto1 ??= 0;
                e.transirs_iskonto2 ??= 0;
                e.transirs_iskonto3 ??= 0;
                e.transirs_iskonto4 ??= 0;
                e.transirs_iskonto5 ??= 0;
                e.transirs_iskonto6 ??= 0;
                e.transirs_masraf1 ??= 0;
                e.transirs_masraf2 ??= 0;
                e.transirs_masraf3 ??= 0;
                e.transirs_masraf4 ??= 0;
                e.transirs_vergi_pntr ??= 0;
                e.transirs_vergi ??= 0;
                e.transirs_masraf_vergi_pntr ??= 0;
                e.transirs_masraf_vergi ??= 0;
                e.transirs_netagirlik ??= 0;
                e.transirs_odeme_op ??= 0;
                e.transirs_aciklama ??= string.Empty;
                // Missing reference uids are stored as Guid.Empty rather than null.
                e.transirs_sip_uid ??= Guid.Empty;
                e.transirs_malkbl_sevk_tarihi ??= new DateTime(1899, 1, 1);
                e.transirs_cari_srm_merkezi ??= string.Empty;
                e.transirs_stok_srm_merkezi ??= string.Empty;
                e.transirs_vergisiz_fl ??= false;
                e.transirs_maliyet_ana ??= 0;
                e.transirs_maliyet_alternatif ??= 0;
                e.transirs_maliyet_orjinal ??= 0;
                e.transirs_parti_kodu ??= string.Empty;
                e.transirs_lot_no ??= 0;
                e.transirs_proje_kodu ??= string.Empty;
                e.transirs_otv_pntr ??= 0;
                e.transirs_otv_vergi ??= 0;
                e.transirs_brutagirlik ??= 0;
                e.transirs_otvtutari ??= 0;
                e.transirs_otvvergisiz_fl ??= false;
                e.transirs_oiv_pntr ??= 0;
                e.transirs_oiv_tutar ??= 0;
                e.transirs_oiv_vergi ??= 0;
                e.transirs_oivvergisiz_fl ??= false;
                e.transirs_fiyatlisteno ??= 0;
                e.transirs_talepkomfat_uid ??= Guid.Empty;
                e.transirs_teminkomfat_uid ??= Guid.Empty;
                
                }
            // The connection string is resolved outside the try block, so an exception from the
            // provider here is not converted into the 500 response below.
            var connStr = _connProv.GetCompanyConnectionString(dbKod);
            // Every public property of TRANSFER_IRSALIYELERI becomes both a column and a parameter
            // of the same name, so the model's properties must match the table's column names one
            // for one.
            var props = typeof(TRANSFER_IRSALIYELERI).GetProperties();
            // Column names are bracket-quoted and come from the type, not from the request; only
            // the values travel as parameters.
            var columns = string.Join(", ", props.Select(p => $"[{p.Name}]"));
            var parameters = string.Join(", ", props.Select(p => $"@{p.Name}"));
            // For properties A and B this yields: INSERT INTO TRANSFER_IRSALIYELERI ([A], [B])
            // VALUES (@A, @B);
            string sql = $"INSERT INTO TRANSFER_IRSALIYELERI ({columns}) VALUES ({parameters});";
            try
            {
                // A plain SqlConnection is used for the writes rather than the EF context used by
                // the read endpoint.
                await using var connection = new SqlConnection(connStr);
                await connection.OpenAsync(); // İlk olarak bağlantı açılıyor
                // One transaction covers the whole batch: if any row fails, the exception skips
                // Commit and the uncommitted transaction is rolled back when it is disposed.
                using var transaction = connection.BeginTransaction();
                // Given a list as its parameter, Dapper runs the statement once per element and
                // sums the affected-row counts; the transaction must be passed because commands on
                // this connection run inside it.
                var affected = await connection.ExecuteAsync(sql, irsaliyeler, transaction);
                transaction.Commit();
                // The reported number is Dapper's summed affected-row count.
                return Ok($"{affected} kaydet başarıyla eklendi.");
            }
            catch (Exception ex)
            {
                // Failures while opening, executing or committing are returned as 500 with the
                // exception message.
                return StatusCode(500, "Dapper ile ekleme başarısız: " + ex.Message);
            }
        }

        /// <summary>
        /// TRANSFER_IRSALIYELERI kaydını SQL ile günceller.
        /// </summary>
        [HttpPost("update/{dbKod}/{terminalId}/{lisansNo}/{kullaniciAdi}/{sifre}")]
        public async Task<IActionResult> Update(
            string dbKod,
            int terminalId,
            string lisansNo,
            string kullaniciAdi,
            string sifre,
            [FromBody] List<TRANSFER_IRSALIYELERI> irsaliyeler)
        {
            // 1) Doğrulama
            bool valid = await _auth.ValidateAsync(dbKod, terminalId, lisansNo, kullaniciAdi, sifre);
            // Same credential gate as the other actions; nothing is read from the body before it
            // passes.
            if (!valid)
                return Unauthorized("Yetkilendirme başarısız.");
            // A null or empty list returns 400 before any defaults are applied.
            if (irsaliyeler == null || !irsaliyeler.Any())
                return BadRequest("Güncellenecek veri bulunamadı.");

            // This loop fills fewer defaults than Insert: a missing lastup_date becomes server
            // local time, while Guid, DBCno, SpecRECno, iptal, fileid, hidden, kilitli, degisti,
            // checksum, create_user, create_date and lastup_user stay null when not sent.
            foreach (var e in irsaliyeler)
            {
                // --- Diğer NULL olabilir alanlar ---
                e.transirs_lastup_date ??= DateTime.Now;
                e.transirs_special1 ??= string.Empty;
                e.transirs_special2 ??= string.Empty;
                e.transirs_special3 ??= string.Empty;
                e.transirs_MainProgramNo ??= 0;
                e.transirs_VersionNo ??= string.Empty;
                e.transirs_MenuNo ??= string.Empty;
                e.transirs_MikroSpecial1 ??= string.Empty;
                e.transirs_MikroSpecial2 ??= string.Empty;
                e.transirs_MikroSpecial3 ??= string.Empty;
                e.transirs_ExternalProgramType ??= 0;
                e.transirs_ExternalProgramId ??= string.Empty;
                e.transirs_Hash ??= 0;
                e.transirs_firmano ??= 0;
                e.transirs_subeno ??= 0;
                // Because nulls are replaced here, ISNULL in the statement never sees null for
                // these fields; an omitted transirs_miktar, for example, writes 0 rather than
                // keeping the stored quantity.
                e.transirs_tarih ??= new DateTime(1899, 1, 1);
                e.transirs_evrakno_seri ??= string.Empty;
                e.transirs_evrakno_sira ??= 0;
                e.transirs_satirno ??= 0;
                e.transirs_belge_no ??= string.Empty;
                e.transirs_belge_tarih ??= new DateTime(1899, 1, 1);
                e.transirs_talepcarikodu ??= string.Empty;
                e.transirs_talepcarigrupno ??= 0;
                e.transirs_talepcariadresno ??= 0;
                e.transirs_temincarikodu ??= string.Empty;
                e.transirs_temincarigrupno ??= 0;
                e.transirs_temincariadresno ??= 0;
                e.transirs_plasiyer_kodu ??= string.Empty;
                e.transirs_stok_kod ??= string.Empty;
                e.transirs_isk_mas1 ??= 0;
                e.transirs_isk_mas2 ??= 0;
                e.transirs_isk_mas3 ??= 0;
                e.transirs_isk_mas4 ??= 0;
                e.transirs_isk_mas5 ??= 0;
                e.transirs_isk_mas6 ??= 0;
                e.transirs_isk_mas7 ??= 0;
                e.transirs_isk_mas8 ??= 0;
                e.transirs_isk_mas9 ??= 0;
                e.transirs_isk_mas10 ??= 0;
                e.transirs_sat_iskmas1 ??= false;
                e.transirs_sat_iskmas2 ??= false;
                e.transirs_sat_iskmas3 ??= false;
                e.transirs_sat_iskmas4 ??= false;
                e.transirs_sat_iskmas5 ??= false;
                e.transirs_sat_iskmas6 ??= false;
                e.transirs_sat_iskmas7 ??= false;
                e.transirs_sat_iskmas8 ??= false;
                e.transirs_sat_iskmas9 ??= false;
                e.transirs_sat_iskmas10 ??= false;
                e.transirs_paket_kodu ??= string.Empty;
                e.transirs_har_doviz_cinsi ??= 0;
                e.transirs_har_doviz_kuru ??= 0;
                e.transirs_alt_doviz_kuru ??= 0;
                e.transirs_stok_doviz_cinsi ??= 0;
                e.transirs_stok_doviz_kuru ??= 0;
                e.transirs_miktar ??= 0;
                e.transirs_miktar2 ??= 0;
                e.transirs_birim_pntr ??= 0;
                e.transirs_birimfiyati ??= 0;
                e.transirs_tutar ??= 0;
                e.transirs_iskonto1 ??= 0;
                e.transirs_iskonto2 ??= 0;
                e.transirs_iskonto3 ??= 0;
                e.transirs_iskonto4 ??= 0;
                e.transirs_iskonto5 ??= 0;
                e.transirs_iskonto6 ??= 0;
                e.transirs_masraf1 ??= 0;
                e.transirs_masraf2 ??= 0;
                e.transirs_masraf3 ??= 0;
                e.transirs_masraf4 ??= 0;
                e.transirs_vergi_pntr ??= 0;
                e.transirs_vergi ??= 0;
                e.transirs_masraf_vergi_pntr ??= 0;
                e.transirs_masraf_vergi ??= 0;
                e.transirs_netagirlik ??= 0;
                e.transirs_odeme_op ??= 0;
                e.transirs_aciklama ??= string.Empty;
                e.transirs_sip_uid ??= Guid.Empty;
                e.transirs_malkbl_sevk_tarihi ??= new DateTime(1899, 1, 1);
                e.transirs_cari_srm_merkezi ??= string.Empty;
                e.transirs_stok_srm_merkezi ??= string.Empty;
                e.transirs_vergisiz_fl ??= false;
                e.transirs_maliyet_ana ??= 0;
                e.transirs_maliyet_alternatif ??= 0;
                e.transirs_maliyet_orjinal ??= 0;
                e.transirs_parti_kodu ??= string.Empty;
                e.transirs_lot_no ??= 0;
                e.transirs_proje_kodu ??= string.Empty;
                e.transirs_otv_pntr ??= 0;
                e.transirs_otv_vergi ??= 0;
                e.transirs_brutagirlik ??= 0;
                e.transirs_otvtutari ??= 0;
                e.transirs_otvvergisiz_fl ??= false;
                e.transirs_oiv_pntr ??= 0;
                e.transirs_oiv_tutar ??= 0;
                e.transirs_oiv_vergi ??= 0;
                e.transirs_oivvergisiz_fl ??= false;
                e.transirs_fiyatlisteno ??= 0;
                e.transirs_talepkomfat_uid ??= Guid.Empty;
                e.transirs_teminkomfat_uid ??= Guid.Empty;
            }

            // As in Insert, the connection string lookup and the statement building run outside
            // the try block.
            var connStr = _connProv.GetCompanyConnectionString(dbKod);
            // Every property except transirs_Guid goes into the SET list as, for example,
            // [transirs_iptal]=ISNULL(@transirs_iptal, [transirs_iptal]), so a null parameter
            // keeps the value already stored.
            var updateCols = string.Join(", ", typeof(TRANSFER_IRSALIYELERI).GetProperties()
                .Where(p => p.Name != "transirs_Guid").Select(p => $"[{p.Name}]=ISNULL(@{p.Name}, [{p.Name}])"));
            // transirs_Guid is the match key; an element whose Guid matches no row updates nothing
            // and raises no error.
            string sql = $"UPDATE TRANSFER_IRSALIYELERI SET {updateCols} WHERE transirs_Guid=@transirs_Guid;";

            try
            {
                await using var connection = new SqlConnection(connStr);
                await connection.OpenAsync();
                // The whole batch commits together; an exception on any element leaves the
                // transaction uncommitted and it is rolled back on disposal.
                using var transaction = connection.BeginTransaction();
                // Dapper executes the UPDATE once for each list element and returns the sum of
                // rows changed.
                var affected = await connection.ExecuteAsync(sql, irsaliyeler, transaction);
                transaction.Commit();
                // The count can be lower than the list length when some Guids match no row, and
                // higher if one Guid matches several rows.
                return Ok($"{affected} kaydet başarıyla güncellendi.");
            }
            catch (Exception ex)
            {
                // Failures while opening, executing or committing come back as 500 with the
                // exception message.
                return StatusCode(500, "Dapper ile güncelleme başarısız: " + ex.Message);
            }
        }

    }
}
