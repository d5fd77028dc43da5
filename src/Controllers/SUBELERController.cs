/*
 * Serves HTTP endpoints for the SUBELER table of a company database that each request picks
 * through its dbKod route segment. Every action first passes the credential route values to the
 * authentication service and answers 401 if they fail. Only after that does it resolve the
 * connection string. Reads build a fresh Entity Framework context per request. Bulk insert and
 * update send hand-written SQL through Dapper over one connection and transaction. The sync action
 * returns rows changed after a given date, with duplicates removed and the result paged in memory.
 */
using GarmeLor.Data;
using Dapper;
using GarmeLor.Models;
using GarmeLor.Services;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Data.SqlClient;
using Microsoft.EntityFrameworkCore;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System;

namespace GarmeLor.Controllers
{
    /// <summary>
    /// The [controller] token resolves to SUBELER, so every route starts with api/SUBELER. Apart
    /// from the two injected services the class holds no state: each action opens its own context
    /// or connection and disposes it before the request ends.
    /// </summary>
    [ApiController]
    [Route("api/[controller]")]
    public class SUBELERController : ControllerBase
    {
        /// <summary>
        /// Called first in every action with the five credential route values; a false result ends
        /// the request with 401 before any database work.
        /// </summary>
        private readonly IAuthenticationService _auth;
        /// <summary>
        /// Turns dbKod into a connection string. A single instance serves every company, so the
        /// target database is chosen on each call and not at construction.
        /// </summary>
        private readonly IConnectionStringProvider _connProv;

        public SUBELERController(IAuthenticationService auth, IConnectionStringProvider connProv)
        {
            _auth = auth;
            _connProv = connProv;
        }

        /// <summary>
        /// Returns rows whose effective change date is after lastUpdateDate. The effective date is
        /// Sube_lastup_date, or Sube_create_date when that is null. Rows sharing a Sube_Guid are
        /// collapsed to their newest version, then sorted and cut into one page, which is wrapped
        /// with paging totals.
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
            bool isValid = await _auth.ValidateAsync(dbKod, terminalId, lisansNo, kullaniciAdi, sifre);
            if (!isValid)
            {
                return Unauthorized("Yetkilendirme başarısız.");
            }

            // Clamps paging input: a pageNumber of 0 or -3 becomes 1, and a pageSize of 5000
            // becomes 1000 so one response stays bounded.
            if (pageNumber < 1)
            {
                pageNumber = 1;
            }
            if (pageSize > 1000)
            {
                pageSize = 1000;
            }

            try
            {
                // Resolving the connection string inside the try means a failure there also comes
                // back as this action's 500 message.
                string connectionString = _connProv.GetCompanyConnectionString(dbKod);

                var opts = new DbContextOptionsBuilder<MikroDesktopContext>()
                                .UseSqlServer(connectionString)
                                .Options;

                // await using disposes the context, and with it the connection, when the method
                // returns.
                await using var ctx = new MikroDesktopContext(opts);

                // The comparison is strict, so a row whose effective date equals lastUpdateDate is
                // not returned. A row with both dates null has a null effective date, fails the
                // SQL comparison and is never synced.
                var query = ctx.SUBELER
                               .AsNoTracking()
                               .Where(e => (e.Sube_lastup_date ?? e.Sube_create_date) > lastUpdateDate);

                // Materializes every matching row. The duplicate removal, count and paging below
                // all run in memory on this list.
                var rawList = await query.ToListAsync();

                // For each Sube_Guid only the newest version is kept. For example, two rows with
                // the same Guid stamped 10:00 and 12:00 leave only the 12:00 row.
                var distinctList = rawList
                                    .GroupBy(e => e.Sube_Guid)
                                    .Select(g => g.OrderByDescending(x => x.Sube_lastup_date ?? x.Sube_create_date).First())
                                    .ToList();

                // The total counts distinct Guids, not raw rows, so it matches what the pages will
                // hold.
                var totalCount = distinctList.Count;

                // Sorting oldest change first, with ties broken by Sube_kodu, gives a fixed order,
                // so pages requested one after another do not overlap.
                var pagedList = distinctList
                                .OrderBy(e => e.Sube_lastup_date ?? e.Sube_create_date)
                                .ThenBy(e => e.Sube_kodu)
                                .Skip((pageNumber - 1) * pageSize)
                                .Take(pageSize)
                                .ToList();

                // PageSize reports how many rows were returned, not the size requested. With 250
                // distinct rows and pageSize 100, page 3 skips 200 rows and returns 50. PageSize
                // is then 50, and TotalPages is Ceiling(2.5) = 3.
                var resultObj = new
                {
                    Data = pagedList,
                    PageNumber = pageNumber,
                    PageSize = pagedList.Count,
                    TotalCount = totalCount,
                    TotalPages = (int)Math.Ceiling(totalCount / (double)pageSize)
                };

                return Ok(resultObj);
            }
            catch (Exception ex)
            {
                // Any failure after authentication, including query or connection errors, becomes
                // a 500 whose text carries the exception message.
                return StatusCode(500, $"Sunucuda bir hata oluştu: {ex.Message}");
            }
        }

