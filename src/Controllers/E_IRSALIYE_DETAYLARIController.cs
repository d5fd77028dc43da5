/*
 * Exposes HTTP endpoints that read, insert, update and delete rows of the E_IRSALIYE_DETAYLARI
 * table in a per-company SQL Server database. Every action first passes the five route credentials
 * to _auth.ValidateAsync and returns 401 when it yields false, then gets a connection string for
 * dbKod from _connProv. Reads go through a short-lived EF Core context built for that connection
 * string. Writes use Dapper over a raw SqlConnection with hand-written SQL whose @ parameters bind
 * to model properties of the same name. Insert and Update accept one object, an array, or an
 * object holding a "detay" array, and write all rows in one transaction.
 */
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.EntityFrameworkCore;
using System.Text.Json;
using GarmeLor.Data;
using GarmeLor.Helpers;
using GarmeLor.Models;
using GarmeLor.Services;
using Microsoft.Data.SqlClient;
using Dapper;

namespace GarmeLor.Controllers
{

    /// <summary>
    /// Attribute routing puts every action under api/E_IRSALIYE_DETAYLARI, because [controller]
    /// takes the class name without its Controller suffix. [ApiController] makes a value that fails
    /// binding return 400 before the action body runs, for example a guid segment that is not a
    /// GUID.
    /// </summary>
    [ApiController]
    [Route("api/[controller]")]
    public class E_IRSALIYE_DETAYLARIController : ControllerBase
    {
        /// <summary>
        /// Every action checks credentials here first. Only the boolean result is used, and false
        /// ends the request with 401.
        /// </summary>
        private readonly IAuthenticationService _auth;
        /// <summary>
        /// Maps dbKod to the connection string of the company database that each read and write
        /// targets, so one controller serves many databases.
        /// </summary>
        private readonly IConnectionStringProvider _connProv;

        /// <summary>
        /// Both services come from dependency injection. The controller keeps no other state, so
        /// each request builds its own context or connection.
        /// </summary>
        public E_IRSALIYE_DETAYLARIController(IAuthenticationService auth, IConnectionStringProvider connProv)
        {
            _auth = auth;
            _connProv = connProv;
        }
        
        /// <summary>
        /// Returns rows changed after lastUpdateDate, one per eir_Guid, as a page plus paging
        /// totals, for clients that pull changes incrementally. The order is change time, then
        /// series, then sequence, so consecutive pages for the same lastUpdateDate line up.
        /// </summary>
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
            var ok = await _auth.ValidateAsync(dbKod, terminalId, lisansNo, kullaniciAdi, sifre);
            if (!ok)
            {
                // This endpoint and the three write endpoints put a text reason in the 401. The
                // other read endpoints return a bare 401.
                return Unauthorized("Yetkilendirme başarısız.");
            }

            // Clamping keeps Skip non-negative and bounds the page size. For example, pageNumber 0
            // becomes 1, pageSize 0 becomes 1, and pageSize 5000 becomes 1000.
            if (pageNumber < 1) pageNumber = 1;
            if (pageSize < 1) pageSize = 1;
            if (pageSize > 1000) pageSize = 1000;

