/*
 * Holds one record with the shared nullable columns plus its own fields; DataSanitizer fills its
 * nulls by property type and stamps zyrt_fileid with the number looked up under
 * "ZIYARET_HAREKETLERI".
 */
using System;
using System.Text.Json;
using System.ComponentModel.DataAnnotations;

namespace GarmeLor.Models
{
    public class ZIYARET_HAREKETLERI
    {
        /// <summary>
        /// Not nullable, so Sanitize skips it and an unset value stays Guid.Empty.
        /// </summary>
        public Guid zyrt_Guid { get; set; }
        public short? zyrt_DBCno { get; set; }
        public int? zyrt_Spec_Rec_no { get; set; }
        public bool? zyrt_iptal { get; set; }
        /// <summary>
        /// Stamped after the null fill, so a null first becomes 0 and then the table number; a
        /// lookup result of 7, for example, leaves 7 here whatever was set before.
        /// </summary>
        public short? zyrt_fileid { get; set; }
        public bool? zyrt_hidden { get; set; }
        public bool? zyrt_kilitli { get; set; }
        public bool? zyrt_degisti { get; set; }
        public int? zyrt_checksum { get; set; }
        public short? zyrt_create_user { get; set; }
        public DateTime? zyrt_create_date { get; set; }
        public short? zyrt_lastup_user { get; set; }
        /// <summary>
        /// Only this date becomes DateTime.Now when null; zyrt_create_date, zyrt_bas_zamani and
        /// zyrt_bit_zamani become 1899-01-01 instead.
        /// </summary>
        public DateTime? zyrt_lastup_date { get; set; }
        public string zyrt_special1 { get; set; }
        public string zyrt_special2 { get; set; }
        public string zyrt_special3 { get; set; }
        public short? zyrt_MainProgramNo { get; set; }
        public string zyrt_VersionNo { get; set; }
        public string zyrt_MenuNo { get; set; }
        public string zyrt_MikroSpecial1 { get; set; }
        public string zyrt_MikroSpecial2 { get; set; }
        public string zyrt_MikroSpecial3 { get; set; }
        public byte? zyrt_ExternalProgramType { get; set; }
        public string zyrt_ExternalProgramId { get; set; }
        public long? zyrt_Hash { get; set; }
        public int? zyrt_firmano { get; set; }
        public int? zyrt_subeno { get; set; }
        public DateTime? zyrt_bas_zamani { get; set; }
        public DateTime? zyrt_bit_zamani { get; set; }
        public string zyrt_CariKodu { get; set; }
        public string zyrt_PersonelKodu { get; set; }
        /// <summary>
        /// A null flag becomes false, so after sanitizing a missing value reads the same as an
        /// explicit false.
        /// </summary>
        public bool? zyrt_tamamlandi_fl { get; set; }
        public int? zyrt_AdresNo { get; set; }
        public string zyrt_Yetkili_ismi { get; set; }
        public string zyrt_Aciklama { get; set; }
        public string zyrt_kodu { get; set; }
        public string zyrt_Sor_MrkKodu { get; set; }
        public string zyrt_ProjeKodu { get; set; }
        public string zyrt_bkm_evrak_seri { get; set; }
        public int? zyrt_bkm_evrak_sira { get; set; }
    }
}
