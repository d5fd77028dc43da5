/*
 * Carries one record's is_-prefixed values as public nullable properties, with no methods or
 * validation. After the common header block come codes and names, flags, start and planned dates,
 * string code fields numbered _1 to _5, order reference parts and link fields. Nothing enforces
 * any relation between properties, such as date order or that a link field matches another record.
 */
using System.ComponentModel.DataAnnotations.Schema;

namespace GarmeLor.Models
{
    public class ISEMIRLERI
    {
        /// <summary>
        /// This is the only non-nullable member, so it always holds a Guid, the default one if it
        /// is never assigned.
        /// </summary>
        public Guid is_Guid { get; set; }
        public Int16? is_DBCno { get; set; }
        public Int32? is_SpecRecNo { get; set; }
        public Boolean? is_iptal { get; set; }
        public Int16? is_fileid { get; set; }
        public Boolean? is_hidden { get; set; }
        public Boolean? is_kilitli { get; set; }
        public Boolean? is_degisti { get; set; }
        public Int32? is_checksum { get; set; }
        public Int16? is_create_user { get; set; }
        public DateTime? is_create_date { get; set; }
        public Int16? is_lastup_user { get; set; }
        public DateTime? is_lastup_date { get; set; }
        public string? is_special1 { get; set; }
        public string? is_special2 { get; set; }
        public string? is_special3 { get; set; }
        public Int16? is_MainProgramNo { get; set; }
        public string? is_VersionNo { get; set; }
        public string? is_MenuNo { get; set; }
        public string? is_MikroSpecial1 { get; set; }
        public string? is_MikroSpecial2 { get; set; }
        public string? is_MikroSpecial3 { get; set; }
        public Byte? is_ExternalProgramType { get; set; }
        public string? is_ExternalProgramId { get; set; }
        public Int64? is_Hash { get; set; }
        public Int32? is_firmano { get; set; }
        public Int32? is_subeno { get; set; }
        public string? is_Kod { get; set; }
        public string? is_Ismi { get; set; }
        /// <summary>
        /// is_Fason_Fl and is_Onayli_fl are Boolean?, so null is a third state, separate from
        /// false.
        /// </summary>
        public Boolean? is_Fason_Fl { get; set; }
        public Byte? is_IsemriTipi { get; set; }
        public DateTime? is_BaslangicTarihi { get; set; }
        public DateTime? is_KapanisTarihi { get; set; }
        public string? is_StokBirikMuhKod { get; set; }
        public string? is_HizmetBirikMuhKod { get; set; }
        public string? is_StokYansitMuhKod { get; set; }
        /// <summary>
        /// Some names here end in Ko rather than Kod, such as is_HizmetYansitMuhKo and
        /// is_MakineMalYanMuhKo, and they must be used exactly as written wherever they are
        /// referenced.
        /// </summary>
        public string? is_HizmetYansitMuhKo { get; set; }
        public string? is_yarimamul_birikim_muhkodu { get; set; }
        public string? is_yarimamul_yansitma_muhkodu { get; set; }
        public string? is_GenMalYanMuhKod_1 { get; set; }
        public string? is_GenMalYanMuhKod_2 { get; set; }
        public string? is_GenMalYanMuhKod_3 { get; set; }
        public string? is_GenMalYanMuhKod_4 { get; set; }
        public string? is_GenMalYanMuhKod_5 { get; set; }
        public string? is_MakineMalYanMuhKo { get; set; }
        public string? is_ElemanMalYanMuhKo { get; set; }
        public string? is_YariMamulMuhKod { get; set; }
        /// <summary>
        /// The order reference is held in three independent fields, is_SiparisNo_Seri (string),
        /// is_SiparisNo_Sira (Int32) and is_SipSatirno, and nothing keeps them set together.
        /// </summary>
        public string? is_SiparisNo_Seri { get; set; }
        public Int32? is_SiparisNo_Sira { get; set; }
        public Int32? is_SipSatirno { get; set; }
        public string? is_SipSafha { get; set; }
        /// <summary>
        /// is_SipBatchId is Int16, with a range of -32768 to 32767.
        /// </summary>
        public Int16? is_SipBatchId { get; set; }
        public Byte? is_EmriDurumu { get; set; }
        public DateTime? is_Emri_AktiflesmeTarihi { get; set; }
        /// <summary>
        /// No rule keeps is_Emri_PlanBitisTarihi after is_Emri_PlanBaslamaTarihi, or
        /// is_KapanisTarihi after is_BaslangicTarihi.
        /// </summary>
        public DateTime? is_Emri_PlanBaslamaTarihi { get; set; }
        public DateTime? is_Emri_PlanBitisTarihi { get; set; }
        public string? is_GenUrtMalYanMuhKod_1 { get; set; }
        public string? is_GenUrtMalYanMuhKod_2 { get; set; }
        public string? is_GenUrtMalYanMuhKod_3 { get; set; }
        public string? is_GenUrtMalYanMuhKod_4 { get; set; }
        public string? is_GenUrtMalYanMuhKod_5 { get; set; }
        public string? is_Muhgrup_kodu { get; set; }
        /// <summary>
        /// is_BagliOlduguIsemri is a string and is_Baglanti_uid is a Guid?, and neither is checked
        /// against the other or against is_BaglantiTipi.
        /// </summary>
        public string? is_BagliOlduguIsemri { get; set; }
        public Byte? is_BaglantiTipi { get; set; }
        public Guid? is_Baglanti_uid { get; set; }
        public Int16? is_OnaylayanKulNo { get; set; }
        public Boolean? is_Onayli_fl { get; set; }
        public Byte? is_Onceligi { get; set; }
        public string? is_SorumlulukMerkezi { get; set; }
        public string? is_ProjeKodu { get; set; }
        public string? is_Aciklama { get; set; }
        public DateTime? is_KaynakPlanlamaTerminTarihi { get; set; }
        public string? is_TipKodu { get; set; }
        public string? is_StatuKodu { get; set; }
    }
}