        /// <summary>
        /// Returns the whole table in one response, with no paging or filter. Nothing catches
        /// exceptions here, so a database failure is left to the framework pipeline.
        /// </summary>
        [HttpGet("{dbKod}/{terminalId}/{lisansNo}/{kullaniciAdi}/{sifre}")]
        public async Task<IActionResult> GetAll(string dbKod, int terminalId, string lisansNo, string kullaniciAdi, string sifre)
        {
            bool isValid = await _auth.ValidateAsync(dbKod, terminalId, lisansNo, kullaniciAdi, sifre);
            if (!isValid)
            {
                return Unauthorized();
            }

            var connectionString = _connProv.GetCompanyConnectionString(dbKod);
            var options = new DbContextOptionsBuilder<MikroDesktopContext>()
                            .UseSqlServer(connectionString)
                            .Options;
            await using var ctx = new MikroDesktopContext(options);

            var list = await ctx.SUBELER.ToListAsync();
            return Ok(list);
        }

        /// <summary>
        /// Despite the parameter name, kod is matched against the text form of Sube_Guid, not
        /// against Sube_kodu.
        /// </summary>
        [HttpGet("{dbKod}/{terminalId}/{lisansNo}/{kullaniciAdi}/{sifre}/{kod}")]
        public async Task<IActionResult> GetByKod(string dbKod, int terminalId, string lisansNo, string kullaniciAdi, string sifre, string kod)
        {
            bool isValid = await _auth.ValidateAsync(dbKod, terminalId, lisansNo, kullaniciAdi, sifre);
            if (!isValid)
            {
                return Unauthorized();
            }

            var connectionString = _connProv.GetCompanyConnectionString(dbKod);
            var options = new DbContextOptionsBuilder<MikroDesktopContext>()
                            .UseSqlServer(connectionString)
                            .Options;
            await using var ctx = new MikroDesktopContext(options);

            // Returns the first row whose Guid text equals kod. If none matches, the action
            // answers 404.
            var item = await ctx.SUBELER
                                .FirstOrDefaultAsync(e => e.Sube_Guid.ToString() == kod);

            if (item == null)
            {
                return NotFound();
            }

            return Ok(item);
        }

