/*
 * Serves one table of warehouse records (DEPOLAR) over HTTP for a company database chosen per
 * request, with endpoints to list, fetch by GUID, search, page through changes since a timestamp,
 * and bulk insert, update or delete. Every action first passes its five route values to the
 * authentication service and returns 401 when it rejects them. Only then does the action resolve
 * that dbKod to a connection string. Reads build a fresh Entity Framework context for each
 * request. Writes send hand-written SQL through Dapper on a raw SqlConnection, so the SQL column
 * lists and the model's property names must stay in step.
 */
using GarmeLor.Data;
using GarmeLor.Models;
using GarmeLor.Services;
using GarmeLor.Helpers;
using Microsoft.AspNetCore.Mvc;
using Microsoft.EntityFrameworkCore;
using Dapper;
using Microsoft.Data.SqlClient;

namespace GarmeLor.Controllers
{
    [ApiController]
    [Route("api/[controller]")]
    public class DEPOLARController : ControllerBase
    {
        /// <summary>
        /// Decides whether the database code, terminal, license, user name and password from the
        /// route may use the API; each action checks it before any database work.
        /// </summary>
        private readonly IAuthenticationService _auth;
        /// <summary>
        /// Maps a dbKod to that company's SQL Server connection string, so one controller instance
        /// can reach different databases per call.
        /// </summary>
        private readonly IConnectionStringProvider _connProv;

        public DEPOLARController(IAuthenticationService auth, IConnectionStringProvider connProv)
        {
            _auth = auth;
            _connProv = connProv;
        }

        [HttpGet("{dbKod}/{terminalId}/{lisansNo}/{kullaniciAdi}/{sifre}")]
        public async Task<IActionResult> GetAll(
            string dbKod, int terminalId, string lisansNo, string kullaniciAdi, string sifre)
        {
            bool isAuth = await _auth.ValidateAsync(dbKod, terminalId, lisansNo, kullaniciAdi, sifre);
            if (!isAuth)
                return Unauthorized();

            // The context is built by hand from this string rather than injected, because the
            // target database depends on the request.
            var connectionString = _connProv.GetCompanyConnectionString(dbKod);
            var options = new DbContextOptionsBuilder<MikroDesktopContext>()
                .UseSqlServer(connectionString)
                .Options;

            // Disposed when the action returns, which closes its connection; entities are
            // materialized before that with ToListAsync.
            await using var ctx = new MikroDesktopContext(options);
            var entities = await ctx.DEPOLAR.AsNoTracking().OrderBy(d => d.dep_no).ToListAsync();
    
            // Grouping runs in memory after the database sort and keeps only the first row per
            // dep_no, so duplicate numbers collapse to one row. Rows with no number form a single
            // group and also collapse to one. The output stays sorted because groups come out in
            // order of first appearance.
            var result = entities.GroupBy(d => d.dep_no)
                                .Select(g => g.First())
                                .ToList();

            return Ok(result);
        }

