/*
 * Mutable data holder for one record: a Guid plus dozens of nullable values typed as Int16, Int32,
 * Int64, Byte, Boolean, Double, DateTime and string. It has no logic, checks or defaults of its
 * own, so every rule on these values lies with the code that fills or reads them.
 */
namespace GarmeLor.Models
{
    /// <summary>
    /// One warehouse row; the properties follow the column list of DEPOLARController's INSERT.
    /// </summary>
    public class DEPOLAR
    {
        public Int32? dep_no { get; set; }
        /// <summary>
        /// The only property that is not nullable; every other one can hold null to mean no value,
        /// which is distinct from zero, false or an empty string.
        /// </summary>
        public Guid dep_Guid { get; set; }
        /// <summary>
        /// Int16? holds -32768 to 32767; a larger number needs an explicit cast, which wraps in the
        /// default unchecked context, so values from a wider source must be checked first.
        /// </summary>
        public Int16? dep_DBCno { get; set; }
        public Int32? dep_SpecRECno { get; set; }
        /// <summary>
        /// Boolean? flags have three states, true, false and null, so code testing them must decide
        /// what null counts as.
        /// </summary>
        public Boolean? dep_iptal { get; set; }
        public Int16? dep_fileid { get; set; }
        public Boolean? dep_hidden { get; set; }
        public Boolean? dep_kilitli { get; set; }
        public Boolean? dep_degisti { get; set; }
        public Int32? dep_checksum { get; set; }
        public Int16? dep_create_user { get; set; }
        /// <summary>
        /// DateTime carries no offset, so the time zone of these stamps is whatever the code that
        /// set them used.
        /// </summary>
        public DateTime? dep_create_date { get; set; }
        public Int16? dep_lastup_user { get; set; }
        public DateTime? dep_lastup_date { get; set; }
        public string? dep_special1 { get; set; }
        public string? dep_special2 { get; set; }
        public string? dep_special3 { get; set; }
        public Int16? dep_MainProgramNo { get; set; }
        public string? dep_VersionNo { get; set; }
        public string? dep_MenuNo { get; set; }
        public string? dep_MikroSpecial1 { get; set; }
        public string? dep_MikroSpecial2 { get; set; }
        public string? dep_MikroSpecial3 { get; set; }
        public Byte? dep_ExternalProgramType { get; set; }
        public string? dep_ExternalProgramId { get; set; }
        public Int64? dep_Hash { get; set; }
        public Int32? dep_firmano { get; set; }
        public Int32? dep_subeno { get; set; }
        /// <summary>
        /// These strings are nullable references, so reading their length or content needs a null
        /// check first.
        /// </summary>
        public string? dep_adi { get; set; }
        public string? dep_grup_kodu { get; set; }
        /// <summary>
        /// Byte? codes range from 0 to 255.
        /// </summary>
        public Byte? dep_tipi { get; set; }
        public Byte? dep_DepoSevkOtoFiyat { get; set; }
        public Byte? dep_hareket_tipi { get; set; }
        public string? dep_muh_kodu { get; set; }
        public string? dep_sor_mer_kodu { get; set; }
        public string? dep_proje_kodu { get; set; }
        public Byte? dep_DepoSevkUygFiyat { get; set; }
        public DateTime? dep_KilitTarihi { get; set; }
        public string? dep_cadde { get; set; }
        public string? dep_mahalle { get; set; }
        public string? dep_sokak { get; set; }
        public string? dep_Semt { get; set; }
        public string? dep_Apt_No { get; set; }
        public string? dep_Daire_No { get; set; }
        public string? dep_posta_Kodu { get; set; }
        public string? dep_Ilce { get; set; }
        public string? dep_Il { get; set; }
        public string? dep_Ulke { get; set; }
        public string? dep_Adres_kodu { get; set; }
        /// <summary>
        /// dep_gps_enlem and dep_gps_boylam are separate nullable doubles, so either can be set
        /// without the other; code that needs both must check both.
        /// </summary>
        public Double? dep_gps_enlem { get; set; }
        public Double? dep_gps_boylam { get; set; }
        public Double? dep_alani { get; set; }
        public Double? dep_rafhacmi { get; set; }
        public string? dep_yetkili_email { get; set; }
        public Double? dep_satis_alani { get; set; }
        public Double? dep_sergi_alani { get; set; }
        public Double? dep_otopark_alani { get; set; }
        public Int32? dep_otopark_kapasite { get; set; }
        public Int32? dep_kasa_sayisi { get; set; }
        public Double? dep_kamyon_kasa_hacmi { get; set; }
        public Double? dep_kamyon_istiab_haddi { get; set; }
        public string? dep_dizin_adi { get; set; }
        public string? dep_tel_ulke_kodu { get; set; }
        public string? dep_tel_bolge_kodu { get; set; }
        public string? dep_tel_no1 { get; set; }
        public string? dep_tel_no2 { get; set; }
        public string? dep_tel_faxno { get; set; }
        public string? dep_tel_modem { get; set; }
        public Boolean? dep_envanter_harici_fl { get; set; }
        public Byte? dep_detay_takibi { get; set; }
        public string? dep_barkod_yazici_yolu { get; set; }
        public string? dep_fason_sor_mer_kodu { get; set; }
        public Byte? dep_EksiyeDusurenStkHar { get; set; }
        public Byte? dep_BagliOrtakliklaraSatisUygFiyat { get; set; }
        public string? dep_bolge_kodu { get; set; }
        public Byte? dep_NakliyefisiSatisFiyatTipi { get; set; }
        public Boolean? dep_gidiste_eirsaliye_fl { get; set; }
        public Boolean? dep_geliste_eirsaliye_fl { get; set; }
        public Boolean? dep_fytdegfis_kullanilmaz_fl { get; set; }
        public Byte? dep_seribag_detay_takibi { get; set; }
        public Boolean? dep_dikeycozum_raftakibi_zorunlu_fl { get; set; }
    }
}