        /// <summary>
        /// Filters by optional query-string values. Each filter given adds one Where clause, so
        /// both together must match (AND). With neither given, every row is returned.
        /// </summary>
        [HttpGet("search/{dbKod}/{terminalId}/{lisansNo}/{kullaniciAdi}/{sifre}")]
        public async Task<IActionResult> Search(
            string dbKod,
            int terminalId,
            string lisansNo,
            string kullaniciAdi,
            string sifre,
            [FromQuery] string? kod = null,
            [FromQuery] string? adi = null)
        {
            bool isValid = await _auth.ValidateAsync(dbKod, terminalId, lisansNo, kullaniciAdi, sifre);
            if (!isValid)
            {
                return Unauthorized();
            }

            var connectionString = _connProv.GetCompanyConnectionString(dbKod);
            var options = new DbContextOptionsBuilder<MikroDesktopContext>()
                            .UseSqlServer(connectionString)
                            .Options;
            await using var ctx = new MikroDesktopContext(options);

            var query = ctx.SUBELER.AsQueryable();

            // IsNullOrEmpty means an empty query value, as in ?kod=, applies no filter rather than
            // matching everything.
            if (!string.IsNullOrEmpty(kod))
            {
                // Contains is translated to a substring match in SQL. For example, kod=01 matches
                // the codes 01, 010 and A01.
                query = query.Where(e => e.Sube_kodu.Contains(kod));
            }
            if (!string.IsNullOrEmpty(adi))
            {
                query = query.Where(e => e.Sube_adi.Contains(adi));
            }

            var results = await query.ToListAsync();
            return Ok(results);
        }

