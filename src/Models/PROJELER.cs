/*
 * Declares a mutable data class of public auto-properties with no methods or declared constructor;
 * pro_Guid is the only non-nullable property, and the leading block from pro_DBCno through
 * pro_Hash follows the shared suffixes of the other model classes.
 */
using System;

namespace GarmeLor.Models
{
    public class PROJELER
    {
        public System.Guid pro_Guid { get; set; }
        public Nullable<short> pro_DBCno { get; set; }
        /// <summary>
        /// Spelled pro_SpecRECno here but pro_SpecRecNo in PROFORMA_SIPARISLER; C# names are
        /// case-sensitive, so code written against one class does not compile against the other
        /// with the same spelling.
        /// </summary>
        public Nullable<int> pro_SpecRECno { get; set; }
        public Nullable<bool> pro_iptal { get; set; }
        public Nullable<short> pro_fileid { get; set; }
        public Nullable<bool> pro_hidden { get; set; }
        public Nullable<bool> pro_kilitli { get; set; }
        public Nullable<bool> pro_degisti { get; set; }
        public Nullable<int> pro_checksum { get; set; }
        public Nullable<short> pro_create_user { get; set; }
        public Nullable<System.DateTime> pro_create_date { get; set; }
        public Nullable<short> pro_lastup_user { get; set; }
        public Nullable<System.DateTime> pro_lastup_date { get; set; }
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
        public Nullable<long> pro_Hash { get; set; }
        public string? pro_kodu { get; set; }
        public string? pro_adi { get; set; }
        public string? pro_musterikodu { get; set; }
        public string? pro_sormerkodu { get; set; }
        public string? pro_bolgekodu { get; set; }
        public string? pro_sektorkodu { get; set; }
        public string? pro_grupkodu { get; set; }
        public string? pro_muh_kod_artikeli { get; set; }
        public Nullable<byte> pro_durumu { get; set; }
        public string? pro_aciklama { get; set; }
        public string? pro_ana_projekodu { get; set; }
        /// <summary>
        /// This int? is stored separately from the four DateTime? properties that follow; the class
        /// derives none of them from the others and checks no order between the dates.
        /// </summary>
        public Nullable<int> pro_planlanan_sure { get; set; }
        public Nullable<System.DateTime> pro_planlanan_bastarih { get; set; }
        public Nullable<System.DateTime> pro_planlanan_bittarih { get; set; }
        public Nullable<System.DateTime> pro_gerceklesen_bastarih { get; set; }
        public Nullable<System.DateTime> pro_gerceklesen_bittarih { get; set; }
        public string? pro_baslangic_gecikmesebep { get; set; }
        public string? pro_bitis_gecikmesebep { get; set; }
        /// <summary>
        /// double? properties accept any double, including negative values and NaN, since no setter
        /// validates input.
        /// </summary>
        public Nullable<double> pro_performans_orani { get; set; }
        /// <summary>
        /// The two groups starting here each pair two byte? properties with a double? value; they
        /// are plain separate properties with no shared type.
        /// </summary>
        public Nullable<byte> pro_teminat_sekli { get; set; }
        public Nullable<byte> pro_teminat_doviz_cinsi { get; set; }
        public Nullable<double> pro_teminat { get; set; }
        public Nullable<byte> pro_isavansi_sekli { get; set; }
        public Nullable<byte> pro_isavansi_doviz_cinsi { get; set; }
        public Nullable<double> pro_isavansi { get; set; }
    }
}
