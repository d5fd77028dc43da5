/*
 * Declares a mutable data class of public auto-properties with no methods or declared constructor.
 * Apart from sas_Guid, every property is nullable, and the leading block from sas_DBCno through
 * sas_Hash repeats the shared suffixes of the other model classes. Most of the body is ten
 * parallel groups of seven properties: six sas_isk_ groups numbered 1 to 6 and four sas_mas_
 * groups numbered 1 to 4, each holding a string? acik, byte? uyg, durum and vergi, and double?
 * kriter, yuzde and miktar.
 */
using System;

namespace GarmeLor.Models
{
    /// <summary>
    /// The class performs no calculation with the numbered groups or sas_brut_fiyat; it only stores
    /// their values.
    /// </summary>
    public class SATINALMA_SARTLARI
    {
        public System.Guid sas_Guid { get; set; }
        public Nullable<short> sas_DBCno { get; set; }
        public Nullable<int> sas_SpecRECno { get; set; }
        public Nullable<bool> sas_iptal { get; set; }
        public Nullable<short> sas_fileid { get; set; }
        public Nullable<bool> sas_hidden { get; set; }
        public Nullable<bool> sas_kilitli { get; set; }
        public Nullable<bool> sas_degisti { get; set; }
        public Nullable<int> sas_checksum { get; set; }
        public Nullable<short> sas_create_user { get; set; }
        public Nullable<System.DateTime> sas_create_date { get; set; }
        public Nullable<short> sas_lastup_user { get; set; }
        public Nullable<System.DateTime> sas_lastup_date { get; set; }
        public string? sas_special1 { get; set; }
        public string? sas_special2 { get; set; }
        public string? sas_special3 { get; set; }
        public Nullable<short> sas_MainProgramNo { get; set; }
        public string? sas_VersionNo { get; set; }
        public string? sas_MenuNo { get; set; }
        public string? sas_MikroSpecial1 { get; set; }
        public string? sas_MikroSpecial2 { get; set; }
        public string? sas_MikroSpecial3 { get; set; }
        public Nullable<byte> sas_ExternalProgramType { get; set; }
        public string? sas_ExternalProgramId { get; set; }
        public Nullable<long> sas_Hash { get; set; }
        public string? sas_stok_kod { get; set; }
        public string? sas_cari_kod { get; set; }
        public string? sas_evrak_no_seri { get; set; }
        public Nullable<int> sas_evrak_no_sira { get; set; }
        public Nullable<System.DateTime> sas_evrak_tarih { get; set; }
        public Nullable<int> sas_satir_no { get; set; }
        public string? sas_belge_no { get; set; }
        public Nullable<System.DateTime> sas_belge_tarih { get; set; }
        public Nullable<double> sas_asgari_miktar { get; set; }
        public Nullable<short> sas_teslim_sure { get; set; }
        /// <summary>
        /// The two DateTime? properties are independent; the class does not check their order, and
        /// either may be null.
        /// </summary>
        public Nullable<System.DateTime> sas_basla_tarih { get; set; }
        public Nullable<System.DateTime> sas_bitis_tarih { get; set; }
        public Nullable<double> sas_brut_fiyat { get; set; }
        /// <summary>
        /// First of six sas_isk_ groups; as separate properties rather than a collection, adding a
        /// seventh group means adding all seven members with the new number, and a loop over groups
        /// must name each property or use reflection.
        /// </summary>
        public string? sas_isk_acik1 { get; set; }
        public Nullable<byte> sas_isk_uyg1 { get; set; }
        public Nullable<byte> sas_isk_durum1 { get; set; }
        public Nullable<byte> sas_isk_vergi1 { get; set; }
        public Nullable<double> sas_isk_kriter1 { get; set; }
        /// <summary>
        /// Arithmetic on a null double? yields null: sas_brut_fiyat * sas_isk_yuzde1 is null
        /// whenever either side is unset.
        /// </summary>
        public Nullable<double> sas_isk_yuzde1 { get; set; }
        public Nullable<double> sas_isk_miktar1 { get; set; }
        public string? sas_isk_acik2 { get; set; }
        public Nullable<byte> sas_isk_uyg2 { get; set; }
        public Nullable<byte> sas_isk_durum2 { get; set; }
        public Nullable<byte> sas_isk_vergi2 { get; set; }
        public Nullable<double> sas_isk_kriter2 { get; set; }
        public Nullable<double> sas_isk_yuzde2 { get; set; }
        public Nullable<double> sas_isk_miktar2 { get; set; }
        public string? sas_isk_acik3 { get; set; }
        public Nullable<byte> sas_isk_uyg3 { get; set; }
        public Nullable<byte> sas_isk_durum3 { get; set; }
        public Nullable<byte> sas_isk_vergi3 { get; set; }
        public Nullable<double> sas_isk_kriter3 { get; set; }
        public Nullable<double> sas_isk_yuzde3 { get; set; }
        public Nullable<double> sas_isk_miktar3 { get; set; }
        public string? sas_isk_acik4 { get; set; }
        public Nullable<byte> sas_isk_uyg4 { get; set; }
        public Nullable<byte> sas_isk_durum4 { get; set; }
        public Nullable<byte> sas_isk_vergi4 { get; set; }
        public Nullable<double> sas_isk_kriter4 { get; set; }
        public Nullable<double> sas_isk_yuzde4 { get; set; }
        public Nullable<double> sas_isk_miktar4 { get; set; }
        public string? sas_isk_acik5 { get; set; }
        public Nullable<byte> sas_isk_uyg5 { get; set; }
        public Nullable<byte> sas_isk_durum5 { get; set; }
        public Nullable<byte> sas_isk_vergi5 { get; set; }
        public Nullable<double> sas_isk_kriter5 { get; set; }
        public Nullable<double> sas_isk_yuzde5 { get; set; }
        public Nullable<double> sas_isk_miktar5 { get; set; }
        public string? sas_isk_acik6 { get; set; }
        public Nullable<byte> sas_isk_uyg6 { get; set; }
        public Nullable<byte> sas_isk_durum6 { get; set; }
        public Nullable<byte> sas_isk_vergi6 { get; set; }
        public Nullable<double> sas_isk_kriter6 { get; set; }
        public Nullable<double> sas_isk_yuzde6 { get; set; }
        public Nullable<double> sas_isk_miktar6 { get; set; }
        /// <summary>
        /// The sas_mas_ groups repeat the seven sas_isk_ suffixes but stop at 4, so code handling
        /// both by number must not assume a group 5 or 6 exists here.
        /// </summary>
        public string? sas_mas_acik1 { get; set; }
        public Nullable<byte> sas_mas_uyg1 { get; set; }
        public Nullable<byte> sas_mas_durum1 { get; set; }
        public Nullable<byte> sas_mas_vergi1 { get; set; }
        public Nullable<double> sas_mas_kriter1 { get; set; }
        public Nullable<double> sas_mas_yuzde1 { get; set; }
        public Nullable<double> sas_mas_miktar1 { get; set; }
        public string? sas_mas_acik2 { get; set; }
        public Nullable<byte> sas_mas_uyg2 { get; set; }
        public Nullable<byte> sas_mas_durum2 { get; set; }
        public Nullable<byte> sas_mas_vergi2 { get; set; }
        public Nullable<double> sas_mas_kriter2 { get; set; }
        public Nullable<double> sas_mas_yuzde2 { get; set; }
        public Nullable<double> sas_mas_miktar2 { get; set; }
        public string? sas_mas_acik3 { get; set; }
        public Nullable<byte> sas_mas_uyg3 { get; set; }
        public Nullable<byte> sas_mas_durum3 { get; set; }
        public Nullable<byte> sas_mas_vergi3 { get; set; }
        public Nullable<double> sas_mas_kriter3 { get; set; }
        public Nullable<double> sas_mas_yuzde3 { get; set; }
        public Nullable<double> sas_mas_miktar3 { get; set; }
        public string? sas_mas_acik4 { get; set; }
        public Nullable<byte> sas_mas_uyg4 { get; set; }
        public Nullable<byte> sas_mas_durum4 { get; set; }
        public Nullable<byte> sas_mas_vergi4 { get; set; }
        public Nullable<double> sas_mas_kriter4 { get; set; }
        public Nullable<double> sas_mas_yuzde4 { get; set; }
        public Nullable<double> sas_mas_miktar4 { get; set; }
        /// <summary>
        /// int?, unlike the byte? properties in the groups above, so it can hold values beyond 255.
        /// </summary>
        public Nullable<int> sas_odeme_plan { get; set; }
        public Nullable<double> sas_net_alis_kdvli { get; set; }
        public Nullable<double> sas_kar_oran { get; set; }
        public Nullable<double> sas_net_satis_kdvli { get; set; }
        public Nullable<double> sas_satis_fiyat { get; set; }
        public Nullable<byte> sas_doviz_cinsi { get; set; }
        public Nullable<byte> sas_evrtipi { get; set; }
        public string? sas_aciklama { get; set; }
        public Nullable<int> sas_depo_no { get; set; }
        public Nullable<bool> sas_maliyette_kullan_fl { get; set; }
        public Nullable<double> sas_ilave_maliyet_tutari { get; set; }
        public Nullable<double> sas_ilave_maliyet_yuzdesi { get; set; }
        /// <summary>
        /// This property and Sas_ProSas_uid begin with a capital S unlike the rest; C# is
        /// case-sensitive, so they must be referenced exactly as spelled.
        /// </summary>
        public Nullable<bool> Sas_Kesinlesti_fl { get; set; }
        /// <summary>
        /// The only Guid? here; null means unset, whereas sas_Guid always holds a value.
        /// </summary>
        public Nullable<System.Guid> Sas_ProSas_uid { get; set; }
        /// <summary>
        /// The byte? sas_miktar_tip is stored beside the double? sas_miktar; the class keeps no
        /// link between them and accepts either without the other.
        /// </summary>
        public Nullable<byte> sas_miktar_tip { get; set; }
        public Nullable<double> sas_miktar { get; set; }
        public string? sas_proje_kodu { get; set; }
        /// <summary>
        /// As with every string? here, the annotation only affects compiler warnings, not what
        /// values can be stored.
        /// </summary>
        public string? sas_srmmrk_kodu { get; set; }
    }
}