        /// <summary>
        /// Incremental sync endpoint: returns, page by page, the latest version of each record
        /// changed after lastUpdateDate, plus totals so the client knows how many pages to fetch.
        /// </summary>
        [HttpGet("sync/{dbKod}/{terminalId}/{lisansNo}/{kullaniciAdi}/{sifre}/{lastUpdateDate}/{pageNumber}/{pageSize}")]
        public async Task<IActionResult> GetSyncDataByLastUpdateDate(
            string dbKod, int terminalId, string lisansNo, string kullaniciAdi, string sifre,
            DateTime lastUpdateDate, int pageNumber = 1, int pageSize = 100)
        {  
            bool isAuthValid = await _auth.ValidateAsync(dbKod, terminalId, lisansNo, kullaniciAdi, sifre);
            if (!isAuthValid)
                return Unauthorized("Yetkilendirme başarısız.");  

            // Out-of-range paging values are corrected instead of rejected: a page below 1 becomes
            // 1, a size below 1 becomes 100, and a size above 1000 is capped at 1000.
            if (pageNumber < 1)
                pageNumber = 1;

            if (pageSize < 1)
                pageSize = 100;

            if (pageSize > 1000)
                pageSize = 1000;

            // Only database work is inside the try; an authentication failure above returns 401 or
            // throws on its own.
            try
            {  
                string connectionString = _connProv.GetCompanyConnectionString(dbKod);

                var optionsBuilder = new DbContextOptionsBuilder<MikroDesktopContext>();
                optionsBuilder.UseSqlServer(connectionString);
 
                await using var ctx = new MikroDesktopContext(optionsBuilder.Options);
           
                IQueryable<DEPOLAR> query = ctx.DEPOLAR.AsNoTracking();

                // A record's effective change time is its last-update date, or its creation date
                // when it was never updated. The comparison is strict, so a row stamped exactly at
                // lastUpdateDate is not sent again.
                query = query.Where(e => (e.dep_lastup_date ?? e.dep_create_date) > lastUpdateDate);

                // Every matching row is loaded before de-duplication and paging, so one request's
                // memory use grows with the number of changes since lastUpdateDate, not with
                // pageSize.
                var allData = await query.ToListAsync();

                // Rows sharing a dep_Guid are reduced to the one with the newest effective time,
                // so the client gets one version per GUID.
                var latestRows = allData.GroupBy(e => e.dep_Guid)
                                        .Select(g => g.OrderByDescending(x => x.dep_lastup_date ?? x.dep_create_date).First())
                                        .ToList();
 
                // The total counts de-duplicated rows, so it matches what the pages below can
                // actually return.
                int totalCount = latestRows.Count;

                // The stable order (effective time, then dep_no) keeps page boundaries consistent
                // between calls while the data is unchanged. For example, 250 rows with pageSize
                // 100 give pages of 100, 100 and 50; page 4 returns an empty list.
                var pagedData = latestRows.OrderBy(e => e.dep_lastup_date ?? e.dep_create_date)
                                          .ThenBy(e => e.dep_no)
                                          .Skip((pageNumber - 1) * pageSize)
                                          .Take(pageSize)
                                          .ToList();
 
                // RecordNumber echoes the page number, and RecordCount is the size of this page,
                // not of the whole set. TotalPageCount rounds up, e.g. 250 / 100 = 2.5 becomes 3.
                // With no changes it is 0.
                var resultData = new 
                {
                    Data = pagedData,
                    RecordNumber = pageNumber,
                    RecordCount = pagedData.Count,
                    TotalRecordCount = totalCount,
                    TotalPageCount = (int)Math.Ceiling((double)totalCount / pageSize)
                };

                return Ok(resultData);
            }
            catch (Exception ex)
            {
                // Any database or mapping failure becomes a 500 whose text includes the exception
                // message.
                return StatusCode(500, "Sunucuda bir hata oluştu: " + ex.Message); 
            }
        }
        
        [HttpGet("{dbKod}/{terminalId}/{lisansNo}/{kullaniciAdi}/{sifre}/{kod}")]
        public async Task<IActionResult> GetByKod(
            string dbKod, int terminalId, string lisansNo, string kullaniciAdi, string sifre, string kod)
        {
            bool isAuth = await _auth.ValidateAsync(dbKod, terminalId, lisansNo, kullaniciAdi, sifre);
            if (!isAuth)
                return Unauthorized();

            // The path segment must be a GUID; a number or free text gets 400 before the database
            // is opened.
            if (!Guid.TryParse(kod, out Guid depoGuid))
                return BadRequest("Geçersiz GUID formatı.");

            var connectionString = _connProv.GetCompanyConnectionString(dbKod);
            var options = new DbContextOptionsBuilder<MikroDesktopContext>()
                .UseSqlServer(connectionString)
                .Options;

            await using var ctx = new MikroDesktopContext(options);
            // With no ordering, if several rows share this GUID, whichever one the database
            // returns first is sent; no row gives 404.
            var entity = await ctx.DEPOLAR.AsNoTracking().FirstOrDefaultAsync(e => e.dep_Guid == depoGuid);
            if (entity == null)
                return NotFound();

            return Ok(entity);
        }

