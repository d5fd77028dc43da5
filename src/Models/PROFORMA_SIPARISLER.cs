/*
 * Declares a mutable data class that only holds one record's values in public auto-properties. It
 * has no methods and no declared constructor, so instances come from the implicit parameterless
 * constructor and are filled by whatever code sets the properties. Apart from pro_Guid, every
 * property is nullable: value types are wrapped in Nullable<T> and strings are annotated string?,
 * so a property never assigned reads as null. The block from pro_DBCno through pro_Hash repeats,
 * with the same suffixes under other prefixes, in the other model classes here. No setter checks
 * ranges or relations between properties.
 */
using System;

namespace GarmeLor.Models
{
    /// <summary>
    /// PROJELER in the same namespace also uses the pro_ prefix and shares names such as pro_Guid,
    /// pro_durumu and pro_aciklama, so code handling both must keep track of which class a value
    /// came from.
    /// </summary>
    public class PROFORMA_SIPARISLER
    {
        /// <summary>
        /// The only non-nullable property: as a Guid value type it always holds a value even when
        /// never assigned, so a null check cannot tell whether it was set.
        /// </summary>
        public System.Guid pro_Guid { get; set; }
        public Nullable<short> pro_DBCno { get; set; }
        public Nullable<int> pro_SpecRecNo { get; set; }
        /// <summary>
        /// Nullable&lt;bool&gt; has three states, so a test such as pro_iptal == true treats null
        /// like false, while pro_iptal.Value throws InvalidOperationException when it is null; the
        /// same holds for every bool? property in this class.
        /// </summary>
        public Nullable<bool> pro_iptal { get; set; }
        public Nullable<short> pro_fileid { get; set; }
        public Nullable<bool> pro_hidden { get; set; }
        public Nullable<bool> pro_kilitli { get; set; }
        public Nullable<bool> pro_degisti { get; set; }
        public Nullable<int> pro_checksum { get; set; }
        public Nullable<short> pro_create_user { get; set; }
        public Nullable<System.DateTime> pro_create_date { get; set; }
        public Nullable<short> pro_lastup_user { get; set; }
        /// <summary>
        /// The user and date properties are set independently; the class fills neither, so each
        /// stays null until assigned.
        /// </summary>
        public Nullable<System.DateTime> pro_lastup_date { get; set; }
        /// <summary>
        /// The ? on string properties is only a compile-time nullable annotation; at run time these
        /// are ordinary string references, and the compiler warns where a possibly null one is
        /// dereferenced.
        /// </summary>
        public string? pro_special1 { get; set; }
        public string? pro_special2 { get; set; }
        public string? pro_special3 { get; set; }
        public Nullable<short> pro_MainProgramNo { get; set; }
        public string? pro_VersionNo { get; set; }
        public string? pro_MenuNo { get; set; }
        public string? pro_MikroSpecial1 { get; set; }
        public string? pro_MikroSpecial2 { get; set; }
        public string? pro_MikroSpecial3 { get; set; }
        public Nullable<byte> pro_ExternalProgramType { get; set; }
        public string? pro_ExternalProgramId { get; set; }
        /// <summary>
        /// long? gives a 64-bit signed range, wider than the int? pro_checksum above.
        /// </summary>
        public Nullable<long> pro_Hash { get; set; }
        public Nullable<int> pro_firmano { get; set; }
        public Nullable<int> pro_subeno { get; set; }
        public Nullable<System.DateTime> pro_tarihi { get; set; }
        public Nullable<System.DateTime> pro_testarihi { get; set; }
        /// <summary>
        /// byte? properties hold 0 to 255; an int such as 256 needs an explicit cast, and in an
        /// unchecked context (byte)256 becomes 0.
        /// </summary>
        public Nullable<byte> pro_tipi { get; set; }
        public Nullable<byte> pro_cinsi { get; set; }
        public string? pro_evrakno_seri { get; set; }
        public Nullable<int> pro_evrakno_sira { get; set; }
        public Nullable<int> pro_satirno { get; set; }
        public string? pro_belge_no { get; set; }
        public Nullable<System.DateTime> pro_belge_tarihi { get; set; }
        public string? pro_saticikodu { get; set; }
        public string? pro_mustkodu { get; set; }
        public string? pro_stokkodu { get; set; }
        /// <summary>
        /// Lifted arithmetic on double? propagates null: with pro_bfiyati = 12.5 and pro_miktar =
        /// 4, pro_bfiyati * pro_miktar is 50, but if either is null the result is null rather than
        /// zero.
        /// </summary>
        public Nullable<double> pro_bfiyati { get; set; }
        public Nullable<double> pro_miktar { get; set; }
        public Nullable<byte> pro_birim_pntr { get; set; }
        public Nullable<double> pro_tesmiktari { get; set; }
        public Nullable<double> pro_tutari { get; set; }
        /// <summary>
        /// The six pro_iskonto properties and the four pro_masraf properties below are separate
        /// members, not an array, so code treating them as a series must name each one.
        /// </summary>
        public Nullable<double> pro_iskonto1 { get; set; }
        public Nullable<double> pro_iskonto2 { get; set; }
        public Nullable<double> pro_iskonto3 { get; set; }
        public Nullable<double> pro_iskonto4 { get; set; }
        public Nullable<double> pro_iskonto5 { get; set; }
        public Nullable<double> pro_iskonto6 { get; set; }
        public Nullable<double> pro_masraf1 { get; set; }
        public Nullable<double> pro_masraf2 { get; set; }
        public Nullable<double> pro_masraf3 { get; set; }
        public Nullable<double> pro_masraf4 { get; set; }
        public Nullable<byte> pro_vergipntr { get; set; }
        public Nullable<double> pro_vergi { get; set; }
        public Nullable<byte> pro_masrafvergipntr { get; set; }
        public Nullable<double> pro_masrafvergi { get; set; }
        public Nullable<int> pro_opno { get; set; }
        public string? pro_aciklama { get; set; }
        public string? pro_aciklama2 { get; set; }
        public Nullable<int> pro_depono { get; set; }
        public Nullable<short> pro_onaylayanKul_no { get; set; }
        public Nullable<bool> pro_vergisiz { get; set; }
        public Nullable<bool> pro_kapat { get; set; }
        public Nullable<bool> pro_promosyon_fl { get; set; }
        public string? pro_cari_sormerk { get; set; }
        public string? pro_stok_sormerk { get; set; }
        public Nullable<byte> pro_cari_grupno { get; set; }
        public Nullable<byte> pro_dovizcinsi { get; set; }
        public Nullable<double> pro_dovizkuru { get; set; }
        public Nullable<double> pro_altdovizkuru { get; set; }
        public Nullable<int> pro_adresno { get; set; }
        public string? pro_teslimturu { get; set; }
        public Nullable<bool> pro_cagrilabilir_fl { get; set; }
        /// <summary>
        /// Unlike pro_Guid, the Guid? properties in this class can be null, so an unset one is
        /// distinguishable from an assigned one.
        /// </summary>
        public Nullable<System.Guid> pro_sip_uid { get; set; }
        /// <summary>
        /// Ten byte? properties pro_isk_mas_1 to pro_isk_mas_10 are followed by ten bool?
        /// properties pro_sat_isk_mas1 to pro_sat_isk_mas10; the second set has no underscore
        /// before the digit, and C# names must match exactly.
        /// </summary>
        public Nullable<byte> pro_isk_mas_1 { get; set; }
        public Nullable<byte> pro_isk_mas_2 { get; set; }
        public Nullable<byte> pro_isk_mas_3 { get; set; }
        public Nullable<byte> pro_isk_mas_4 { get; set; }
        public Nullable<byte> pro_isk_mas_5 { get; set; }
        public Nullable<byte> pro_isk_mas_6 { get; set; }
        public Nullable<byte> pro_isk_mas_7 { get; set; }
        public Nullable<byte> pro_isk_mas_8 { get; set; }
        public Nullable<byte> pro_isk_mas_9 { get; set; }
        public Nullable<byte> pro_isk_mas_10 { get; set; }
        public Nullable<bool> pro_sat_isk_mas1 { get; set; }
        public Nullable<bool> pro_sat_isk_mas2 { get; set; }
        public Nullable<bool> pro_sat_isk_mas3 { get; set; }
        public Nullable<bool> pro_sat_isk_mas4 { get; set; }
        public Nullable<bool> pro_sat_isk_mas5 { get; set; }
        public Nullable<bool> pro_sat_isk_mas6 { get; set; }
        public Nullable<bool> pro_sat_isk_mas7 { get; set; }
        public Nullable<bool> pro_sat_isk_mas8 { get; set; }
        public Nullable<bool> pro_sat_isk_mas9 { get; set; }
        public Nullable<bool> pro_sat_isk_mas10 { get; set; }
        public string? pro_Exp_Imp_Kodu { get; set; }
        public Nullable<double> pro_karoani { get; set; }
        public Nullable<byte> pro_durumu { get; set; }
        public Nullable<System.Guid> pro_stal_uid { get; set; }
        public Nullable<double> pro_planlananmiktar { get; set; }
        public Nullable<System.Guid> pro_teklif_uid { get; set; }
        public string? pro_parti_kodu { get; set; }
        public Nullable<int> pro_lot_no { get; set; }
        public string? pro_projekodu { get; set; }
        public Nullable<int> pro_fiyat_liste_no { get; set; }
        public Nullable<byte> pro_Otv_Pntr { get; set; }
        public Nullable<double> pro_Otv_Vergi { get; set; }
        public Nullable<double> pro_otvtutari { get; set; }
        public Nullable<byte> pro_OtvVergisiz_Fl { get; set; }
        public string? pro_paket_kod { get; set; }
        public Nullable<System.Guid> pro_Rez_uid { get; set; }
        public Nullable<byte> pro_harekettipi { get; set; }
        public Nullable<System.Guid> pro_yetkili_uid { get; set; }
        public string? pro_kapatmanedenkod { get; set; }
        public Nullable<System.DateTime> pro_gecerlilik_tarihi { get; set; }
        public Nullable<byte> pro_onodeme_evrak_tip { get; set; }
        public string? pro_onodeme_evrak_seri { get; set; }
        public Nullable<int> pro_onodeme_evrak_sira { get; set; }
        public Nullable<double> pro_rezervasyon_miktari { get; set; }
        public Nullable<double> pro_rezerveden_teslim_edilen { get; set; }
        public string? pro_HareketGrupKodu1 { get; set; }
        public string? pro_HareketGrupKodu2 { get; set; }
        public string? pro_HareketGrupKodu3 { get; set; }
        public Nullable<double> pro_Olcu1 { get; set; }
        public Nullable<double> pro_Olcu2 { get; set; }
        public Nullable<double> pro_Olcu3 { get; set; }
        public Nullable<double> pro_Olcu4 { get; set; }
        public Nullable<double> pro_Olcu5 { get; set; }
        public Nullable<byte> pro_FormulMiktarNo { get; set; }
        public Nullable<double> pro_FormulMiktar { get; set; }
        public Nullable<byte> pro_satis_fiyat_doviz_cinsi { get; set; }
        public Nullable<double> pro_satis_fiyat_doviz_kuru { get; set; }
        public string? pro_eticaret_kanal_kodu { get; set; }
        public Nullable<byte> pro_Tevkifat_turu { get; set; }
        public Nullable<byte> pro_otv_tevkifat_turu { get; set; }
        public Nullable<double> pro_otv_tevkifat_tutari { get; set; }
        public Nullable<bool> pro_tevkifat_sifirlandi_fl { get; set; }
        public Nullable<double> pro_miktar2 { get; set; }
        /// <summary>
        /// Like the other members this starts as null; adding a column needs only another
        /// auto-property, since nothing in the class enumerates its members.
        /// </summary>
        public Nullable<double> pro_avans_tutari { get; set; }
    }
}