            try
            {
                string connectionString = _connProv.GetCompanyConnectionString(dbKod);
                // A fresh options object and context are built per request because the connection
                // string depends on dbKod. await using disposes the context when the method ends.
                var options = new DbContextOptionsBuilder<MikroDesktopContext>()
                    .UseSqlServer(connectionString)
                    .Options;
                await using var ctx = new MikroDesktopContext(options);

                // This filter runs in SQL. A row counts as changed when its last-update date, or
                // its create date where no last-update date is set, is strictly later than
                // lastUpdateDate, so a row stamped exactly at that instant is not returned.
                // AsNoTracking is used because the rows are only serialized.
                var query = ctx.E_IRSALIYE_DETAYLARI
                    .AsNoTracking()
                    .Where(e => (e.eir_lastup_date ?? e.eir_create_date) > lastUpdateDate);

                // All matching rows are loaded into memory here. The grouping, ordering and paging
                // below run in LINQ to Objects, so totalCount counts de-duplicated rows rather
                // than raw rows.
                var allItems = await query.ToListAsync();

                // Rows that share an eir_Guid collapse to the one with the latest effective date.
                // For example, two rows with the same GUID stamped 10:00 and 11:00 yield only the
                // 11:00 row.
                var distinctItems = allItems
                    .GroupBy(e => e.eir_Guid)
                    .Select(g => g.OrderByDescending(x => x.eir_lastup_date ?? x.eir_create_date).First()) // Her GUID için en güncel kaydı al
                    .ToList();

                var totalCount = distinctItems.Count;

                // Paging example: 120 distinct rows with pageNumber 3 and pageSize 50 skip 100 and
                // take the remaining 20. pageNumber 4 would skip 150 and return an empty list.
                var items = distinctItems
                    .OrderBy(e => e.eir_lastup_date ?? e.eir_create_date)
                    .ThenBy(e => e.eir_evrakno_seri)
                    .ThenBy(e => e.eir_evrakno_sira)
                    .Skip((pageNumber - 1) * pageSize)
                    .Take(pageSize)
                    .ToList();

                // pageSize in the response is the number of rows actually returned, while
                // totalPages uses the clamped requested size. In the example above, pageSize is 20
                // and totalPages is ceiling(120 / 50) = 3.
                var resultData = new { items, pageNumber, pageSize = items.Count, totalCount, totalPages = (int)Math.Ceiling((double)totalCount / pageSize) };
                return Ok(resultData);

            }
            catch (Exception ex)
            {
                // Any failure while building the context or querying becomes a 500 carrying the
                // exception message. Authorization was already decided before the try block.
                return StatusCode(500, "Sunucuda bir hata oluştu: " + ex.Message);
            }
        }

        
        /// <summary>
        /// Returns every row of the table with no filter or paging, after the same credential check
        /// as the other actions.
        /// </summary>
        [HttpGet("{dbKod}/{terminalId}/{lisansNo}/{kullaniciAdi}/{sifre}")]
        public async Task<IActionResult> GetAll(
            string dbKod,
            int terminalId,
            string lisansNo,
            string kullaniciAdi,
            string sifre)
        {
            // 1) Yetkilendir
            bool ok = await _auth.ValidateAsync(dbKod, terminalId, lisansNo, kullaniciAdi, sifre);
            if (!ok) return Unauthorized();

            // 2) Şirket DB connection string
            var companyConn = _connProv.GetCompanyConnectionString(dbKod);
            var options = new DbContextOptionsBuilder<MikroDesktopContext>()
                .UseSqlServer(companyConn)
                .Options;
            await using var ctx = new MikroDesktopContext(options);

            // This query uses the context's default tracking, unlike the sync query. The tracked
            // entities are discarded with the context when the method returns.
            var list = await ctx.Set<E_IRSALIYE_DETAYLARI>()
                                .ToListAsync();
            return Ok(list);
        }

        /// <summary>
        /// Looks up a row by eir_Guid and returns 404 when none exists. If several rows share the
        /// GUID, FirstOrDefaultAsync returns one of them with no defined order.
        /// </summary>
        [HttpGet("{dbKod}/{terminalId}/{lisansNo}/{kullaniciAdi}/{sifre}/{guid}")]
        public async Task<IActionResult> GetByGuid(
            string dbKod,
            int terminalId,
            string lisansNo,
            string kullaniciAdi,
            string sifre,
            Guid guid)
        {
            bool ok = await _auth.ValidateAsync(dbKod, terminalId, lisansNo, kullaniciAdi, sifre);
            if (!ok) return Unauthorized();

            var companyConn = _connProv.GetCompanyConnectionString(dbKod);
            var options = new DbContextOptionsBuilder<MikroDesktopContext>()
                .UseSqlServer(companyConn)
                .Options;
            await using var ctx = new MikroDesktopContext(options);

            var item = await ctx.Set<E_IRSALIYE_DETAYLARI>()
                                .FirstOrDefaultAsync(e => e.eir_Guid == guid);
            return item is null ? NotFound() : Ok(item);
        }