        /// <summary>
        /// Both query-string filters are optional and combine with AND; with neither, this returns
        /// the same de-duplicated list as GetAll.
        /// </summary>
        [HttpGet("search/{dbKod}/{terminalId}/{lisansNo}/{kullaniciAdi}/{sifre}")]
        public async Task<IActionResult> Search(
            string dbKod, int terminalId, string lisansNo, string kullaniciAdi, string sifre,
            [FromQuery] string? kod = null,
            [FromQuery] string? adi = null)
        {
            bool isAuth = await _auth.ValidateAsync(dbKod, terminalId, lisansNo, kullaniciAdi, sifre);
            if (!isAuth)
                return Unauthorized();

            var connectionString = _connProv.GetCompanyConnectionString(dbKod);
            var options = new DbContextOptionsBuilder<MikroDesktopContext>()
                .UseSqlServer(connectionString)
                .Options;

            await using var ctx = new MikroDesktopContext(options);
            var query = ctx.DEPOLAR.AsNoTracking().AsQueryable();

            // Matches kod anywhere in the number's decimal text, so kod "1" finds 1, 10 and 21. An
            // empty kod counts as absent, like null. Rows without a number never match.
            if (!string.IsNullOrEmpty(kod))
                query = query.Where(e => e.dep_no.HasValue && e.dep_no.Value.ToString().Contains(kod));

            // Translated to a SQL LIKE by Entity Framework, so whether case matters follows the
            // database column's collation.
            if (!string.IsNullOrEmpty(adi))
                query = query.Where(e => e.dep_adi != null && e.dep_adi.Contains(adi));

            var entities = await query.OrderBy(e => e.dep_no).ToListAsync();
    
            // Same one-row-per-dep_no reduction as GetAll, applied after filtering.
            var result = entities.GroupBy(d => d.dep_no)
                                .Select(g => g.First())
                                .ToList();

            return Ok(result);
        }

