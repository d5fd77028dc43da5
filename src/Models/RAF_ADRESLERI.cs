/*
 * Declares a mutable data class of public auto-properties with no logic; apart from ra_Guid every
 * property is nullable, and the block from ra_DBCno through ra_Hash uses the same suffixes as the
 * other model classes.
 */
using System;

namespace GarmeLor.Models
{
    public class RAF_ADRESLERI
    {
        public System.Guid ra_Guid { get; set; }
        public Nullable<short> ra_DBCno { get; set; }
        public Nullable<int> ra_SpecRECno { get; set; }
        public Nullable<bool> ra_iptal { get; set; }
        public Nullable<short> ra_fileid { get; set; }
        public Nullable<bool> ra_hidden { get; set; }
        public Nullable<bool> ra_kilitli { get; set; }
        public Nullable<bool> ra_degisti { get; set; }
        public Nullable<int> ra_checksum { get; set; }
        public Nullable<short> ra_create_user { get; set; }
        public Nullable<System.DateTime> ra_create_date { get; set; }
        public Nullable<short> ra_lastup_user { get; set; }
        public Nullable<System.DateTime> ra_lastup_date { get; set; }
        public string? ra_special1 { get; set; }
        public string? ra_special2 { get; set; }
        public string? ra_special3 { get; set; }
        public Nullable<short> ra_MainProgramNo { get; set; }
        public string? ra_VersionNo { get; set; }
        public string? ra_MenuNo { get; set; }
        public string? ra_MikroSpecial1 { get; set; }
        public string? ra_MikroSpecial2 { get; set; }
        public string? ra_MikroSpecial3 { get; set; }
        public Nullable<byte> ra_ExternalProgramType { get; set; }
        public string? ra_ExternalProgramId { get; set; }
        public Nullable<long> ra_Hash { get; set; }
        /// <summary>
        /// A free string?; nothing in the class enforces uniqueness or format.
        /// </summary>
        public string? ra_kod { get; set; }
        public Nullable<byte> ra_cins { get; set; }
        public Nullable<int> ra_depo { get; set; }
        public string? ra_koridor { get; set; }
        public Nullable<byte> ra_yon { get; set; }
        public string? ra_blok { get; set; }
        public string? ra_kat { get; set; }
        /// <summary>
        /// ra_en, ra_boy and ra_yukseklik are short?, limited to -32768 through 32767, while
        /// ra_hacim and ra_kapasite below are int?; the class stores each independently and
        /// computes none from the others.
        /// </summary>
        public Nullable<short> ra_en { get; set; }
        public Nullable<short> ra_boy { get; set; }
        public Nullable<short> ra_yukseklik { get; set; }
        public Nullable<int> ra_hacim { get; set; }
        public Nullable<int> ra_kapasite { get; set; }
        /// <summary>
        /// byte? caps this at 255, and nothing checks it against other properties.
        /// </summary>
        public Nullable<byte> ra_bolumsayisi { get; set; }
    }
}