        /// <summary>
        /// Inserts every posted branch row. First, null fields are filled with concrete defaults so
        /// each SQL parameter has a value. Then all rows go into one transaction.
        /// </summary>
        [HttpPost("insert/{dbKod}/{terminalId}/{lisansNo}/{kullaniciAdi}/{sifre}")]
        public async Task<IActionResult> Insert(
            string dbKod,
            int terminalId,
            string lisansNo,
            string kullaniciAdi,
            string sifre,
            [FromBody] List<SUBELER> subeler)
        {
            bool isValid = await _auth.ValidateAsync(dbKod, terminalId, lisansNo, kullaniciAdi, sifre);
            if (!isValid)
            {
                return Unauthorized("Yetkilendirme başarısız.");
            }
            // A null or empty body is rejected with 400 before any default filling or database
            // work.
            if (subeler == null || !subeler.Any())
            {
                return BadRequest("Eklenecek şube verisi bulunamadı.");
            }

            foreach (var item in subeler)
            {

                // Only an all-zero Guid is replaced with a new one. A Guid the client supplies is
                // kept, so it can later be used for Update and GetByKod, which both match rows by
                // Sube_Guid.
                item.Sube_Guid = item.Sube_Guid == Guid.Empty ? Guid.NewGuid() : item.Sube_Guid;


                // These assignments change the posted objects in place. Every nullable field left
                // null gets 0, false or an empty string, so the inserted row holds concrete values
                // instead of NULL.
                item.Sube_DBCno ??= 0;
                item.Sube_SpecRECno ??= 0;
                item.Sube_iptal ??= false;
                item.Sube_fileid ??= 0;
                item.Sube_hidden ??= false;
                item.Sube_kilitli ??= false;
                item.Sube_degisti ??= false;

                item.Sube_checksum ??= 0;
                item.Sube_create_user ??= 0;
                // A null creation date defaults to 1 January 1899, a null last-update date to now,
                // so the sync endpoint returns the new row.
                item.Sube_create_date ??= new DateTime(1899, 1, 1);
                item.Sube_lastup_user ??= 0;
                item.Sube_lastup_date ??= DateTime.Now;
                item.Sube_special1 ??= "";
                item.Sube_special2 ??= "";
                item.Sube_special3 ??= "";

                item.Sube_MainProgramNo ??= 0;
                item.Sube_VersionNo ??= "";
                item.Sube_MenuNo ??= "";
                item.Sube_MikroSpecial1 ??= "";
                item.Sube_MikroSpecial2 ??= "";
                item.Sube_MikroSpecial3 ??= "";

                item.Sube_ExternalProgramType ??= 0;
                item.Sube_ExternalProgramId ??= "";
                item.Sube_Hash ??= 0;


                item.Sube_bag_firma ??= 0;
                item.Sube_no ??= 0;

                item.Sube_adi ??= "";
                item.Sube_kodu ??= "";
                item.Sube_MersisNo ??= "";
                item.sube_muhgrupkodu ??= "";
                item.sube_future ??= false;

                item.sube_Mn_muhfserino ??= "";
                item.sube_yetkili_email ??= "";
                item.sube_Cadde ??= "";
                item.sube_Mahalle ??= "";
                item.sube_Sokak ??= "";
                item.sube_Semt ??= "";
                item.sube_Apt_No ??= "";
                item.sube_Daire_No ??= "";
                item.sube_Posta_Kodu ??= "";
                item.sube_Ilce ??= "";
                item.sube_Il ??= "";
                item.sube_Ulke ??= "";
                item.sube_Adres_kodu ??= "";
                item.sube_gps_enlem ??= 0.0;
                item.sube_gps_boylam ??= 0.0;
                item.sube_TelUlkeKodu ??= "";
                item.sube_TelBolgekodu ??= "";
                item.sube_TelNo1 ??= "";
                item.sube_TelNo2 ??= "";
                item.sube_TelFaxno ??= "";
                item.sube_TelModem ??= "";
                item.sube_datacenterno ??= 0;
                item.sube_eIskurNo ??= "";
                item.sube_eIskurTCNo ??= "";
                item.sube_eIskurSifre ??= "";
                item.sube_RusumOrani ??= 0.0;
                item.sube_emutabakatsubekodu ??= "";
                item.sube_eFaturaMukellefiyetTipi ??= 0;
                item.sube_eFaturaMukellefiyetKodu ??= "";
                item.sube_IKPortalEntegrasyon_fl ??= false;
                item.sube_idm_id ??= 0;
                item.sube_idm_service_user_id ??= 0;
            }

            // This call sits outside the try, so an exception while resolving the connection
            // string does not produce this action's 500 message.
            string connectionString = _connProv.GetCompanyConnectionString(dbKod);

            // Dapper binds each @name to the property of the same name on each list element.
            // Column and parameter lists must stay in the same order and match the SUBELER model's
            // property names.
            string sql = @"INSERT INTO SUBELER (
                Sube_Guid, Sube_DBCno, Sube_SpecRECno, Sube_iptal, Sube_fileid, Sube_hidden, Sube_kilitli, Sube_degisti, Sube_checksum, Sube_create_user, Sube_create_date, Sube_lastup_user, Sube_lastup_date, Sube_special1, Sube_special2, Sube_special3, Sube_MainProgramNo, Sube_VersionNo, Sube_MenuNo, Sube_MikroSpecial1, Sube_MikroSpecial2, Sube_MikroSpecial3, Sube_ExternalProgramType, Sube_ExternalProgramId, Sube_Hash, Sube_bag_firma, Sube_no, Sube_adi, Sube_kodu, Sube_MersisNo, sube_muhgrupkodu, sube_future, sube_Mn_muhfserino, sube_yetkili_email, sube_Cadde, sube_Mahalle, sube_Sokak, sube_Semt, sube_Apt_No, sube_Daire_No, sube_Posta_Kodu, sube_Ilce, sube_Il, sube_Ulke, sube_Adres_kodu, sube_gps_enlem, sube_gps_boylam, sube_TelUlkeKodu, sube_TelBolgekodu, sube_TelNo1, sube_TelNo2, sube_TelFaxno, sube_TelModem, sube_datacenterno, sube_eIskurNo, sube_eIskurTCNo, sube_eIskurSifre, sube_RusumOrani, sube_emutabakatsubekodu, sube_eFaturaMukellefiyetTipi, sube_eFaturaMukellefiyetKodu, sube_IKPortalEntegrasyon_fl, sube_idm_id, sube_idm_service_user_id
            ) VALUES (
                @Sube_Guid, @Sube_DBCno, @Sube_SpecRECno, @Sube_iptal, @Sube_fileid, @Sube_hidden, @Sube_kilitli, @Sube_degisti, @Sube_checksum, @Sube_create_user, @Sube_create_date, @Sube_lastup_user, @Sube_lastup_date, @Sube_special1, @Sube_special2, @Sube_special3, @Sube_MainProgramNo, @Sube_VersionNo, @Sube_MenuNo, @Sube_MikroSpecial1, @Sube_MikroSpecial2, @Sube_MikroSpecial3, @Sube_ExternalProgramType, @Sube_ExternalProgramId, @Sube_Hash, @Sube_bag_firma, @Sube_no, @Sube_adi, @Sube_kodu, @Sube_MersisNo, @sube_muhgrupkodu, @sube_future, @sube_Mn_muhfserino, @sube_yetkili_email, @sube_Cadde, @sube_Mahalle, @sube_Sokak, @sube_Semt, @sube_Apt_No, @sube_Daire_No, @sube_Posta_Kodu, @sube_Ilce, @sube_Il, @sube_Ulke, @sube_Adres_kodu, @sube_gps_enlem, @sube_gps_boylam, @sube_TelUlkeKodu, @sube_TelBolgekodu, @sube_TelNo1, @sube_TelNo2, @sube_TelFaxno, @sube_TelModem, @sube_datacenterno, @sube_eIskurNo, @sube_eIskurTCNo, @sube_eIskurSifre, @sube_RusumOrani, @sube_emutabakatsubekodu, @sube_eFaturaMukellefiyetTipi, @sube_eFaturaMukellefiyetKodu, @sube_IKPortalEntegrasyon_fl, @sube_idm_id, @sube_idm_service_user_id
            );";