        /// <summary>
        /// Finds rows by the eir_evrakno_sira route value, optionally narrowed by query-string
        /// filters. Each supplied filter adds an AND condition, and an omitted one leaves that
        /// column unconstrained.
        /// </summary>
        [HttpGet("getbyevrak/{dbKod}/{terminalId}/{lisansNo}/{kullaniciAdi}/{sifre}/{evrakSira}")]
        public async Task<IActionResult> GetByEvrakSeriSira(
            string dbKod,
            int terminalId,
            string lisansNo,
            string kullaniciAdi,
            string sifre,
            int evrakSira,
            
            [FromQuery] string evrakSeri = null,
            [FromQuery] byte? evrakTip = null,
            [FromQuery] byte? stokKonsinye = null,
            [FromQuery] byte? normalIade = null,
            [FromQuery] byte? tip = null)
        {
            bool ok = await _auth.ValidateAsync(dbKod, terminalId, lisansNo, kullaniciAdi, sifre);
            if (!ok) return Unauthorized();

            var companyConn = _connProv.GetCompanyConnectionString(dbKod);
            var options = new DbContextOptionsBuilder<MikroDesktopContext>()
                .UseSqlServer(companyConn)
                .Options;
            await using var ctx = new MikroDesktopContext(options);

            IQueryable<E_IRSALIYE_DETAYLARI> query = ctx.Set<E_IRSALIYE_DETAYLARI>().AsQueryable();
            
            query = query.Where(e => e.eir_evrakno_sira == evrakSira);
            
            // An empty evrakSeri is treated like a missing one, so the series cannot be filtered
            // down to only empty-string values. For example, ?evrakTip=1&tip=0 keeps rows with
            // sira equal to evrakSira, eir_evrak_tip 1 and eir_tip 0.
            if (!string.IsNullOrEmpty(evrakSeri)) query = query.Where(e => e.eir_evrakno_seri == evrakSeri);
            if (evrakTip.HasValue) query = query.Where(e => e.eir_evrak_tip == evrakTip.Value);
            if (stokKonsinye.HasValue) query = query.Where(e => e.eir_stok_konsinye == stokKonsinye.Value);
            if (normalIade.HasValue) query = query.Where(e => e.eir_normal_iade == normalIade.Value);
            if (tip.HasValue) query = query.Where(e => e.eir_tip == tip.Value);
            
            // An empty result becomes 404 rather than an empty 200 list. The uuid and gib lookups
            // below answer the same way.
            var list = await query.ToListAsync();
            return list == null || !list.Any() ? NotFound() : Ok(list);
        }
        
        /// <summary>
        /// Returns all rows whose eir_uuid equals the route value, optionally limited to one
        /// eir_pozisyon. Several rows can share one uuid, so the result is a list.
        /// </summary>
        [HttpGet("getbyuuid/{dbKod}/{terminalId}/{lisansNo}/{kullaniciAdi}/{sifre}/{uuid}")]
        public async Task<IActionResult> GetByUuid(
            string dbKod,
            int terminalId,
            string lisansNo,
            string kullaniciAdi,
            string sifre,
            string uuid,
            [FromQuery] byte? pozisyon = null)
        {
            bool ok = await _auth.ValidateAsync(dbKod, terminalId, lisansNo, kullaniciAdi, sifre);
            if (!ok) return Unauthorized();

            var companyConn = _connProv.GetCompanyConnectionString(dbKod);
            var options = new DbContextOptionsBuilder<MikroDesktopContext>()
                .UseSqlServer(companyConn)
                .Options;
            await using var ctx = new MikroDesktopContext(options);

            IQueryable<E_IRSALIYE_DETAYLARI> query = ctx.Set<E_IRSALIYE_DETAYLARI>()
                                                         .Where(e => e.eir_uuid == uuid);
            
            if (pozisyon.HasValue) query = query.Where(e => e.eir_pozisyon == pozisyon.Value);
            
            var list = await query.ToListAsync();
            return list == null || !list.Any() ? NotFound() : Ok(list);
        }
        