        [HttpPost("insert/{dbKod}/{terminalId}/{lisansNo}/{kullaniciAdi}/{sifre}")]
        public async Task<IActionResult> Insert(
            string dbKod, int terminalId, string lisansNo, string kullaniciAdi, string sifre,
            [FromBody] List<DEPOLAR> depolar)
        {
            bool isAuth = await _auth.ValidateAsync(dbKod, terminalId, lisansNo, kullaniciAdi, sifre);
            if (!isAuth)
                return Unauthorized("Yetkilendirme başarısız.");

            // A missing body or an empty array gets 400 before any connection is opened.
            if (depolar == null || !depolar.Any())
                return BadRequest("Eklenecek depo verisi bulunamadı.");

            // Every incoming record goes through DataSanitizer before any SQL runs.
            foreach (var depo in depolar)
            {
                DataSanitizer.Sanitize(depo);
            }

            var connectionString = _connProv.GetCompanyConnectionString(dbKod);

            // Each @name must match a DEPOLAR property of the same name, because Dapper binds
            // parameters from the object's properties. A column added here without a matching
            // property causes a SQL error about an undeclared parameter.
            string sql = @"INSERT INTO DEPOLAR (
                dep_no, dep_Guid, dep_DBCno, dep_SpecRECno, dep_iptal, dep_fileid, dep_hidden, dep_kilitli, dep_degisti, dep_checksum, dep_create_user, dep_create_date, dep_lastup_user, dep_lastup_date, dep_special1, dep_special2, dep_special3, dep_MainProgramNo, dep_VersionNo, dep_MenuNo, dep_MikroSpecial1, dep_MikroSpecial2, dep_MikroSpecial3, dep_ExternalProgramType, dep_ExternalProgramId, dep_Hash, dep_firmano, dep_subeno, dep_adi, dep_grup_kodu, dep_tipi, dep_DepoSevkOtoFiyat, dep_hareket_tipi, dep_muh_kodu, dep_sor_mer_kodu, dep_proje_kodu, dep_DepoSevkUygFiyat, dep_KilitTarihi, dep_cadde, dep_mahalle, dep_sokak, dep_Semt, dep_Apt_No, dep_Daire_No, dep_posta_Kodu, dep_Ilce, dep_Il, dep_Ulke, dep_Adres_kodu, dep_gps_enlem, dep_gps_boylam, dep_alani, dep_rafhacmi, dep_yetkili_email, dep_satis_alani, dep_sergi_alani, dep_otopark_alani, dep_otopark_kapasite, dep_kasa_sayisi, dep_kamyon_kasa_hacmi, dep_kamyon_istiab_haddi, dep_dizin_adi, dep_tel_ulke_kodu, dep_tel_bolge_kodu, dep_tel_no1, dep_tel_no2, dep_tel_faxno, dep_tel_modem, dep_envanter_harici_fl, dep_detay_takibi, dep_barkod_yazici_yolu, dep_fason_sor_mer_kodu, dep_EksiyeDusurenStkHar, dep_BagliOrtakliklaraSatisUygFiyat, dep_bolge_kodu, dep_NakliyefisiSatisFiyatTipi, dep_gidiste_eirsaliye_fl, dep_geliste_eirsaliye_fl, dep_fytdegfis_kullanilmaz_fl, dep_seribag_detay_takibi, dep_dikeycozum_raftakibi_zorunlu_fl
            ) VALUES (
                @dep_no, @dep_Guid, @dep_DBCno, @dep_SpecRECno, @dep_iptal, @dep_fileid, @dep_hidden, @dep_kilitli, @dep_degisti, @dep_checksum, @dep_create_user, @dep_create_date, @dep_lastup_user, @dep_lastup_date, @dep_special1, @dep_special2, @dep_special3, @dep_MainProgramNo, @dep_VersionNo, @dep_MenuNo, @dep_MikroSpecial1, @dep_MikroSpecial2, @dep_MikroSpecial3, @dep_ExternalProgramType, @dep_ExternalProgramId, @dep_Hash, @dep_firmano, @dep_subeno, @dep_adi, @dep_grup_kodu, @dep_tipi, @dep_DepoSevkOtoFiyat, @dep_hareket_tipi, @dep_muh_kodu, @dep_sor_mer_kodu, @dep_proje_kodu, @dep_DepoSevkUygFiyat, @dep_KilitTarihi, @dep_cadde, @dep_mahalle, @dep_sokak, @dep_Semt, @dep_Apt_No, @dep_Daire_No, @dep_posta_Kodu, @dep_Ilce, @dep_Il, @dep_Ulke, @dep_Adres_kodu, @dep_gps_enlem, @dep_gps_boylam, @dep_alani, @dep_rafhacmi, @dep_yetkili_email, @dep_satis_alani, @dep_sergi_alani, @dep_otopark_alani, @dep_otopark_kapasite, @dep_kasa_sayisi, @dep_kamyon_kasa_hacmi, @dep_kamyon_istiab_haddi, @dep_dizin_adi, @dep_tel_ulke_kodu, @dep_tel_bolge_kodu, @dep_tel_no1, @dep_tel_no2, @dep_tel_faxno, @dep_tel_modem, @dep_envanter_harici_fl, @dep_detay_takibi, @dep_barkod_yazici_yolu, @dep_fason_sor_mer_kodu, @dep_EksiyeDusurenStkHar, @dep_BagliOrtakliklaraSatisUygFiyat, @dep_bolge_kodu, @dep_NakliyefisiSatisFiyatTipi, @dep_gidiste_eirsaliye_fl, @dep_geliste_eirsaliye_fl, @dep_fytdegfis_kullanilmaz_fl, @dep_seribag_detay_takibi, @dep_dikeycozum_raftakibi_zorunlu_fl
            );";

            try
            {
                await using var connection = new SqlConnection(connectionString);
                await connection.OpenAsync();
                // The whole batch shares one transaction: an exception on any row skips Commit,
                // and disposing the uncommitted transaction rolls back the rows already inserted.
                using var transaction = connection.BeginTransaction();
                // Given a list, Dapper runs the statement once per element and returns the sum of
                // affected rows, so a full success equals the list's count.
                int affectedRows = await connection.ExecuteAsync(sql, depolar, transaction);
                transaction.Commit();
                return Ok($"{affectedRows} depo kaydı başarıyla eklendi.");
            }
            catch (Exception ex)
            {
                return StatusCode(500, $"Dapper ile kayıt başarısız: {ex.Message}");
            }
        }