            try
            {
                using var connection = new SqlConnection(connectionString);
                await connection.OpenAsync();

                // Dapper runs the statement once per list element and sums the affected rows. All
                // elements run in one transaction, so a failure partway keeps none of them.
                using var transaction = connection.BeginTransaction();
                int rowsAffected = await connection.ExecuteAsync(sql, subeler, transaction);
                // The commit runs only after every element has been executed. If an exception
                // occurs, the using disposes the uncommitted transaction before the catch returns.
                transaction.Commit();
                // The reported count is the sum of rows inserted across all elements.
                return Ok($"{rowsAffected} şube başarıyla eklendi.");
            }
            catch (Exception ex)
            {
                // Any SQL or connection error is reported as a 500 that includes the exception
                // message.
                return StatusCode(500, $"Dapper ile ekleme başarısız: {ex.Message}");
            }
        }

        /// <summary>
        /// Updates existing rows matched by Sube_Guid. It fills defaults only for fields the UPDATE
        /// writes unconditionally, then runs the statement once per element inside a single
        /// transaction.
        /// </summary>
        [HttpPost("update/{dbKod}/{terminalId}/{lisansNo}/{kullaniciAdi}/{sifre}")]
        public async Task<IActionResult> Update(
            string dbKod,
            int terminalId,
            string lisansNo,
            string kullaniciAdi,
            string sifre,
            [FromBody] List<SUBELER> subeler)
        {
            bool isValid = await _auth.ValidateAsync(dbKod, terminalId, lisansNo, kullaniciAdi, sifre);
            if (!isValid)
            {
                return Unauthorized("Yetkilendirme başarısız.");
            }
            if (subeler == null || !subeler.Any())
            {
                return BadRequest("Güncellenecek şube verisi bulunamadı.");
            }

            // Unlike Insert, this pass leaves the identity and bookkeeping fields from Sube_DBCno
            // through Sube_lastup_user unfilled; the UPDATE keeps the stored value of any of them
            // sent as null.
            foreach (var item in subeler)
            {
                // A null last-update date becomes now, so terminals pick the row up as changed.
                item.Sube_lastup_date ??= DateTime.Now;

                // Every field from here to the end of the loop is written by the UPDATE without
                // ISNULL. So a null sent for any of them stores the default given here, such as an
                // empty Sube_adi, and not the value already in the table.
                item.Sube_special1 ??= "";
                item.Sube_special2 ??= "";
                item.Sube_special3 ??= "";

                item.Sube_MainProgramNo ??= 0;
                item.Sube_VersionNo ??= "";
                item.Sube_MenuNo ??= "";
                item.Sube_MikroSpecial1 ??= "";
                item.Sube_MikroSpecial2 ??= "";
                item.Sube_MikroSpecial3 ??= "";

                item.Sube_ExternalProgramType ??= 0;
                item.Sube_ExternalProgramId ??= "";
                item.Sube_Hash ??= 0;

                item.Sube_bag_firma ??= 0;
                item.Sube_no ??= 0;

                item.Sube_adi ??= "";
                item.Sube_kodu ??= "";
                item.Sube_MersisNo ??= "";
                item.sube_muhgrupkodu ??= "";
                item.sube_future ??= false;

                item.sube_Mn_muhfserino ??= "";
                item.sube_yetkili_email ??= "";
                item.sube_Cadde ??= "";
                item.sube_Mahalle ??= "";
                item.sube_Sokak ??= "";
                item.sube_Semt ??= "";
                item.sube_Apt_No ??= "";
                item.sube_Daire_No ??= "";
                item.sube_Posta_Kodu ??= "";
                item.sube_Ilce ??= "";
                item.sube_Il ??= "";
                item.sube_Ulke ??= "";
                item.sube_Adres_kodu ??= "";
                item.sube_gps_enlem ??= 0.0;
                item.sube_gps_boylam ??= 0.0;
                item.sube_TelUlkeKodu ??= "";
                item.sube_TelBolgekodu ??= "";
                item.sube_TelNo1 ??= "";
                item.sube_TelNo2 ??= "";
                item.sube_TelFaxno ??= "";
                item.sube_TelModem ??= "";
                item.sube_datacenterno ??= 0;
                item.sube_eIskurNo ??= "";
                item.sube_eIskurTCNo ??= "";
                item.sube_eIskurSifre ??= "";
                item.sube_RusumOrani ??= 0.0;
                item.sube_emutabakatsubekodu ??= "";
                item.sube_eFaturaMukellefiyetTipi ??= 0;
                item.sube_eFaturaMukellefiyetKodu ??= "";
                item.sube_IKPortalEntegrasyon_fl ??= false;
                item.sube_idm_id ??= 0;
                item.sube_idm_service_user_id ??= 0;
            }

            // As in Insert, this runs outside the try, so an exception here is not turned into
            // this action's 500 response.
            string connectionString = _connProv.GetCompanyConnectionString(dbKod);

            // ISNULL makes a null parameter keep the column's current value for the leading
            // bookkeeping fields only. The WHERE on Sube_Guid means an element whose Guid matches
            // no row changes nothing and adds 0 to the count. For example, sending three elements
            // where one Guid is unknown reports 2.
            string sql = @"UPDATE SUBELER SET
                Sube_DBCno=ISNULL(@Sube_DBCno, Sube_DBCno), Sube_SpecRECno=ISNULL(@Sube_SpecRECno, Sube_SpecRECno), Sube_iptal=ISNULL(@Sube_iptal, Sube_iptal), Sube_fileid=ISNULL(@Sube_fileid, Sube_fileid), Sube_hidden=ISNULL(@Sube_hidden, Sube_hidden), Sube_kilitli=ISNULL(@Sube_kilitli, Sube_kilitli), Sube_degisti=ISNULL(@Sube_degisti, Sube_degisti), Sube_checksum=ISNULL(@Sube_checksum, Sube_checksum), Sube_create_user=ISNULL(@Sube_create_user, Sube_create_user), Sube_create_date=ISNULL(@Sube_create_date, Sube_create_date), Sube_lastup_user=ISNULL(@Sube_lastup_user, Sube_lastup_user), Sube_lastup_date=@Sube_lastup_date, Sube_special1=@Sube_special1, Sube_special2=@Sube_special2, Sube_special3=@Sube_special3, Sube_MainProgramNo=@Sube_MainProgramNo, Sube_VersionNo=@Sube_VersionNo, Sube_MenuNo=@Sube_MenuNo, Sube_MikroSpecial1=@Sube_MikroSpecial1, Sube_MikroSpecial2=@Sube_MikroSpecial2, Sube_MikroSpecial3=@Sube_MikroSpecial3, Sube_ExternalProgramType=@Sube_ExternalProgramType, Sube_ExternalProgramId=@Sube_ExternalProgramId, Sube_Hash=@Sube_Hash, Sube_bag_firma=@Sube_bag_firma, Sube_no=@Sube_no, Sube_adi=@Sube_adi, Sube_kodu=@Sube_kodu, Sube_MersisNo=@Sube_MersisNo, sube_muhgrupkodu=@sube_muhgrupkodu, sube_future=@sube_future, sube_Mn_muhfserino=@sube_Mn_muhfserino, sube_yetkili_email=@sube_yetkili_email, sube_Cadde=@sube_Cadde, sube_Mahalle=@sube_Mahalle, sube_Sokak=@sube_Sokak, sube_Semt=@sube_Semt, sube_Apt_No=@sube_Apt_No, sube_Daire_No=@sube_Daire_No, sube_Posta_Kodu=@sube_Posta_Kodu, sube_Ilce=@sube_Ilce, sube_Il=@sube_Il, sube_Ulke=@sube_Ulke, sube_Adres_kodu=@sube_Adres_kodu, sube_gps_enlem=@sube_gps_enlem, sube_gps_boylam=@sube_gps_boylam, sube_TelUlkeKodu=@sube_TelUlkeKodu, sube_TelBolgekodu=@sube_TelBolgekodu, sube_TelNo1=@sube_TelNo1, sube_TelNo2=@sube_TelNo2, sube_TelFaxno=@sube_TelFaxno, sube_TelModem=@sube_TelModem, sube_datacenterno=@sube_datacenterno, sube_eIskurNo=@sube_eIskurNo, sube_eIskurTCNo=@sube_eIskurTCNo, sube_eIskurSifre=@sube_eIskurSifre, sube_RusumOrani=@sube_RusumOrani, sube_emutabakatsubekodu=@sube_emutabakatsubekodu, sube_eFaturaMukellefiyetTipi=@sube_eFaturaMukellefiyetTipi, sube_eFaturaMukellefiyetKodu=@sube_eFaturaMukellefiyetKodu, sube_IKPortalEntegrasyon_fl=@sube_IKPortalEntegrasyon_fl, sube_idm_id=@sube_idm_id, sube_idm_service_user_id=@sube_idm_service_user_id
            WHERE Sube_Guid=@Sube_Guid;";

            try
            {
                using var connection = new SqlConnection(connectionString);
                await connection.OpenAsync();

                // One transaction covers every element, as in Insert, so a failure on any row
                // leaves none of the updates in place.
                using var transaction = connection.BeginTransaction();
                int rowsAffected = await connection.ExecuteAsync(sql, subeler, transaction);
                transaction.Commit();
                // The reported count is the sum of rows actually updated, which can be lower than
                // the number of elements sent.
                return Ok($"{rowsAffected} şube başarıyla güncellendi.");
            }
            catch (Exception ex)
            {
                // Errors are returned as a 500 carrying the exception message, mirroring Insert.
                return StatusCode(500, $"Dapper ile güncelleme başarısız: {ex.Message}");
            }
        }
    }
}