        /// <summary>
        /// Follows the same pattern as the document-number lookup, keyed on eir_gib_sira with
        /// optional eir_gib_seri and eir_pozisyon filters. An empty gibSeri is ignored, just like a
        /// missing one.
        /// </summary>
        [HttpGet("getbygib/{dbKod}/{terminalId}/{lisansNo}/{kullaniciAdi}/{sifre}/{gibSira}")]
        public async Task<IActionResult> GetByGibSeriSira(
            string dbKod,
            int terminalId,
            string lisansNo,
            string kullaniciAdi,
            string sifre,
            int gibSira,
            
            [FromQuery] string gibSeri = null,
            [FromQuery] byte? pozisyon = null)
        {
            bool ok = await _auth.ValidateAsync(dbKod, terminalId, lisansNo, kullaniciAdi, sifre);
            if (!ok) return Unauthorized();

            var companyConn = _connProv.GetCompanyConnectionString(dbKod);
            var options = new DbContextOptionsBuilder<MikroDesktopContext>()
                .UseSqlServer(companyConn)
                .Options;
            await using var ctx = new MikroDesktopContext(options);

            IQueryable<E_IRSALIYE_DETAYLARI> query = ctx.Set<E_IRSALIYE_DETAYLARI>()
                                                         .Where(e => e.eir_gib_sira == gibSira);
            
            if (!string.IsNullOrEmpty(gibSeri)) query = query.Where(e => e.eir_gib_seri == gibSeri);
            if (pozisyon.HasValue) query = query.Where(e => e.eir_pozisyon == pozisyon.Value);
            
            var list = await query.ToListAsync();
            return list == null || !list.Any() ? NotFound() : Ok(list);
        }


