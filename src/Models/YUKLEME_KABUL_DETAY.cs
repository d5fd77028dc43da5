/*
 * Holds one record with the same shared nullable columns and sanitizing rules as YUKLEME_KABUL,
 * plus its own fields; Sanitize stamps ykd_fileid with the table number looked up under
 * "YUKLEME_KABUL_DETAY".
 */
using System;
using System.Text.Json;
using System.ComponentModel.DataAnnotations;

namespace GarmeLor.Models
{
    public class YUKLEME_KABUL_DETAY
    {
        /// <summary>
        /// Not nullable, so Sanitize never touches it and an unset value stays Guid.Empty.
        /// </summary>
        public Guid ykd_Guid { get; set; }
        public short? ykd_DBCno { get; set; }
        public int? ykd_SpecRECno { get; set; }
        public bool? ykd_iptal { get; set; }
        public short? ykd_fileid { get; set; }
        public bool? ykd_hidden { get; set; }
        public bool? ykd_kilitli { get; set; }
        public bool? ykd_degisti { get; set; }
        public int? ykd_checksum { get; set; }
        public short? ykd_create_user { get; set; }
        public DateTime? ykd_create_date { get; set; }
        public short? ykd_lastup_user { get; set; }
        public DateTime? ykd_lastup_date { get; set; }
        public string ykd_special1 { get; set; }
        public string ykd_special2 { get; set; }
        public string ykd_special3 { get; set; }
        public short? ykd_MainProgramNo { get; set; }
        public string ykd_VersionNo { get; set; }
        public string ykd_MenuNo { get; set; }
        public string ykd_MikroSpecial1 { get; set; }
        public string ykd_MikroSpecial2 { get; set; }
        public string ykd_MikroSpecial3 { get; set; }
        public byte? ykd_ExternalProgramType { get; set; }
        public string ykd_ExternalProgramId { get; set; }
        public long? ykd_Hash { get; set; }
        public byte? ykd_tipi { get; set; }
        public string ykd_yukleme_kabul_kodu { get; set; }
        /// <summary>
        /// Unlike ykd_Guid this is nullable, so a null becomes Guid.Empty after sanitizing and can
        /// no longer be told apart from an explicit empty id.
        /// </summary>
        public Guid? ykd_siparis_uid { get; set; }
        /// <summary>
        /// A null quantity becomes 0.0, and the same holds for ykd_teslim_miktar.
        /// </summary>
        public double? ykd_miktar { get; set; }
        public string ykd_parti_kodu { get; set; }
        public int? ykd_lot_no { get; set; }
        public string ykd_aciklama { get; set; }
        public int? ykd_onaylayan_kullanici { get; set; }
        /// <summary>
        /// byte? fields such as this and ykd_tipi become (byte)0 when null.
        /// </summary>
        public byte? ykd_durumu { get; set; }
        public int? ykd_depono { get; set; }
        public double? ykd_teslim_miktar { get; set; }
        public int? ykd_sirano { get; set; }
    }
}