        /// <summary>
        /// Bulk replace keyed by dep_no: every other column listed below is overwritten with the
        /// incoming values, so a null or default property in the body clears that column.
        /// </summary>
        [HttpPost("update/{dbKod}/{terminalId}/{lisansNo}/{kullaniciAdi}/{sifre}")]
        public async Task<IActionResult> Update(
            string dbKod, int terminalId, string lisansNo, string kullaniciAdi, string sifre,
            [FromBody] List<DEPOLAR> depolar)
        {
            bool isAuth = await _auth.ValidateAsync(dbKod, terminalId, lisansNo, kullaniciAdi, sifre);
            if (!isAuth)
                return Unauthorized("Yetkilendirme başarısız.");

            if (depolar == null || !depolar.Any())
                return BadRequest("Güncellenecek depo verisi bulunamadı.");

            foreach (var depo in depolar)
            {
                DataSanitizer.Sanitize(depo);
            }

            var connectionString = _connProv.GetCompanyConnectionString(dbKod);

            // dep_no is only in the WHERE clause, so a record's number cannot be changed here. An
            // element whose number matches no row adds 0 to the count, and the request still
            // succeeds.
            string sql = @"UPDATE DEPOLAR SET
                dep_Guid=@dep_Guid, dep_DBCno=@dep_DBCno, dep_SpecRECno=@dep_SpecRECno, dep_iptal=@dep_iptal, dep_fileid=@dep_fileid, dep_hidden=@dep_hidden, dep_kilitli=@dep_kilitli, dep_degisti=@dep_degisti, dep_checksum=@dep_checksum, dep_create_user=@dep_create_user, dep_create_date=@dep_create_date, dep_lastup_user=@dep_lastup_user, dep_lastup_date=@dep_lastup_date, dep_special1=@dep_special1, dep_special2=@dep_special2, dep_special3=@dep_special3, dep_MainProgramNo=@dep_MainProgramNo, dep_VersionNo=@dep_VersionNo, dep_MenuNo=@dep_MenuNo, dep_MikroSpecial1=@dep_MikroSpecial1, dep_MikroSpecial2=@dep_MikroSpecial2, dep_MikroSpecial3=@dep_MikroSpecial3, dep_ExternalProgramType=@dep_ExternalProgramType, dep_ExternalProgramId=@dep_ExternalProgramId, dep_Hash=@dep_Hash, dep_firmano=@dep_firmano, dep_subeno=@dep_subeno, dep_adi=@dep_adi, dep_grup_kodu=@dep_grup_kodu, dep_tipi=@dep_tipi, dep_DepoSevkOtoFiyat=@dep_DepoSevkOtoFiyat, dep_hareket_tipi=@dep_hareket_tipi, dep_muh_kodu=@dep_muh_kodu, dep_sor_mer_kodu=@dep_sor_mer_kodu, dep_proje_kodu=@dep_proje_kodu, dep_DepoSevkUygFiyat=@dep_DepoSevkUygFiyat, dep_KilitTarihi=@dep_KilitTarihi, dep_cadde=@dep_cadde, dep_mahalle=@dep_mahalle, dep_sokak=@dep_sokak, dep_Semt=@dep_Semt, dep_Apt_No=@dep_Apt_No, dep_Daire_No=@dep_Daire_No, dep_posta_Kodu=@dep_posta_Kodu, dep_Ilce=@dep_Ilce, dep_Il=@dep_Il, dep_Ulke=@dep_Ulke, dep_Adres_kodu=@dep_Adres_kodu, dep_gps_enlem=@dep_gps_enlem, dep_gps_boylam=@dep_gps_boylam, dep_alani=@dep_alani, dep_rafhacmi=@dep_rafhacmi, dep_yetkili_email=@dep_yetkili_email, dep_satis_alani=@dep_satis_alani, dep_sergi_alani=@dep_sergi_alani, dep_otopark_alani=@dep_otopark_alani, dep_otopark_kapasite=@dep_otopark_kapasite, dep_kasa_sayisi=@dep_kasa_sayisi, dep_kamyon_kasa_hacmi=@dep_kamyon_kasa_hacmi, dep_kamyon_istiab_haddi=@dep_kamyon_istiab_haddi, dep_dizin_adi=@dep_dizin_adi, dep_tel_ulke_kodu=@dep_tel_ulke_kodu, dep_tel_bolge_kodu=@dep_tel_bolge_kodu, dep_tel_no1=@dep_tel_no1, dep_tel_no2=@dep_tel_no2, dep_tel_faxno=@dep_tel_faxno, dep_tel_modem=@dep_tel_modem, dep_envanter_harici_fl=@dep_envanter_harici_fl, dep_detay_takibi=@dep_detay_takibi, dep_barkod_yazici_yolu=@dep_barkod_yazici_yolu, dep_fason_sor_mer_kodu=@dep_fason_sor_mer_kodu, dep_EksiyeDusurenStkHar=@dep_EksiyeDusurenStkHar, dep_BagliOrtakliklaraSatisUygFiyat=@dep_BagliOrtakliklaraSatisUygFiyat, dep_bolge_kodu=@dep_bolge_kodu, dep_NakliyefisiSatisFiyatTipi=@dep_NakliyefisiSatisFiyatTipi, dep_gidiste_eirsaliye_fl=@dep_gidiste_eirsaliye_fl, dep_geliste_eirsaliye_fl=@dep_geliste_eirsaliye_fl, dep_fytdegfis_kullanilmaz_fl=@dep_fytdegfis_kullanilmaz_fl, dep_seribag_detay_takibi=@dep_seribag_detay_takibi, dep_dikeycozum_raftakibi_zorunlu_fl=@dep_dikeycozum_raftakibi_zorunlu_fl
                WHERE dep_no=@dep_no;";

            try
            {
                await using var connection = new SqlConnection(connectionString);
                await connection.OpenAsync();
                // As with Insert, all rows commit together or none do.
                using var transaction = connection.BeginTransaction();
                int affectedRows = await connection.ExecuteAsync(sql, depolar, transaction);
                transaction.Commit();
                // The reported count is rows actually changed, which may be below the number of
                // elements sent when some numbers are absent, or above it when a number occurs in
                // several rows.
                return Ok($"{affectedRows} depo kaydı başarıyla güncellendi.");
            }
            catch (Exception ex)
            {
                return StatusCode(500, $"Dapper ile güncelleme başarısız: {ex.Message}");
            }
        }

