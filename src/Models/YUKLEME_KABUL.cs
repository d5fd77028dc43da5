/*
 * Holds one record of nullable columns for DataSanitizer.Sanitize, which turns nulls into empty
 * strings, zeros, false or 1899-01-01 and stamps yk_fileid with the number TableNumberHelper
 * returns for "YUKLEME_KABUL".
 */
using System;
using System.Text.Json;
using System.ComponentModel.DataAnnotations;

namespace GarmeLor.Models
{
    public class YUKLEME_KABUL
    {
        /// <summary>
        /// Not nullable, so its boxed value is never null and Sanitize skips it; an unset Guid
        /// stays Guid.Empty.
        /// </summary>
        public Guid yk_Guid { get; set; }
        public short? yk_DBCno { get; set; }
        public int? yk_SpecRECno { get; set; }
        public bool? yk_iptal { get; set; }
        /// <summary>
        /// Sanitize overwrites this with the table number on every call, even when a value is
        /// already set.
        /// </summary>
        public short? yk_fileid { get; set; }
        public bool? yk_hidden { get; set; }
        public bool? yk_kilitli { get; set; }
        public bool? yk_degisti { get; set; }
        public int? yk_checksum { get; set; }
        public short? yk_create_user { get; set; }
        public DateTime? yk_create_date { get; set; }
        public short? yk_lastup_user { get; set; }
        /// <summary>
        /// A null here becomes DateTime.Now rather than 1899-01-01, because the name ends in
        /// "_lastup_date".
        /// </summary>
        public DateTime? yk_lastup_date { get; set; }
        public string yk_special1 { get; set; }
        public string yk_special2 { get; set; }
        public string yk_special3 { get; set; }
        public short? yk_MainProgramNo { get; set; }
        public string yk_VersionNo { get; set; }
        public string yk_MenuNo { get; set; }
        public string yk_MikroSpecial1 { get; set; }
        public string yk_MikroSpecial2 { get; set; }
        public string yk_MikroSpecial3 { get; set; }
        public byte? yk_ExternalProgramType { get; set; }
        public string yk_ExternalProgramId { get; set; }
        public long? yk_Hash { get; set; }
        public byte? yk_tipi { get; set; }
        public string yk_kodu { get; set; }
        public string yk_plaka { get; set; }
        public string yk_aciklama { get; set; }
        public DateTime? yk_tarihi { get; set; }
        public DateTime? yk_sevktarihi { get; set; }
    }
}