        /// <summary>
        /// Inserts one or more rows, with every column taken from the request body. A single
        /// transaction means either all rows are written or none are.
        /// </summary>
        [HttpPost("insert/{dbKod}/{terminalId}/{lisansNo}/{kullaniciAdi}/{sifre}")]
        public async Task<IActionResult> Insert(
            string dbKod,
            int terminalId,
            string lisansNo,
            string kullaniciAdi,
            string sifre,
            [FromBody] JsonElement body)
        {
            var ok = await _auth.ValidateAsync(dbKod, terminalId, lisansNo, kullaniciAdi, sifre);
            if (!ok)
            {
                return Unauthorized("Yetkilendirme başarısız.");
            }

            // Parse JSON body - single object veya array olabilir
            List<E_IRSALIYE_DETAYLARI> detayList = new List<E_IRSALIYE_DETAYLARI>();
            
            try
            {
                // Three body shapes are accepted: an object whose detay property holds an array, a
                // bare array, or a single object. An object without detay falls through to the
                // single-object branch. Default System.Text.Json options are used, so property
                // names are matched case-sensitively.
                if (body.ValueKind == JsonValueKind.Object && body.TryGetProperty("detay", out var detayElement))
                {
                    // {"detay": [...]} formatı
                    detayList = JsonSerializer.Deserialize<List<E_IRSALIYE_DETAYLARI>>(detayElement.GetRawText());
                }
                else if (body.ValueKind == JsonValueKind.Array)
                {
                    // Direkt array formatı
                    detayList = JsonSerializer.Deserialize<List<E_IRSALIYE_DETAYLARI>>(body.GetRawText());
                }
                else
                {
                    // Tek obje formatı
                    var singleDetay = JsonSerializer.Deserialize<E_IRSALIYE_DETAYLARI>(body.GetRawText());
                    // A JSON null body deserializes to null and is skipped, which leaves the list
                    // empty for the check below.
                    if (singleDetay != null)
                        detayList.Add(singleDetay);
                }
            }
            catch (Exception ex)
            {
                // Malformed JSON, or a value that cannot convert to a model property, ends the
                // request here with 400 before any database work.
                return BadRequest($"JSON parse hatası: {ex.Message}");
            }
            
            // The null test covers a detay property that is JSON null, for which Deserialize
            // returns null instead of a list.
            if (detayList == null || !detayList.Any())
            {
                return BadRequest("Eklenecek e-İrsaliye detayı bulunamadı.");
            }

            foreach (var detay in detayList)
            {
                // Each row goes to DataSanitizer.Sanitize before the database is opened. The same
                // instance is later the Dapper parameter source, so any change the call makes to
                // it is what gets written.
                DataSanitizer.Sanitize(detay);
            }
            
            var companyConn = _connProv.GetCompanyConnectionString(dbKod);
            
            // Dapper binds each @name to the model property of the same name, so the column list,
            // the value list and the model must stay in step; a placeholder with no matching
            // property makes the statement fail. eir_lastup_date is written as supplied, unlike
            // Update, which stamps it with GETDATE().
            var sql = @"INSERT INTO E_IRSALIYE_DETAYLARI (
                eir_Guid, eir_DBCno, eir_SpecRECno, eir_iptal, eir_fileid, eir_hidden, eir_kilitli, eir_degisti, eir_checksum, 
                eir_create_user, eir_create_date, eir_lastup_user, eir_lastup_date, eir_special1, eir_special2, eir_special3, 
                eir_MainProgramNo, eir_VersionNo, eir_MenuNo, eir_MikroSpecial1, eir_MikroSpecial2, eir_MikroSpecial3, 
                eir_ExternalProgramType, eir_ExternalProgramId, eir_firma_no, eir_evrak_tip, eir_tipi, eir_evrakno_seri, 
                eir_evrakno_sira, eir_gib_seri, eir_gib_sira, eir_pozisyon, eir_uuid, eir_mVkn, eir_tasiyici_firma_kodu, 
                eir_sofor_uid, eir_sofor2_uid, eir_tasiyici_arac_plaka, eir_tasiyici_dorse_plaka1, eir_tasiyici_dorse_plaka2, 
                eir_stok_konsinye, eir_toptanci_firma_kodu, eir_bayi_firma_kodu, eir_sofor_adi, eir_sofor_soyadi, 
                eir_sofor2_adi, eir_sofor2_soyadi, eir_matbu_belgeno, eir_matbu_tarih, eir_sofor_tckn, eir_sofor2_tckn, 
                eir_eirs_olrk_gonderilsin, eir_kargo_no, eir_asama_no, eir_tasima_yontemi, eir_arac_tipi, eir_guzergah_kodu, 
                eir_detay_bilgi, eir_baslama_zamani, eir_bitis_zamani, eir_normal_iade, eir_tip, eir_gonderildi_fl, 
                eir_gonderenKulNo, eir_gonderim_tarihi, eir_sofor_pasaportno, eir_sofor2_pasaportno
            ) VALUES (
                @eir_Guid, @eir_DBCno, @eir_SpecRECno, @eir_iptal, @eir_fileid, @eir_hidden, @eir_kilitli, @eir_degisti, @eir_checksum, 
                @eir_create_user, @eir_create_date, @eir_lastup_user, @eir_lastup_date, @eir_special1, @eir_special2, @eir_special3, 
                @eir_MainProgramNo, @eir_VersionNo, @eir_MenuNo, @eir_MikroSpecial1, @eir_MikroSpecial2, @eir_MikroSpecial3, 
                @eir_ExternalProgramType, @eir_ExternalProgramId, @eir_firma_no, @eir_evrak_tip, @eir_tipi, @eir_evrakno_seri, 
                @eir_evrakno_sira, @eir_gib_seri, @eir_gib_sira, @eir_pozisyon, @eir_uuid, @eir_mVkn, @eir_tasiyici_firma_kodu, 
                @eir_sofor_uid, @eir_sofor2_uid, @eir_tasiyici_arac_plaka, @eir_tasiyici_dorse_plaka1, @eir_tasiyici_dorse_plaka2, 
                @eir_stok_konsinye, @eir_toptanci_firma_kodu, @eir_bayi_firma_kodu, @eir_sofor_adi, @eir_sofor_soyadi, 
                @eir_sofor2_adi, @eir_sofor2_soyadi, @eir_matbu_belgeno, @eir_matbu_tarih, @eir_sofor_tckn, @eir_sofor2_tckn, 
                @eir_eirs_olrk_gonderilsin, @eir_kargo_no, @eir_asama_no, @eir_tasima_yontemi, @eir_arac_tipi, @eir_guzergah_kodu, 
                @eir_detay_bilgi, @eir_baslama_zamani, @eir_bitis_zamani, @eir_normal_iade, @eir_tip, @eir_gonderildi_fl, 
                @eir_gonderenKulNo, @eir_gonderim_tarihi, @eir_sofor_pasaportno, @eir_sofor2_pasaportno
            );";

