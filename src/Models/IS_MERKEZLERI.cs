/*
 * Holds the IsM_-prefixed values of one record as nullable public properties with no logic. The
 * common header block is present, with IsM_SpecRECNo and IsM_CheckSum capitalised differently from
 * the other classes. It is followed by codes, five group codes, Double figures paired with string
 * unit fields, and an Int32 IsM_Renk.
 */
using System.ComponentModel.DataAnnotations.Schema;

namespace GarmeLor.Models
{
    public class IS_MERKEZLERI
    {
        /// <summary>
        /// This is the only non-nullable member, so it is never null, and it keeps the default Guid
        /// until one is assigned.
        /// </summary>
        public Guid IsM_Guid { get; set; }
        public Int16? IsM_DBCno { get; set; }
        public Int32? IsM_SpecRECNo { get; set; }
        public Boolean? IsM_iptal { get; set; }
        public Int16? IsM_fileid { get; set; }
        public Boolean? IsM_hidden { get; set; }
        public Boolean? IsM_kilitli { get; set; }
        public Boolean? IsM_degisti { get; set; }
        public Int32? IsM_CheckSum { get; set; }
        public Int16? IsM_create_user { get; set; }
        public DateTime? IsM_create_date { get; set; }
        public Int16? IsM_lastup_user { get; set; }
        public DateTime? IsM_lastup_date { get; set; }
        public string? IsM_special1 { get; set; }
        public string? IsM_special2 { get; set; }
        public string? IsM_special3 { get; set; }
        public Int16? IsM_MainProgramNo { get; set; }
        public string? IsM_VersionNo { get; set; }
        public string? IsM_MenuNo { get; set; }
        public string? IsM_MikroSpecial1 { get; set; }
        public string? IsM_MikroSpecial2 { get; set; }
        public string? IsM_MikroSpecial3 { get; set; }
        public Byte? IsM_ExternalProgramType { get; set; }
        public string? IsM_ExternalProgramId { get; set; }
        public Int64? IsM_Hash { get; set; }
        public string? IsM_Kodu { get; set; }
        public string? IsM_Aciklama { get; set; }
        public string? IsM_GrupKodu1 { get; set; }
        public string? IsM_GrupKodu2 { get; set; }
        public string? IsM_GrupKodu3 { get; set; }
        public string? IsM_GrupKodu4 { get; set; }
        public string? IsM_GrupKodu5 { get; set; }
        /// <summary>
        /// IsM_CalisanSayisi is Byte?, so it holds at most 255, and a larger int cast into it
        /// wraps, so 260 becomes 4 when unchecked.
        /// </summary>
        public Byte? IsM_CalisanSayisi { get; set; }
        public string? IsM_MakinaKodu { get; set; }
        public string? IsM_Smkodu { get; set; }
        public string? IsM_TakvimKodu { get; set; }
        public Boolean? IsM_CokluIsEmri_fl { get; set; }
        /// <summary>
        /// IsM_Kapasitesi and IsM_Hizi are Doubles whose units live in separate strings
        /// (IsM_KapasiteBirimi, and IsM_HizBirimi with IsM_HizZamanBirimi); nothing converts
        /// between units, so compare the figures only when their unit strings match.
        /// </summary>
        public Double? IsM_Kapasitesi { get; set; }
        public string? IsM_KapasiteBirimi { get; set; }
        public Double? IsM_Hizi { get; set; }
        public string? IsM_HizBirimi { get; set; }
        public string? IsM_HizZamanBirimi { get; set; }
        public Byte? IsM_ZamanPlanlamasiYapilacak { get; set; }
        public Int32? IsM_Renk { get; set; }
    }
}
