/*
 * A plain holder for ihr_-prefixed nullable values with no logic. The common header block appears
 * here with SpecRecNo in mixed case, and it is followed by codes, names, dates and small Byte?
 * selectors.
 */
using System.ComponentModel.DataAnnotations.Schema;

namespace GarmeLor.Models
{
    public class IHRACAT_DOSYALARI
    {
        /// <summary>
        /// This is the only non-nullable member, so a new instance holds the default Guid until one
        /// is assigned.
        /// </summary>
        public Guid ihr_Guid { get; set; }
        public Int16? ihr_DBCno { get; set; }
        /// <summary>
        /// The spelling ihr_SpecRecNo differs from SpecRECno in some of the other classes, and
        /// because C# names are case-sensitive, shared code must use each exact spelling.
        /// </summary>
        public Int32? ihr_SpecRecNo { get; set; }
        public Boolean? ihr_iptal { get; set; }
        public Int16? ihr_fileid { get; set; }
        public Boolean? ihr_hidden { get; set; }
        public Boolean? ihr_kilitli { get; set; }
        public Boolean? ihr_degisti { get; set; }
        public Int32? ihr_checksum { get; set; }
        public Int16? ihr_create_user { get; set; }
        public DateTime? ihr_create_date { get; set; }
        public Int16? ihr_lastup_user { get; set; }
        public DateTime? ihr_lastup_date { get; set; }
        public string? ihr_special1 { get; set; }
        public string? ihr_special2 { get; set; }
        public string? ihr_special3 { get; set; }
        public Int16? ihr_MainProgramNo { get; set; }
        public string? ihr_VersionNo { get; set; }
        public string? ihr_MenuNo { get; set; }
        public string? ihr_MikroSpecial1 { get; set; }
        public string? ihr_MikroSpecial2 { get; set; }
        public string? ihr_MikroSpecial3 { get; set; }
        public Byte? ihr_ExternalProgramType { get; set; }
        public string? ihr_ExternalProgramId { get; set; }
        public Int64? ihr_Hash { get; set; }
        public Int32? ihr_firmano { get; set; }
        public Int32? ihr_subeno { get; set; }
        public string? ihr_kodu { get; set; }
        public string? ihr_ismi { get; set; }
        public string? ihr_Satici { get; set; }
        /// <summary>
        /// The Byte? selectors here and below, such as ihr_TeslimSekli, ihr_OdemeSekli and
        /// ihr_DovizCinsi, store numbers from 0 to 255, and no enum limits which values they may
        /// take.
        /// </summary>
        public Byte? ihr_UlkeTipi { get; set; }
        public string? ihr_UlkeKodu { get; set; }
        public string? ihr_GumrukKodu { get; set; }
        public Byte? ihr_TeslimSekli { get; set; }
        public Byte? ihr_OdemeSekli { get; set; }
        public Byte? ihr_carigrupno { get; set; }
        public Byte? ihr_DovizCinsi { get; set; }
        public string? ihr_AraciBanka { get; set; }
        /// <summary>
        /// ihr_GCB_Tarihi and ihr_GCB_No are independent, so either can be set without the other.
        /// </summary>
        public DateTime? ihr_GCB_Tarihi { get; set; }
        public string? ihr_GCB_No { get; set; }
        public Byte? ihr_Tasima { get; set; }
        public string? ihr_VasitaNo { get; set; }
        public string? ihr_Nakliyeci { get; set; }
        public string? ihr_GumrukMusaviri { get; set; }
        public DateTime? ihr_Intac_Tarihi { get; set; }
        public Byte? ihr_Cikis_UlkeTipi { get; set; }
        public string? ihr_Cikis_ulkekodu { get; set; }
        public Byte? ihr_Mense_UlkeTipi { get; set; }
        public string? ihr_Mense_ulkekodu { get; set; }
        public string? ihr_Araci_CariKodu { get; set; }
        public string? ihr_Akreditif { get; set; }
        public Byte? ihr_GCB_ETGB { get; set; }
    }
}
