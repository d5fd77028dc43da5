/*
 * A flat, mutable record of eir_-prefixed nullable values with no behaviour of its own. Its common
 * header block ends at eir_ExternalProgramId and has no Hash property, unlike most of the other
 * model classes. The remaining fields are strings, dates, Guid? references and Byte? selectors,
 * and no code ties any of them to another.
 */
using System.ComponentModel.DataAnnotations.Schema;

namespace GarmeLor.Models
{
    public class E_IRSALIYE_DETAYLARI
    {
        /// <summary>
        /// This is the only non-nullable member, and a new instance starts with the default Guid.
        /// </summary>
        public Guid eir_Guid { get; set; }
        public Int16? eir_DBCno { get; set; }
        public Int32? eir_SpecRECno { get; set; }
        public Boolean? eir_iptal { get; set; }
        public Int16? eir_fileid { get; set; }
        public Boolean? eir_hidden { get; set; }
        public Boolean? eir_kilitli { get; set; }
        public Boolean? eir_degisti { get; set; }
        public Int32? eir_checksum { get; set; }
        public Int16? eir_create_user { get; set; }
        public DateTime? eir_create_date { get; set; }
        public Int16? eir_lastup_user { get; set; }
        public DateTime? eir_lastup_date { get; set; }
        public string? eir_special1 { get; set; }
        public string? eir_special2 { get; set; }
        public string? eir_special3 { get; set; }
        public Int16? eir_MainProgramNo { get; set; }
        public string? eir_VersionNo { get; set; }
        public string? eir_MenuNo { get; set; }
        public string? eir_MikroSpecial1 { get; set; }
        public string? eir_MikroSpecial2 { get; set; }
        public string? eir_MikroSpecial3 { get; set; }
        public Byte? eir_ExternalProgramType { get; set; }
        public string? eir_ExternalProgramId { get; set; }
        /// <summary>
        /// eir_firma_no has an underscore where the other classes use firmano, so code copied
        /// between the classes needs the name changed.
        /// </summary>
        public Int32? eir_firma_no { get; set; }
        public Byte? eir_evrak_tip { get; set; }
        public Byte? eir_tipi { get; set; }
        public string? eir_evrakno_seri { get; set; }
        public Int32? eir_evrakno_sira { get; set; }
        public string? eir_gib_seri { get; set; }
        public Int32? eir_gib_sira { get; set; }
        public Byte? eir_pozisyon { get; set; }
        /// <summary>
        /// eir_uuid is a string, not a Guid, so no format is checked when it is set, and
        /// comparisons are plain text comparisons.
        /// </summary>
        public string? eir_uuid { get; set; }
        public string? eir_mVkn { get; set; }
        public string? eir_tasiyici_firma_kodu { get; set; }
        /// <summary>
        /// The two sofor Guid? fields and the name, surname, tckn and pasaportno strings below are
        /// separate properties: setting one leaves its counterparts unchanged, and nothing keeps
        /// them consistent.
        /// </summary>
        public Guid? eir_sofor_uid { get; set; }
        public Guid? eir_sofor2_uid { get; set; }
        public string? eir_tasiyici_arac_plaka { get; set; }
        public string? eir_tasiyici_dorse_plaka1 { get; set; }
        public string? eir_tasiyici_dorse_plaka2 { get; set; }
        public Byte? eir_stok_konsinye { get; set; }
        public string? eir_toptanci_firma_kodu { get; set; }
        public string? eir_bayi_firma_kodu { get; set; }
        public string? eir_sofor_adi { get; set; }
        public string? eir_sofor_soyadi { get; set; }
        public string? eir_sofor2_adi { get; set; }
        public string? eir_sofor2_soyadi { get; set; }
        public string? eir_matbu_belgeno { get; set; }
        public DateTime? eir_matbu_tarih { get; set; }
        public string? eir_sofor_tckn { get; set; }
        public string? eir_sofor2_tckn { get; set; }
        /// <summary>
        /// This Byte? flag and the others like it hold 0 to 255 or null rather than a bool, so they
        /// can store more than two values.
        /// </summary>
        public Byte? eir_eirs_olrk_gonderilsin { get; set; }
        public string? eir_kargo_no { get; set; }
        public string? eir_asama_no { get; set; }
        public string? eir_tasima_yontemi { get; set; }
        public string? eir_arac_tipi { get; set; }
        public string? eir_guzergah_kodu { get; set; }
        public string? eir_detay_bilgi { get; set; }
        /// <summary>
        /// Nothing requires eir_bitis_zamani to fall after eir_baslama_zamani, and either one may
        /// be null.
        /// </summary>
        public DateTime? eir_baslama_zamani { get; set; }
        public DateTime? eir_bitis_zamani { get; set; }
        public Byte? eir_normal_iade { get; set; }
        public Byte? eir_tip { get; set; }
        public Boolean? eir_gonderildi_fl { get; set; }
        public Int16? eir_gonderenKulNo { get; set; }
        public DateTime? eir_gonderim_tarihi { get; set; }
        public string? eir_sofor_pasaportno { get; set; }
        public string? eir_sofor2_pasaportno { get; set; }
    }
}
