/*
 * Holds one record's values as plain public get/set properties, with no methods, constructors,
 * validation or mapping attributes, so an instance holds only what the caller assigns. Every
 * property except ssip_Guid is nullable, so null marks a value that was never set or read, and it
 * is distinct from zero or false.
 */
using System.ComponentModel.DataAnnotations.Schema;

namespace GarmeLor.Models
{
    public class DEPOLAR_ARASI_SIPARISLER
    {
        /// <summary>
        /// This is the only non-nullable member, so it is never null, and a new instance keeps the
        /// default Guid until one is assigned.
        /// </summary>
        public Guid ssip_Guid { get; set; }
        /// <summary>
        /// From here through ssip_Hash the same names recur, under another prefix, in the other
        /// model classes in this folder, so a change to this block may need a matching change in
        /// each of them.
        /// </summary>
        public Int16? ssip_DBCno { get; set; }
        public Int32? ssip_SpecRECno { get; set; }
        /// <summary>
        /// Boolean? has three states, null, false and true, so a test such as ssip_iptal == true
        /// treats null the same as false.
        /// </summary>
        public Boolean? ssip_iptal { get; set; }
        public Int16? ssip_fileid { get; set; }
        public Boolean? ssip_hidden { get; set; }
        public Boolean? ssip_kilitli { get; set; }
        public Boolean? ssip_degisti { get; set; }
        public Int32? ssip_checksum { get; set; }
        /// <summary>
        /// User numbers are Int16 and range from -32768 to 32767; an int of 40000 cast into one
        /// wraps to -25536 in an unchecked context.
        /// </summary>
        public Int16? ssip_create_user { get; set; }
        public DateTime? ssip_create_date { get; set; }
        public Int16? ssip_lastup_user { get; set; }
        public DateTime? ssip_lastup_date { get; set; }
        public string? ssip_special1 { get; set; }
        public string? ssip_special2 { get; set; }
        public string? ssip_special3 { get; set; }
        public Int16? ssip_MainProgramNo { get; set; }
        public string? ssip_VersionNo { get; set; }
        public string? ssip_MenuNo { get; set; }
        public string? ssip_MikroSpecial1 { get; set; }
        public string? ssip_MikroSpecial2 { get; set; }
        public string? ssip_MikroSpecial3 { get; set; }
        public Byte? ssip_ExternalProgramType { get; set; }
        public string? ssip_ExternalProgramId { get; set; }
        public Int64? ssip_Hash { get; set; }
        public Int32? ssip_firmano { get; set; }
        public Int32? ssip_subeno { get; set; }
        public DateTime? ssip_tarih { get; set; }
        public DateTime? ssip_teslim_tarih { get; set; }
        public string? ssip_evrakno_seri { get; set; }
        public Int32? ssip_evrakno_sira { get; set; }
        public Int32? ssip_satirno { get; set; }
        public string? ssip_belgeno { get; set; }
        public DateTime? ssip_belge_tarih { get; set; }
        public string? ssip_stok_kod { get; set; }
        /// <summary>
        /// The Double fields are binary floating point: 0.1 + 0.2 gives 0.30000000000000004, so
        /// compare totals with a tolerance rather than ==.
        /// </summary>
        public Double? ssip_miktar { get; set; }
        public Double? ssip_b_fiyat { get; set; }
        public Double? ssip_tutar { get; set; }
        public Double? ssip_teslim_miktar { get; set; }
        public string? ssip_aciklama { get; set; }
        public Int32? ssip_girdepo { get; set; }
        public Int32? ssip_cikdepo { get; set; }
        public Boolean? ssip_kapat_fl { get; set; }
        /// <summary>
        /// Byte holds 0 to 255, so an int of 300 cast into it becomes 44 in an unchecked context.
        /// </summary>
        public Byte? ssip_birim_pntr { get; set; }
        public Int32? ssip_fiyat_liste_no { get; set; }
        public Guid? ssip_stal_uid { get; set; }
        public string? ssip_paket_kod { get; set; }
        public string? ssip_kapatmanedenkod { get; set; }
        public string? ssip_projekodu { get; set; }
        public string? ssip_sormerkezi { get; set; }
        public DateTime? ssip_gecerlilik_tarihi { get; set; }
        public Double? ssip_rezervasyon_miktari { get; set; }
        public Double? ssip_rezerveden_teslim_edilen { get; set; }
        public Double? ssip_miktar2 { get; set; }
    }
}
