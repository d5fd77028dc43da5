/*
 * Exposes a POST endpoint at api/Sayim/SaveSayim that records one count line sent as a
 * SayimTablosu body. The request first passes a user check against MBTKULLANICILAR, then a
 * terminal license check against MBTTERMINALLER, each on its own short-lived connection. When both
 * pass, a single connection and transaction read the highest line number for the document's date,
 * depot and document number and assign the next one. It then inserts the row into SAYIM_SONUCLARI
 * and, through InsertIntoAdresSayimTablosu, a matching row into MBTSAYIMLAR, so both inserts
 * commit together or not at all.
 */
using GarmeLor.Models;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Configuration;
using System;
using System.Data.SqlClient;
using System.Threading.Tasks;

namespace GarmeLor.Controllers
{
    [ApiController]
    [Route("api/[controller]")]
    public class SayimController : ControllerBase
    {
        /// <summary>
        /// Read once in the constructor; every method builds its own SqlConnection from this string
        /// instead of sharing one connection object.
        /// </summary>
        private readonly string _connectionString;

        // Constructor
        public SayimController(IConfiguration configuration)
        {
            // Takes the "DefaultConnection" entry from the ConnectionStrings section of
            // configuration.
            _connectionString = configuration.GetConnectionString("DefaultConnection");
        }

