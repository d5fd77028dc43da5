/*
 * A plain data holder whose public, nullable, egk_-prefixed properties each carry one value. It
 * has no methods, constructors or mapping attributes, so an instance holds only what the caller
 * sets on it.
 */
using System.ComponentModel.DataAnnotations.Schema;

namespace GarmeLor.Models
{
    public class EVRAK_ACIKLAMALARI
    {
        /// <summary>
        /// This is the only non-nullable property, so it is never null, and a fresh instance keeps
        /// the default Guid until one is assigned.
        /// </summary>
        public Guid egk_Guid { get; set; }
        /// <summary>
        /// This starts the same common field block found in the other model classes, through
        /// egk_Hash, and differs only in its prefix.
        /// </summary>
        public Int16? egk_DBCno { get; set; }
        public Int32? egk_SpecRECno { get; set; }
        public Boolean? egk_iptal { get; set; }
        public Int16? egk_fileid { get; set; }
        public Boolean? egk_hidden { get; set; }
        public Boolean? egk_kilitli { get; set; }
        public Boolean? egk_degisti { get; set; }
        public Int32? egk_checksum { get; set; }
        public Int16? egk_create_user { get; set; }
        public DateTime? egk_create_date { get; set; }
        public Int16? egk_lastup_user { get; set; }
        public DateTime? egk_lastup_date { get; set; }
        public string? egk_special1 { get; set; }
        public string? egk_special2 { get; set; }
        public string? egk_special3 { get; set; }
        public Int16? egk_MainProgramNo { get; set; }
        public string? egk_VersionNo { get; set; }
        public string? egk_MenuNo { get; set; }
        public string? egk_MikroSpecial1 { get; set; }
        public string? egk_MikroSpecial2 { get; set; }
        public string? egk_MikroSpecial3 { get; set; }
        public Byte? egk_ExternalProgramType { get; set; }
        public string? egk_ExternalProgramId { get; set; }
        public Int64? egk_Hash { get; set; }
        public Int16? egk_dosyano { get; set; }
        /// <summary>
        /// These Byte? fields take 0 to 255 or null; an int cast in from outside that range wraps,
        /// so 256 becomes 0 when unchecked.
        /// </summary>
        public Byte? egk_hareket_tip { get; set; }
        public Byte? egk_evr_tip { get; set; }
        public string? egk_evr_seri { get; set; }
        public Int32? egk_evr_sira { get; set; }
        public string? egk_evr_ustkod { get; set; }
        public Int16? egk_evr_doksayisi { get; set; }
        /// <summary>
        /// These are ten separate string slots rather than a collection, so any code that walks
        /// them has to name egk_evracik1 through egk_evracik10 one by one.
        /// </summary>
        public string? egk_evracik1 { get; set; }
        public string? egk_evracik2 { get; set; }
        public string? egk_evracik3 { get; set; }
        public string? egk_evracik4 { get; set; }
        public string? egk_evracik5 { get; set; }
        public string? egk_evracik6 { get; set; }
        public string? egk_evracik7 { get; set; }
        public string? egk_evracik8 { get; set; }
        public string? egk_evracik9 { get; set; }
        public string? egk_evracik10 { get; set; }
        public Double? egk_sipgenkarorani { get; set; }
        public string? egk_kargokodu { get; set; }
        public string? egk_kargono { get; set; }
        public DateTime? egk_tesaltarihi { get; set; }
        public string? egk_tesalkisi { get; set; }
        public Int16? egk_prevwiewsayisi { get; set; }
        public Int16? egk_emailsayisi { get; set; }
        /// <summary>
        /// This nullable flag has three distinct states, so egk_Evrakopno_verildi_fl == true counts
        /// null as false.
        /// </summary>
        public Boolean? egk_Evrakopno_verildi_fl { get; set; }
    }
}
