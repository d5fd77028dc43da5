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
    [ApiController]
    [Route("api/[controller]")]
    public class TRANSFER_IRSALIYELERIController : ControllerBase
    {
        private readonly IAuthenticationService _auth;
        private readonly IConnectionStringProvider _connProv;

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
            bool ok = await _auth.ValidateAsync(dbKod, terminalId, lisansNo, kullaniciAdi, sifre);
            if (!ok)
                return Unauthorized("Yetkilendirme başarısız.");

            if (pageNumber < 1) pageNumber = 1;
            if (pageSize < 1) pageSize = 1;
            if (pageSize > 1000) pageSize = 1000;

            try
            {
                // 1) Firma DB connection string
                var connStr = _connProv.GetCompanyConnectionString(dbKod);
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
                var deduped = allFiltered
                    .GroupBy(e => e.transirs_Guid)
                    .Select(g => g.OrderByDescending(x => x.transirs_lastup_date ?? x.transirs_create_date)
                                  .First())
                    .ToList();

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

                return Ok(result);
            }
            catch (Exception ex)
            {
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
            if (!valid)
                return Unauthorized("Yetkilendirme başarısız.");
            if (irsaliyeler == null || !irsaliyeler.Any())
                return BadRequest("Eklenecek veri bulunamadı.");



            foreach (var e in irsaliyeler)
            {
                e.transirs_Guid = e.transirs_Guid == Guid.Empty ? Guid.NewGuid() : e.transirs_Guid;
                
                e.transirs_DBCno = e.transirs_DBCno ?? (short?)0;
                e.transirs_SpecRECno = e.transirs_SpecRECno ?? (int?)0;

                // --- Diğer NULL olabilir alanlar ---
                e.transirs_iptal = e.transirs_iptal ?? false;
                e.transirs_fileid = e.transirs_fileid ?? (short?)0;
                e.transirs_hidden = e.transirs_hidden ?? false;
                e.transirs_kilitli = e.transirs_kilitli ?? false;
                e.transirs_degisti = e.transirs_degisti ?? false;
                e.transirs_checksum = e.transirs_checksum ?? (int?)0;
                e.transirs_create_user = e.transirs_create_user ?? (short?)0;
                e.transirs_create_date = e.transirs_create_date ?? new DateTime(1899, 1, 1);
                e.transirs_lastup_user = e.transirs_lastup_user ?? (short?)0;
                e.transirs_lastup_date = e.transirs_lastup_date ?? DateTime.Now;
                e.transirs_special1 ??= string.Empty;
                e.transirs_special2 ??= string.Empty;
                e.transirs_special3 ??= string.Empty;
                e.transirs_MainProgramNo = e.transirs_MainProgramNo ?? (short?)0;
                e.transirs_VersionNo ??= string.Empty;
                e.transirs_MenuNo ??= string.Empty;
                e.transirs_MikroSpecial1 ??= string.Empty;
                e.transirs_MikroSpecial2 ??= string.Empty;
                e.transirs_MikroSpecial3 ??= string.Empty;
                e.transirs_ExternalProgramType = e.transirs_ExternalProgramType ?? (byte?)0;
                e.transirs_ExternalProgramId ??= string.Empty;
                e.transirs_Hash = e.transirs_Hash ?? (long?)0;
                e.transirs_firmano = e.transirs_firmano ?? (int?)0;
                e.transirs_subeno = e.transirs_subeno ?? (int?)0;
                e.transirs_tarih = e.transirs_tarih ?? new DateTime(1899, 1, 1);
                e.transirs_evrakno_seri ??= string.Empty;
                e.transirs_evrakno_sira = e.transirs_evrakno_sira ?? (int?)0;
                e.transirs_satirno = e.transirs_satirno ?? (int?)0;
                e.transirs_belge_no ??= string.Empty;
                e.transirs_belge_tarih = e.transirs_belge_tarih ?? new DateTime(1899, 1, 1);
                e.transirs_talepcarikodu ??= string.Empty;
                e.transirs_talepcarigrupno = e.transirs_talepcarigrupno ?? (byte?)0;
                e.transirs_talepcariadresno = e.transirs_talepcariadresno ?? (int?)0;
                e.transirs_temincarikodu ??= string.Empty;
                e.transirs_temincarigrupno = e.transirs_temincarigrupno ?? (byte?)0;
                e.transirs_temincariadresno = e.transirs_temincariadresno ?? (int?)0;
                e.transirs_plasiyer_kodu ??= string.Empty;
                e.transirs_stok_kod ??= string.Empty;
                e.transirs_isk_mas1 = e.transirs_isk_mas1 ?? (byte?)0;
                e.transirs_isk_mas2 = e.transirs_isk_mas2 ?? (byte?)0;
                e.transirs_isk_mas3 = e.transirs_isk_mas3 ?? (byte?)0;
                e.transirs_isk_mas4 = e.transirs_isk_mas4 ?? (byte?)0;
                e.transirs_isk_mas5 = e.transirs_isk_mas5 ?? (byte?)0;
                e.transirs_isk_mas6 = e.transirs_isk_mas6 ?? (byte?)0;
                e.transirs_isk_mas7 = e.transirs_isk_mas7 ?? (byte?)0;
                e.transirs_isk_mas8 = e.transirs_isk_mas8 ?? (byte?)0;
                e.transirs_isk_mas9 = e.transirs_isk_mas9 ?? (byte?)0;
                e.transirs_isk_mas10 = e.transirs_isk_mas10 ?? (byte?)0;
                e.transirs_sat_iskmas1 = e.transirs_sat_iskmas1 ?? false;
                e.transirs_sat_iskmas2 = e.transirs_sat_iskmas2 ?? false;
                e.transirs_sat_iskmas3 = e.transirs_sat_iskmas3 ?? false;
                e.transirs_sat_iskmas4 = e.transirs_sat_iskmas4 ?? false;
                e.transirs_sat_iskmas5 = e.transirs_sat_iskmas5 ?? false;
                e.transirs_sat_iskmas6 = e.transirs_sat_iskmas6 ?? false;
                e.transirs_sat_iskmas7 = e.transirs_sat_iskmas7 ?? false;
                e.transirs_sat_iskmas8 = e.transirs_sat_iskmas8 ?? false;
                e.transirs_sat_iskmas9 = e.transirs_sat_iskmas9 ?? false;
                e.transirs_sat_iskmas10 = e.transirs_sat_iskmas10 ?? false;
                e.transirs_paket_kodu ??= string.Empty;
                e.transirs_har_doviz_cinsi = e.transirs_har_doviz_cinsi ?? (byte?)0;
                e.transirs_har_doviz_kuru = e.transirs_har_doviz_kuru ?? (double?)0;
                e.transirs_alt_doviz_kuru = e.transirs_alt_doviz_kuru ?? (double?)0;
                e.transirs_stok_doviz_cinsi = e.transirs_stok_doviz_cinsi ?? (byte?)0;
                e.transirs_stok_doviz_kuru = e.transirs_stok_doviz_kuru ?? (double?)0;
                e.transirs_miktar = e.transirs_miktar ?? (double?)0;
                e.transirs_miktar2 = e.transirs_miktar2 ?? (double?)0;
                e.transirs_birim_pntr = e.transirs_birim_pntr ?? (byte?)0;
                e.transirs_birimfiyati = e.transirs_birimfiyati ?? (double?)0;
                e.transirs_tutar = e.transirs_tutar ?? (double?)0;
                e.transirs_iskonto1 = e.transirs_iskonto1 ?? (double?)0;
                e.transirs_iskonto2 = e.transirs_iskonto2 ?? (double?)0;
                e.transirs_iskonto3 = e.transirs_iskonto3 ?? (double?)0;
                e.transirs_iskonto4 = e.transirs_iskonto4 ?? (double?)0;
                e.transirs_iskonto5 = e.transirs_iskonto5 ?? (double?)0;
                e.transirs_iskonto6 = e.transirs_iskonto6 ?? (double?)0;
                e.transirs_masraf1 = e.transirs_masraf1 ?? (double?)0;
                e.transirs_masraf2 = e.transirs_masraf2 ?? (double?)0;
                e.transirs_masraf3 = e.transirs_masraf3 ?? (double?)0;
                e.transirs_masraf4 = e.transirs_masraf4 ?? (double?)0;
                e.transirs_vergi_pntr = e.transirs_vergi_pntr ?? (byte?)0;
                e.transirs_vergi = e.transirs_vergi ?? (double?)0;
                e.transirs_masraf_vergi_pntr = e.transirs_masraf_vergi_pntr ?? (byte?)0;
                e.transirs_masraf_vergi = e.transirs_masraf_vergi ?? (double?)0;
                e.transirs_netagirlik = e.transirs_netagirlik ?? (double?)0;
                e.transirs_odeme_op = e.transirs_odeme_op ?? (int?)0;
                e.transirs_aciklama ??= string.Empty;
                e.transirs_sip_uid = e.transirs_sip_uid ?? Guid.Empty;
                e.transirs_malkbl_sevk_tarihi = e.transirs_malkbl_sevk_tarihi ?? new DateTime(1899, 1, 1);
                e.transirs_cari_srm_merkezi ??= string.Empty;
                e.transirs_stok_srm_merkezi ??= string.Empty;
                e.transirs_vergisiz_fl = e.transirs_vergisiz_fl ?? false;
                e.transirs_maliyet_ana = e.transirs_maliyet_ana ?? (double?)0;
                e.transirs_maliyet_alternatif = e.transirs_maliyet_alternatif ?? (double?)0;
                e.transirs_maliyet_orjinal = e.transirs_maliyet_orjinal ?? (double?)0;
                e.transirs_parti_kodu ??= string.Empty;
                e.transirs_lot_no = e.transirs_lot_no ?? (int?)0;
                e.transirs_proje_kodu ??= string.Empty;
                e.transirs_otv_pntr = e.transirs_otv_pntr ?? (byte?)0;
                e.transirs_otv_vergi = e.transirs_otv_vergi ?? (double?)0;
                e.transirs_brutagirlik = e.transirs_brutagirlik ?? (double?)0;
                e.transirs_otvtutari = e.transirs_otvtutari ?? (double?)0;
                e.transirs_otvvergisiz_fl = e.transirs_otvvergisiz_fl ?? false;
                e.transirs_oiv_pntr = e.transirs_oiv_pntr ?? (byte?)0;
                e.transirs_oiv_tutar = e.transirs_oiv_tutar ?? (double?)0;
                e.transirs_oiv_vergi = e.transirs_oiv_vergi ?? (double?)0;
                e.transirs_oivvergisiz_fl = e.transirs_oivvergisiz_fl ?? false;
                e.transirs_fiyatlisteno = e.transirs_fiyatlisteno ?? (int?)0;
                e.transirs_talepkomfat_uid = e.transirs_talepkomfat_uid ?? Guid.Empty;
                e.transirs_teminkomfat_uid = e.transirs_teminkomfat_uid ?? Guid.Empty;
                
                }
            var connStr = _connProv.GetCompanyConnectionString(dbKod);
            var props = typeof(TRANSFER_IRSALIYELERI).GetProperties();
            var columns = string.Join(", ", props.Select(p => $"[{p.Name}]"));
            var parameters = string.Join(", ", props.Select(p => $"@{p.Name}"));
            string sql = $"INSERT INTO TRANSFER_IRSALIYELERI ({columns}) VALUES ({parameters});";
            try
            {
                await using var connection = new Microsoft.Data.SqlClient.SqlConnection(connStr);
                await connection.OpenAsync(); // İlk olarak bağlantı açılıyor
                using var transaction = connection.BeginTransaction();
                var affected = await connection.ExecuteAsync(sql, irsaliyeler, transaction);
                transaction.Commit();
                return Ok($"{affected} kaydet başarıyla eklendi.");
            }
            catch (Exception ex)
            {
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
            if (!valid)
                return Unauthorized("Yetkilendirme başarısız.");
            if (irsaliyeler == null || !irsaliyeler.Any())
                return BadRequest("Güncellenecek veri bulunamadı.");

            foreach (var e in irsaliyeler)
            {
                // --- Diğer NULL olabilir alanlar ---
                e.transirs_lastup_date = e.transirs_lastup_date ?? DateTime.Now;
                e.transirs_special1 ??= string.Empty;
                e.transirs_special2 ??= string.Empty;
                e.transirs_special3 ??= string.Empty;
                e.transirs_MainProgramNo = e.transirs_MainProgramNo ?? (short?)0;
                e.transirs_VersionNo ??= string.Empty;
                e.transirs_MenuNo ??= string.Empty;
                e.transirs_MikroSpecial1 ??= string.Empty;
                e.transirs_MikroSpecial2 ??= string.Empty;
                e.transirs_MikroSpecial3 ??= string.Empty;
                e.transirs_ExternalProgramType = e.transirs_ExternalProgramType ?? (byte?)0;
                e.transirs_ExternalProgramId ??= string.Empty;
                e.transirs_Hash = e.transirs_Hash ?? (long?)0;
                e.transirs_firmano = e.transirs_firmano ?? (int?)0;
                e.transirs_subeno = e.transirs_subeno ?? (int?)0;
                e.transirs_tarih = e.transirs_tarih ?? new DateTime(1899, 1, 1);
                e.transirs_evrakno_seri ??= string.Empty;
                e.transirs_evrakno_sira = e.transirs_evrakno_sira ?? (int?)0;
                e.transirs_satirno = e.transirs_satirno ?? (int?)0;
                e.transirs_belge_no ??= string.Empty;
                e.transirs_belge_tarih = e.transirs_belge_tarih ?? new DateTime(1899, 1, 1);
                e.transirs_talepcarikodu ??= string.Empty;
                e.transirs_talepcarigrupno = e.transirs_talepcarigrupno ?? (byte?)0;
                e.transirs_talepcariadresno = e.transirs_talepcariadresno ?? (int?)0;
                e.transirs_temincarikodu ??= string.Empty;
                e.transirs_temincarigrupno = e.transirs_temincarigrupno ?? (byte?)0;
                e.transirs_temincariadresno = e.transirs_temincariadresno ?? (int?)0;
                e.transirs_plasiyer_kodu ??= string.Empty;
                e.transirs_stok_kod ??= string.Empty;
                e.transirs_isk_mas1 = e.transirs_isk_mas1 ?? (byte?)0;
                e.transirs_isk_mas2 = e.transirs_isk_mas2 ?? (byte?)0;
                e.transirs_isk_mas3 = e.transirs_isk_mas3 ?? (byte?)0;
                e.transirs_isk_mas4 = e.transirs_isk_mas4 ?? (byte?)0;
                e.transirs_isk_mas5 = e.transirs_isk_mas5 ?? (byte?)0;
                e.transirs_isk_mas6 = e.transirs_isk_mas6 ?? (byte?)0;
                e.transirs_isk_mas7 = e.transirs_isk_mas7 ?? (byte?)0;
                e.transirs_isk_mas8 = e.transirs_isk_mas8 ?? (byte?)0;
                e.transirs_isk_mas9 = e.transirs_isk_mas9 ?? (byte?)0;
                e.transirs_isk_mas10 = e.transirs_isk_mas10 ?? (byte?)0;
                e.transirs_sat_iskmas1 = e.transirs_sat_iskmas1 ?? false;
                e.transirs_sat_iskmas2 = e.transirs_sat_iskmas2 ?? false;
                e.transirs_sat_iskmas3 = e.transirs_sat_iskmas3 ?? false;
                e.transirs_sat_iskmas4 = e.transirs_sat_iskmas4 ?? false;
                e.transirs_sat_iskmas5 = e.transirs_sat_iskmas5 ?? false;
                e.transirs_sat_iskmas6 = e.transirs_sat_iskmas6 ?? false;
                e.transirs_sat_iskmas7 = e.transirs_sat_iskmas7 ?? false;
                e.transirs_sat_iskmas8 = e.transirs_sat_iskmas8 ?? false;
                e.transirs_sat_iskmas9 = e.transirs_sat_iskmas9 ?? false;
                e.transirs_sat_iskmas10 = e.transirs_sat_iskmas10 ?? false;
                e.transirs_paket_kodu ??= string.Empty;
                e.transirs_har_doviz_cinsi = e.transirs_har_doviz_cinsi ?? (byte?)0;
                e.transirs_har_doviz_kuru = e.transirs_har_doviz_kuru ?? (double?)0;
                e.transirs_alt_doviz_kuru = e.transirs_alt_doviz_kuru ?? (double?)0;
                e.transirs_stok_doviz_cinsi = e.transirs_stok_doviz_cinsi ?? (byte?)0;
                e.transirs_stok_doviz_kuru = e.transirs_stok_doviz_kuru ?? (double?)0;
                e.transirs_miktar = e.transirs_miktar ?? (double?)0;
                e.transirs_miktar2 = e.transirs_miktar2 ?? (double?)0;
                e.transirs_birim_pntr = e.transirs_birim_pntr ?? (byte?)0;
                e.transirs_birimfiyati = e.transirs_birimfiyati ?? (double?)0;
                e.transirs_tutar = e.transirs_tutar ?? (double?)0;
                e.transirs_iskonto1 = e.transirs_iskonto1 ?? (double?)0;
                e.transirs_iskonto2 = e.transirs_iskonto2 ?? (double?)0;
                e.transirs_iskonto3 = e.transirs_iskonto3 ?? (double?)0;
                e.transirs_iskonto4 = e.transirs_iskonto4 ?? (double?)0;
                e.transirs_iskonto5 = e.transirs_iskonto5 ?? (double?)0;
                e.transirs_iskonto6 = e.transirs_iskonto6 ?? (double?)0;
                e.transirs_masraf1 = e.transirs_masraf1 ?? (double?)0;
                e.transirs_masraf2 = e.transirs_masraf2 ?? (double?)0;
                e.transirs_masraf3 = e.transirs_masraf3 ?? (double?)0;
                e.transirs_masraf4 = e.transirs_masraf4 ?? (double?)0;
                e.transirs_vergi_pntr = e.transirs_vergi_pntr ?? (byte?)0;
                e.transirs_vergi = e.transirs_vergi ?? (double?)0;
                e.transirs_masraf_vergi_pntr = e.transirs_masraf_vergi_pntr ?? (byte?)0;
                e.transirs_masraf_vergi = e.transirs_masraf_vergi ?? (double?)0;
                e.transirs_netagirlik = e.transirs_netagirlik ?? (double?)0;
                e.transirs_odeme_op = e.transirs_odeme_op ?? (int?)0;
                e.transirs_aciklama ??= string.Empty;
                e.transirs_sip_uid = e.transirs_sip_uid ?? Guid.Empty;
                e.transirs_malkbl_sevk_tarihi = e.transirs_malkbl_sevk_tarihi ?? new DateTime(1899, 1, 1);
                e.transirs_cari_srm_merkezi ??= string.Empty;
                e.transirs_stok_srm_merkezi ??= string.Empty;
                e.transirs_vergisiz_fl = e.transirs_vergisiz_fl ?? false;
                e.transirs_maliyet_ana = e.transirs_maliyet_ana ?? (double?)0;
                e.transirs_maliyet_alternatif = e.transirs_maliyet_alternatif ?? (double?)0;
                e.transirs_maliyet_orjinal = e.transirs_maliyet_orjinal ?? (double?)0;
                e.transirs_parti_kodu ??= string.Empty;
                e.transirs_lot_no = e.transirs_lot_no ?? (int?)0;
                e.transirs_proje_kodu ??= string.Empty;
                e.transirs_otv_pntr = e.transirs_otv_pntr ?? (byte?)0;
                e.transirs_otv_vergi = e.transirs_otv_vergi ?? (double?)0;
                e.transirs_brutagirlik = e.transirs_brutagirlik ?? (double?)0;
                e.transirs_otvtutari = e.transirs_otvtutari ?? (double?)0;
                e.transirs_otvvergisiz_fl = e.transirs_otvvergisiz_fl ?? false;
                e.transirs_oiv_pntr = e.transirs_oiv_pntr ?? (byte?)0;
                e.transirs_oiv_tutar = e.transirs_oiv_tutar ?? (double?)0;
                e.transirs_oiv_vergi = e.transirs_oiv_vergi ?? (double?)0;
                e.transirs_oivvergisiz_fl = e.transirs_oivvergisiz_fl ?? false;
                e.transirs_fiyatlisteno = e.transirs_fiyatlisteno ?? (int?)0;
                e.transirs_talepkomfat_uid = e.transirs_talepkomfat_uid ?? Guid.Empty;
                e.transirs_teminkomfat_uid = e.transirs_teminkomfat_uid ?? Guid.Empty;
            }

            var connStr = _connProv.GetCompanyConnectionString(dbKod);
            var updateCols = string.Join(", ", typeof(TRANSFER_IRSALIYELERI).GetProperties()
                .Where(p => p.Name != "transirs_Guid").Select(p => $"[{p.Name}]=ISNULL(@{p.Name}, [{p.Name}])"));
            string sql = $"UPDATE TRANSFER_IRSALIYELERI SET {updateCols} WHERE transirs_Guid=@transirs_Guid;";

            try
            {
                await using var connection = new Microsoft.Data.SqlClient.SqlConnection(connStr);
                await connection.OpenAsync();
                using var transaction = connection.BeginTransaction();
                var affected = await connection.ExecuteAsync(sql, irsaliyeler, transaction);
                transaction.Commit();
                return Ok($"{affected} kaydet başarıyla güncellendi.");
            }
            catch (Exception ex)
            {
                return StatusCode(500, "Dapper ile güncelleme başarısız: " + ex.Message);
            }
        }

    }
}