        // Kullanıcı doğrulama
        private async Task<bool> ValidateUserAsync(string username, string password)
        {
            // Only SqlException is caught, so a database failure here returns false and SaveSayim
            // reports it as invalid credentials (401) rather than as a server error.
            try
            {
                using (SqlConnection conn = new SqlConnection(_connectionString))
                {
                    // COUNT(1) always yields exactly one row, so the int cast below always has a
                    // value. The result is true only for an active row whose name and password
                    // both equal the supplied values.
                    string query = "SELECT COUNT(1) FROM MBTKULLANICILAR WHERE KULLANICIADI = @username AND SIFRE = @password AND AKTIF = 1";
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

        /// <summary>
        /// Same pattern as ValidateUserAsync. Both the terminal number and its license number must
        /// match a single active row.
        /// </summary>
        private async Task<bool> ValidateTerminalAsync(string terminalNo, string terminalLisansNumarasi)
        {
            try
            {
                using (SqlConnection conn = new SqlConnection(_connectionString))
                {
                    // WITH(NOLOCK) reads without taking shared locks, so this check does not wait
                    // behind open transactions on MBTTERMINALLER.
                    string query = "SELECT COUNT(1) FROM MBTTERMINALLER WITH(NOLOCK) WHERE TERMINALNO = @terminalNo AND LISANSNO=@terminalLisansNumarasi AND AKTIF=1";
                    SqlCommand cmd = new SqlCommand(query, conn);
                    cmd.Parameters.AddWithValue("@terminalNo", terminalNo);
                    cmd.Parameters.AddWithValue("@terminalLisansNumarasi", terminalLisansNumarasi);
                    await conn.OpenAsync();

                    int terminalCount = (int)await cmd.ExecuteScalarAsync();
                    return terminalCount > 0;
                }
            }
            catch (SqlException)
            {
                return false;
            }
        }

        // Sayım kaydetme
        [HttpPost("SaveSayim")]
        public async Task<IActionResult> SaveSayim([FromBody] SayimTablosu sayim)
        {
            // A missing body returns 400 before any database work is done.
            if (sayim == null)
            {
                return BadRequest("Sayım verisi eksik.");
            }

            // Kullanıcı doğrulama
            bool isValid = await ValidateUserAsync(sayim.Username, sayim.Password);
            // The terminal check runs only after the user check passes, and both finish before the
            // save transaction starts, so neither check is inside it.
            if (!isValid)
            {
                return Unauthorized("Geçersiz kullanıcı adı veya şifre.");
            }

            // Terminal doğrulama
            bool terminalValid = await ValidateTerminalAsync(sayim.TerminalNo, sayim.TerminalLisansNumarasi);
            if (!terminalValid)
            {
                return Unauthorized("Geçersiz Terminal Lisansı.");
            }


            // SQL sorgusu
            string query = "INSERT INTO SAYIM_SONUCLARI (sym_Guid,sym_fileid, sym_tarihi, sym_depono, sym_evrakno, sym_satirno, sym_Stokkodu, sym_miktar1, sym_miktar2, sym_miktar3, sym_miktar4, sym_miktar5, sym_birim_pntr, sym_barkod, sym_renkno, sym_bedenno, sym_parti_kodu, sym_lot_no, sym_serino,sym_SpecRECno,sym_iptal,sym_hidden,sym_kilitli,sym_degisti,sym_checksum,sym_create_user,sym_lastup_user,sym_lastup_date,sym_special1,sym_special2,sym_special3,sym_reyonkodu,sym_koridorkodu,sym_rafkodu) " +
                           "VALUES ( @sym_Guid,28, @sym_tarihi, @sym_depono, @sym_evrakno, @sym_satirno, @sym_Stokkodu, @sym_miktar1, @sym_miktar2, @sym_miktar3, @sym_miktar4, @sym_miktar5, @sym_birimpntr, @sym_barkod, @sym_renkno, @sym_bedenno, @sym_parti_kodu, @sym_lot_no, @sym_serino,@sym_SpecRECno,@sym_iptal,@sym_hidden,@sym_kilitli,@sym_degisti,@sym_checksum,@sym_create_user,@sym_lastup_user,@sym_lastup_date,@sym_special1,@sym_special2,@sym_special3,@sym_reyonkodu,@sym_koridorkodu,@sym_rafkodu)";

            // sym_fileid is written as the literal 28 in the VALUES list, so any sym_fileid the
            // client sends is not stored. Only SqlException is caught here, and its message is
            // returned in the 500 body.
            try
            {
                using (SqlConnection conn = new SqlConnection(_connectionString))
                {
                    // The connection must be open before BeginTransaction can be called.
                    await conn.OpenAsync();
                    // Satır no okuma ve iki INSERT tek transaction'da; UPDLOCK, HOLDLOCK aynı evrakı
                    // kaydeden eşzamanlı isteği commit'e kadar bekletir.
                    using SqlTransaction transaction = conn.BeginTransaction();

                    // 1) Maks satır no'yu alalım (sym_tarihi, sym_depono, sym_evrakno filtresiyle)
                    string getMaxRowNoQuery =
                        "SELECT ISNULL(MAX(sym_satirno), 0) " +
                        "FROM SAYIM_SONUCLARI WITH (UPDLOCK, HOLDLOCK) " +
                        "WHERE sym_tarihi = @sym_tarihi " +
                        "AND sym_depono = @sym_depono " +
                        "AND sym_evrakno = @sym_evrakno";

                    // Each command on this connection must be given the transaction. SqlClient
                    // refuses to run a command without it while a local transaction is pending.
                    SqlCommand getMaxCmd = new SqlCommand(getMaxRowNoQuery, conn, transaction);
                    getMaxCmd.Parameters.AddWithValue("@sym_tarihi", sayim.sym_tarihi);
                    getMaxCmd.Parameters.AddWithValue("@sym_depono", sayim.sym_depono);
                    getMaxCmd.Parameters.AddWithValue("@sym_evrakno", sayim.sym_evrakno);

                    // Mevcut maksimum satır no'yu al
                    int maxRowNo = (int)await getMaxCmd.ExecuteScalarAsync();

                    // 2) Bir sonraki satır no'yu sym_satirno'ya ata
                    sayim.sym_satirno = maxRowNo + 1;

                    // 3) INSERT işlemine geçiliyor
                    SqlCommand cmd = new SqlCommand(query, conn, transaction);
                    cmd.Parameters.AddWithValue("@sym_Guid", sayim.sym_Guid);
                    cmd.Parameters.AddWithValue("@sym_tarihi", sayim.sym_tarihi);
                    cmd.Parameters.AddWithValue("@sym_depono", sayim.sym_depono);
                    cmd.Parameters.AddWithValue("@sym_evrakno", sayim.sym_evrakno);
                    cmd.Parameters.AddWithValue("@sym_satirno", sayim.sym_satirno);
                    cmd.Parameters.AddWithValue("@sym_Stokkodu", sayim.sym_Stokkodu);
                    cmd.Parameters.AddWithValue("@sym_miktar1", sayim.sym_miktar1);
                    cmd.Parameters.AddWithValue("@sym_miktar2", sayim.sym_miktar2);
                    cmd.Parameters.AddWithValue("@sym_miktar3", sayim.sym_miktar3);
                    cmd.Parameters.AddWithValue("@sym_miktar4", sayim.sym_miktar4);
                    cmd.Parameters.AddWithValue("@sym_miktar5", sayim.sym_miktar5);
                    // The parameter is named @sym_birimpntr but fills the column sym_birim_pntr,
                    // matching its position in the VALUES list.
                    cmd.Parameters.AddWithValue("@sym_birimpntr", sayim.sym_birimpntr);
                    cmd.Parameters.AddWithValue("@sym_barkod", sayim.sym_barkod);
                    cmd.Parameters.AddWithValue("@sym_renkno", sayim.sym_renkno);
                    cmd.Parameters.AddWithValue("@sym_bedenno", sayim.sym_bedenno);
                    cmd.Parameters.AddWithValue("@sym_parti_kodu", sayim.sym_parti_kodu);
                    cmd.Parameters.AddWithValue("@sym_lot_no", sayim.sym_lot_no);
                    cmd.Parameters.AddWithValue("@sym_serino", sayim.sym_serino);

                    // Ek alanlar için varsayılan değerler
                    cmd.Parameters.AddWithValue("@sym_SpecRECno", 0);
                    // These flag and checksum columns are always written as 0 for rows inserted
                    // through this endpoint.
                    cmd.Parameters.AddWithValue("@sym_iptal", 0);
                    cmd.Parameters.AddWithValue("@sym_hidden", 0);
                    cmd.Parameters.AddWithValue("@sym_kilitli", 0);
                    cmd.Parameters.AddWithValue("@sym_degisti", 0);
                    cmd.Parameters.AddWithValue("@sym_checksum", 0);
                    // The validated user name is stored as both the creating user and the
                    // last-updating user.
                    cmd.Parameters.AddWithValue("@sym_create_user", sayim.Username);
                    cmd.Parameters.AddWithValue("@sym_lastup_user", sayim.Username);
                    // Sent as local server time formatted as a "yyyy-MM-dd HH:mm:ss" string, not
                    // as a DateTime. SQL Server converts it to the column's type.
                    cmd.Parameters.AddWithValue("@sym_lastup_date", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                    // sym_special1 and sym_special2 are fixed text markers. sym_special3 stores
                    // the terminal number that passed validation.
                    cmd.Parameters.AddWithValue("@sym_special1", "MIROLIA");
                    cmd.Parameters.AddWithValue("@sym_special2", "API");
                    cmd.Parameters.AddWithValue("@sym_special3", sayim.TerminalNo);
                    // The aisle, corridor and shelf code columns get empty strings, not NULL.
                    cmd.Parameters.AddWithValue("@sym_reyonkodu", "");
                    cmd.Parameters.AddWithValue("@sym_koridorkodu", "");
                    cmd.Parameters.AddWithValue("@sym_rafkodu", "");

                    await cmd.ExecuteNonQueryAsync();

                    // MBTSAYIMLAR TABLOSUNA DA KAYIT ATILMALI.

                    await InsertIntoAdresSayimTablosu(conn, transaction, sayim);
                    // Commit runs only after both inserts succeed. If either one throws, the using
                    // declaration disposes the transaction uncommitted, which rolls both inserts
                    // back.
                    transaction.Commit();
                }

                // The success response is returned only after the commit.
                return Ok("Sayım başarıyla kaydedildi.");
            }
            catch (SqlException ex)
            {
                // Veritabanı hatalarını yönetin
                return StatusCode(500, $"Veritabanı hatası: {ex.Message}");
            }
        }

        // AdresSayimTablosu'na kayıt ekleme
        private async Task InsertIntoAdresSayimTablosu(SqlConnection conn, SqlTransaction transaction, SayimTablosu sayim)
        {
            // Builds the MBTSAYIMLAR row from the same request. EVRAKSIRA takes sym_evrakno,
            // SIRANO takes the line number just assigned, and BAGLISATIRID takes sym_Guid, which
            // ties this row to the SAYIM_SONUCLARI row. MIKTAR takes only sym_miktar1.
            string query = "INSERT INTO MBTSAYIMLAR (TERMINALNO, KULLANICIADI, EVRAKSERI, EVRAKSIRA, TARIH, KAYITZAMANI, " +
                           "GUNCELLEMEZAMANI, DEPONO, STOKKODU, PARTIKODU, LOTNO, SERINUMARASI, MIKTAR, SIRANO, BAGLISATIRID, ADRESKODU, OKUTULANBARKOD, " +
                           "TAKIPNOANA, TAKIPNO, EVRAKTIPI, GIRISCIKISTIPI, NORMALIADE, AKTIF, BEDENKODU, BEDENNUMARASI, ONAY, BARKODTEK, PALETNO) " +
                           "VALUES (@TERMINALNO, @KULLANICIADI, @EVRAKSERI, @EVRAKSIRA, @TARIH, @KAYITZAMANI, " +
                           "@GUNCELLEMEZAMANI, @DEPONO, @STOKKODU, @PARTIKODU, @LOTNO, @SERINUMARASI, @MIKTAR, @SIRANO, @BAGLISATIRID, @ADRESKODU, @OKUTULANBARKOD, " +
                           "@TAKIPNOANA, @TAKIPNO, @EVRAKTIPI, @GIRISCIKISTIPI, @NORMALIADE, @AKTIF, @BEDENKODU, @BEDENNUMARASI, @ONAY, @BARKODTEK, @PALETNO)";

            // The caller's open connection and transaction are passed in. This method neither
            // opens nor commits, so its insert succeeds or rolls back together with the first
            // insert.
            SqlCommand cmd = new SqlCommand(query, conn, transaction);

            cmd.Parameters.AddWithValue("@TERMINALNO", sayim.TerminalNo);
            cmd.Parameters.AddWithValue("@KULLANICIADI", sayim.Username);
            // Document series and type are fixed values ("E" and "SAYIM") for every row from this
            // endpoint.
            cmd.Parameters.AddWithValue("@EVRAKSERI", "E");
            cmd.Parameters.AddWithValue("@EVRAKSIRA", sayim.sym_evrakno);
            cmd.Parameters.AddWithValue("@TARIH", sayim.sym_tarihi);
            // The two timestamps come from separate DateTime.Now calls. They normally match, but
            // can differ by a second if a second boundary falls between the calls.
            cmd.Parameters.AddWithValue("@KAYITZAMANI", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
            cmd.Parameters.AddWithValue("@GUNCELLEMEZAMANI", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
            cmd.Parameters.AddWithValue("@DEPONO", sayim.sym_depono);
            cmd.Parameters.AddWithValue("@STOKKODU", sayim.sym_Stokkodu);
            cmd.Parameters.AddWithValue("@PARTIKODU", sayim.sym_parti_kodu);
            cmd.Parameters.AddWithValue("@LOTNO", sayim.sym_lot_no);
            cmd.Parameters.AddWithValue("@SERINUMARASI", sayim.sym_serino);
            cmd.Parameters.AddWithValue("@MIKTAR", sayim.sym_miktar1);
            cmd.Parameters.AddWithValue("@SIRANO", sayim.sym_satirno);
            cmd.Parameters.AddWithValue("@BAGLISATIRID", sayim.sym_Guid);
            cmd.Parameters.AddWithValue("@ADRESKODU", sayim.AdresKodu);
            cmd.Parameters.AddWithValue("@OKUTULANBARKOD", sayim.OkutulanBarkod);
            cmd.Parameters.AddWithValue("@TAKIPNOANA", sayim.MiroliaTakipNoAna);
            cmd.Parameters.AddWithValue("@TAKIPNO", sayim.TakipNo);
            cmd.Parameters.AddWithValue("@EVRAKTIPI", "SAYIM");
            cmd.Parameters.AddWithValue("@GIRISCIKISTIPI", "");
            cmd.Parameters.AddWithValue("@NORMALIADE", "NORMAL"); // Varsayılan olarak "NORMAL" belirlenebilir.
            cmd.Parameters.AddWithValue("@AKTIF", 1); // Aktif olarak kabul edelim.
            // The size columns get an explicit DBNull.Value, so they are stored as NULL and not as
            // empty strings.
            cmd.Parameters.AddWithValue("@BEDENKODU", DBNull.Value); // Beden bilgileri gerekli değilse null atanabilir.
            cmd.Parameters.AddWithValue("@BEDENNUMARASI", DBNull.Value);
            cmd.Parameters.AddWithValue("@ONAY", 1); // Onay durumu 1 kabul edilebilir.
            // BarkodTek is a string in SayimTablosu and is passed through unchanged.
            cmd.Parameters.AddWithValue("@BARKODTEK", sayim.BarkodTek);
            cmd.Parameters.AddWithValue("@PALETNO", 1); // Varsayılan paletno.

            await cmd.ExecuteNonQueryAsync();
        }
    }
}