        [HttpPost("delete/{dbKod}/{terminalId}/{lisansNo}/{kullaniciAdi}/{sifre}")]
        public async Task<IActionResult> Delete(
            string dbKod, int terminalId, string lisansNo, string kullaniciAdi, string sifre,
            [FromBody] List<int> depNos)
        {
            bool isAuth = await _auth.ValidateAsync(dbKod, terminalId, lisansNo, kullaniciAdi, sifre);
            if (!isAuth)
                return Unauthorized("Yetkilendirme başarısız.");

            if (depNos == null || !depNos.Any())
                return BadRequest("Silinecek depo kaydı bulunamadı.");

            var connectionString = _connProv.GetCompanyConnectionString(dbKod);

            // Dapper expands the IN list into one parameter per element, e.g. [3, 7] becomes
            // dep_no IN (@depNos1, @depNos2).
            string sql = "DELETE FROM DEPOLAR WHERE dep_no IN @depNos;";

            try
            {
                await using var connection = new SqlConnection(connectionString);
                await connection.OpenAsync();

                // A single statement, so no explicit transaction is opened. Numbers with no row
                // are simply not counted in the reported total.
                int affectedRows = await connection.ExecuteAsync(sql, new { depNos });
                return Ok($"{affectedRows} depo kaydı başarıyla silindi.");
            }
            catch (Exception ex)
            {
                return StatusCode(500, $"Dapper ile silme başarısız: {ex.Message}");
            }
        }
    }
}