            try
            {
                // The connection is opened explicitly because BeginTransaction needs an open
                // connection.
                await using var connection = new SqlConnection(companyConn);
                await connection.OpenAsync();

                int totalAffectedRows = 0;
                // Each row is inserted by its own statement inside the transaction. If any insert
                // throws, Commit is never reached, and disposing the uncommitted transaction rolls
                // back the earlier rows.
                using var transaction = connection.BeginTransaction();
                
                // Her detay için ayrı INSERT
                foreach (var detay in detayList)
                {
                    // The transaction must be passed to each command. SqlClient throws when a
                    // command runs on a connection with a pending local transaction without being
                    // enlisted in it.
                    var affectedRows = await connection.ExecuteAsync(sql, detay, transaction);
                    totalAffectedRows += affectedRows;
                }
                transaction.Commit();

                return Ok($"{totalAffectedRows} e-İrsaliye detayı başarıyla eklendi.");
            }
            catch (Exception ex)
            {
                // Any database error surfaces as a 500 carrying the server's message, after the
                // uncommitted work is rolled back.
                return StatusCode(500, "Kayıt başarısız: " + ex.Message);
            }
        }

        /// <summary>
        /// Overwrites every column except eir_Guid on rows whose eir_Guid matches an item in the
        /// body. It accepts the same three body shapes as Insert and runs all updates in one
        /// transaction.
        /// </summary>
        [HttpPost("update/{dbKod}/{terminalId}/{lisansNo}/{kullaniciAdi}/{sifre}")]
        public async Task<IActionResult> Update(
            string dbKod,
            int terminalId,
            string lisansNo,
            string kullaniciAdi,
            string sifre,
            [FromBody] JsonElement body)
        {
            var ok = await _auth.ValidateAsync(dbKod, terminalId, lisansNo, kullaniciAdi, sifre);
            if (!ok)
            {
                return Unauthorized("Yetkilendirme başarısız.");
            }

            // Parse JSON body - single object veya array olabilir
            List<E_IRSALIYE_DETAYLARI> detayList = new List<E_IRSALIYE_DETAYLARI>();
            
            try
            {
                if (body.ValueKind == JsonValueKind.Object && body.TryGetProperty("detay", out var detayElement))
                {
                    // {"detay": [...]} formatı
                    detayList = JsonSerializer.Deserialize<List<E_IRSALIYE_DETAYLARI>>(detayElement.GetRawText());
                }
                else if (body.ValueKind == JsonValueKind.Array)
                {
                    // Direkt array formatı
                    detayList = JsonSerializer.Deserialize<List<E_IRSALIYE_DETAYLARI>>(body.GetRawText());
                }
                else
                {
                    // Tek obje formatı
                    var singleDetay = JsonSerializer.Deserialize<E_IRSALIYE_DETAYLARI>(body.GetRawText());
                    if (singleDetay != null)
                        detayList.Add(singleDetay);
                }
            }
            catch (Exception ex)
            {
                return BadRequest($"JSON parse hatası: {ex.Message}");
            }
            
            if (detayList == null || !detayList.Any())
            {
                return BadRequest("Güncellenecek e-İrsaliye detayı bulunamadı.");
            }

            foreach (var detay in detayList)
            {
                // GUID kontrolü - eir_Guid kullanacağız
                if (detay.eir_Guid == Guid.Empty)
                {
                    return BadRequest($"Geçersiz GUID: {detay.eir_Guid}");
                }

                DataSanitizer.Sanitize(detay);
            }
            
            var companyConn = _connProv.GetCompanyConnectionString(dbKod);
            
            // eir_Guid in the WHERE clause acts as the key. eir_lastup_date is set from the
            // server's GETDATE() rather than the body, so updated rows appear as newest to the
            // sync endpoint. Every other column, including the create fields, takes the body
            // value, whatever it holds.
            var sql = @"UPDATE E_IRSALIYE_DETAYLARI SET
                eir_DBCno=@eir_DBCno, eir_SpecRECno=@eir_SpecRECno, eir_iptal=@eir_iptal, eir_fileid=@eir_fileid, 
                eir_hidden=@eir_hidden, eir_kilitli=@eir_kilitli, eir_degisti=@eir_degisti, eir_checksum=@eir_checksum, 
                eir_create_user=@eir_create_user, eir_create_date=@eir_create_date, eir_lastup_user=@eir_lastup_user, 
                eir_lastup_date=GETDATE(), eir_special1=@eir_special1, eir_special2=@eir_special2, eir_special3=@eir_special3, 
                eir_MainProgramNo=@eir_MainProgramNo, eir_VersionNo=@eir_VersionNo, eir_MenuNo=@eir_MenuNo, 
                eir_MikroSpecial1=@eir_MikroSpecial1, eir_MikroSpecial2=@eir_MikroSpecial2, eir_MikroSpecial3=@eir_MikroSpecial3, 
                eir_ExternalProgramType=@eir_ExternalProgramType, eir_ExternalProgramId=@eir_ExternalProgramId, 
                eir_firma_no=@eir_firma_no, eir_evrak_tip=@eir_evrak_tip, eir_tipi=@eir_tipi, eir_evrakno_seri=@eir_evrakno_seri, 
                eir_evrakno_sira=@eir_evrakno_sira, eir_gib_seri=@eir_gib_seri, eir_gib_sira=@eir_gib_sira, 
                eir_pozisyon=@eir_pozisyon, eir_uuid=@eir_uuid, eir_mVkn=@eir_mVkn, eir_tasiyici_firma_kodu=@eir_tasiyici_firma_kodu, 
                eir_sofor_uid=@eir_sofor_uid, eir_sofor2_uid=@eir_sofor2_uid, eir_tasiyici_arac_plaka=@eir_tasiyici_arac_plaka, 
                eir_tasiyici_dorse_plaka1=@eir_tasiyici_dorse_plaka1, eir_tasiyici_dorse_plaka2=@eir_tasiyici_dorse_plaka2, 
                eir_stok_konsinye=@eir_stok_konsinye, eir_toptanci_firma_kodu=@eir_toptanci_firma_kodu, 
                eir_bayi_firma_kodu=@eir_bayi_firma_kodu, eir_sofor_adi=@eir_sofor_adi, eir_sofor_soyadi=@eir_sofor_soyadi, 
                eir_sofor2_adi=@eir_sofor2_adi, eir_sofor2_soyadi=@eir_sofor2_soyadi, eir_matbu_belgeno=@eir_matbu_belgeno, 
                eir_matbu_tarih=@eir_matbu_tarih, eir_sofor_tckn=@eir_sofor_tckn, eir_sofor2_tckn=@eir_sofor2_tckn, 
                eir_eirs_olrk_gonderilsin=@eir_eirs_olrk_gonderilsin, eir_kargo_no=@eir_kargo_no, eir_asama_no=@eir_asama_no, 
                eir_tasima_yontemi=@eir_tasima_yontemi, eir_arac_tipi=@eir_arac_tipi, eir_guzergah_kodu=@eir_guzergah_kodu, 
                eir_detay_bilgi=@eir_detay_bilgi, eir_baslama_zamani=@eir_baslama_zamani, eir_bitis_zamani=@eir_bitis_zamani, 
                eir_normal_iade=@eir_normal_iade, eir_tip=@eir_tip, eir_gonderildi_fl=@eir_gonderildi_fl, 
                eir_gonderenKulNo=@eir_gonderenKulNo, eir_gonderim_tarihi=@eir_gonderim_tarihi, 
                eir_sofor_pasaportno=@eir_sofor_pasaportno, eir_sofor2_pasaportno=@eir_sofor2_pasaportno
            WHERE eir_Guid=@eir_Guid;";

            try
            {
                await using var connection = new SqlConnection(companyConn);
                await connection.OpenAsync();

                int totalAffectedRows = 0;
                using var transaction = connection.BeginTransaction();
                
                // Her detay için GUID'e göre güncelleme
                foreach (var detay in detayList)
                {
                    // An item whose GUID matches no row updates nothing and adds 0, which is not
                    // an error. Several rows sharing one GUID are all updated and all counted.
                    var affectedRows = await connection.ExecuteAsync(sql, detay, transaction);
                    totalAffectedRows += affectedRows;
                }
                transaction.Commit();

                // The response is 404 only when no item matched anything. For three items of which
                // two match, the response is 200 with a count of 2, and the transaction has
                // already committed.
                if (totalAffectedRows > 0)
                {
                    return Ok($"{totalAffectedRows} e-İrsaliye detayı başarıyla güncellendi.");
                }
                else
                {
                    return NotFound("Belirtilen GUID ile güncellenecek e-İrsaliye detayı bulunamadı.");
                }
            }
            catch (Exception ex)
            {
                return StatusCode(500, "Güncelleme başarısız: " + ex.Message);
            }
        }

        /// <summary>
        /// Deletes the rows whose eir_Guid appears in the JSON array body. GUIDs with no matching
        /// row are ignored, and only actual deletions are counted.
        /// </summary>
        [HttpPost("delete/{dbKod}/{terminalId}/{lisansNo}/{kullaniciAdi}/{sifre}")]
        public async Task<IActionResult> Delete(
            string dbKod,
            int terminalId,
            string lisansNo,
            string kullaniciAdi,
            string sifre,
            [FromBody] List<Guid> guids)
        {
            var ok = await _auth.ValidateAsync(dbKod, terminalId, lisansNo, kullaniciAdi, sifre);
            if (!ok)
            {
                return Unauthorized("Yetkilendirme başarısız.");
            }

            // A missing or empty array is answered with 400 without opening a connection.
            if (guids == null || !guids.Any())
            {
                return BadRequest("Silinecek e-İrsaliye detayı bulunamadı.");
            }
            
            var companyConn = _connProv.GetCompanyConnectionString(dbKod);
            
            // Dapper expands IN @guids into one parameter per element, so three GUIDs become IN
            // (@guids1, @guids2, @guids3).
            var sql = @"DELETE FROM E_IRSALIYE_DETAYLARI WHERE eir_Guid IN @guids;";

            try
            {
                await using var connection = new SqlConnection(companyConn);
                await connection.OpenAsync();

                // This single statement runs without an explicit transaction. SQL Server applies
                // one DELETE atomically, so either all matching rows are removed or none are.
                var affectedRows = await connection.ExecuteAsync(sql, new { guids });
                
                return Ok($"{affectedRows} e-İrsaliye detayı başarıyla silindi.");
            }
            catch (Exception ex)
            {
                return StatusCode(500, "Silme başarısız: " + ex.Message);
            }
        }
    }
}
