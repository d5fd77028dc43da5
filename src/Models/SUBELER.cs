/*
 * Mutable data holder for one record: a Guid plus nullable numbers, flags, dates and text, with no
 * logic or validation of its own.
 */
namespace GarmeLor.Models
{
    /// <summary>
    /// One branch row; the properties follow what SUBELERController's Insert fills.
    /// </summary>
    public class SUBELER
    {
        /// <summary>
        /// Sube_Guid alone cannot be null; each other property may be, and null there is separate
        /// from zero, false or an empty string.
        /// </summary>
        public Guid Sube_Guid { get; set; }
        /// <summary>
        /// Int16? values range from -32768 to 32767; wider numbers need an explicit cast, which
        /// wraps in the default unchecked context.
        /// </summary>
        public Int16? Sube_DBCno { get; set; }
        public Int32? Sube_SpecRECno { get; set; }
        public Boolean? Sube_iptal { get; set; }
        public Int16? Sube_fileid { get; set; }
        public Boolean? Sube_hidden { get; set; }
        public Boolean? Sube_kilitli { get; set; }
        public Boolean? Sube_degisti { get; set; }
        public Int32? Sube_checksum { get; set; }
        public Int16? Sube_create_user { get; set; }
        /// <summary>
        /// Create and update stamps are DateTime? without an offset, so their time zone is whatever
        /// the setting code used.
        /// </summary>
        public DateTime? Sube_create_date { get; set; }
        public Int16? Sube_lastup_user { get; set; }
        public DateTime? Sube_lastup_date { get; set; }
        public string? Sube_special1 { get; set; }
        public string? Sube_special2 { get; set; }
        public string? Sube_special3 { get; set; }
        public Int16? Sube_MainProgramNo { get; set; }
        public string? Sube_VersionNo { get; set; }
        public string? Sube_MenuNo { get; set; }
        public string? Sube_MikroSpecial1 { get; set; }
        public string? Sube_MikroSpecial2 { get; set; }
        public string? Sube_MikroSpecial3 { get; set; }
        public Byte? Sube_ExternalProgramType { get; set; }
        public string? Sube_ExternalProgramId { get; set; }
        public Int64? Sube_Hash { get; set; }
        public Int32? Sube_bag_firma { get; set; }
        public Int32? Sube_no { get; set; }
        public string? Sube_adi { get; set; }
        public string? Sube_kodu { get; set; }
        public string? Sube_MersisNo { get; set; }
        /// <summary>
        /// From here the prefix is lower-case sube_ rather than Sube_; C# names are case-sensitive,
        /// so code naming these properties must match each one's case exactly.
        /// </summary>
        public string? sube_muhgrupkodu { get; set; }
        public Boolean? sube_future { get; set; }
        public string? sube_Mn_muhfserino { get; set; }
        public string? sube_yetkili_email { get; set; }
        public string? sube_Cadde { get; set; }
        public string? sube_Mahalle { get; set; }
        public string? sube_Sokak { get; set; }
        public string? sube_Semt { get; set; }
        public string? sube_Apt_No { get; set; }
        public string? sube_Daire_No { get; set; }
        public string? sube_Posta_Kodu { get; set; }
        public string? sube_Ilce { get; set; }
        public string? sube_Il { get; set; }
        public string? sube_Ulke { get; set; }
        public string? sube_Adres_kodu { get; set; }
        /// <summary>
        /// sube_gps_enlem and sube_gps_boylam are independent nullable doubles; either can be set
        /// without the other.
        /// </summary>
        public Double? sube_gps_enlem { get; set; }
        public Double? sube_gps_boylam { get; set; }
        public string? sube_TelUlkeKodu { get; set; }
        public string? sube_TelBolgekodu { get; set; }
        public string? sube_TelNo1 { get; set; }
        public string? sube_TelNo2 { get; set; }
        public string? sube_TelFaxno { get; set; }
        public string? sube_TelModem { get; set; }
        public Int32? sube_datacenterno { get; set; }
        public string? sube_eIskurNo { get; set; }
        public string? sube_eIskurTCNo { get; set; }
        public string? sube_eIskurSifre { get; set; }
        /// <summary>
        /// A Double? carries binary floating-point rounding; a value such as 0.1 is not stored
        /// exactly.
        /// </summary>
        public Double? sube_RusumOrani { get; set; }
        public string? sube_emutabakatsubekodu { get; set; }
        /// <summary>
        /// Byte? limits this code to 0 through 255.
        /// </summary>
        public Byte? sube_eFaturaMukellefiyetTipi { get; set; }
        public string? sube_eFaturaMukellefiyetKodu { get; set; }
        public Boolean? sube_IKPortalEntegrasyon_fl { get; set; }
        public Int32? sube_idm_id { get; set; }
        public Int32? sube_idm_service_user_id { get; set; }
    }
}
