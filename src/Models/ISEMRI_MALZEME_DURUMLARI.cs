/*
 * A plain container of ish_-prefixed values with no logic. After the common header block come
 * groups of Double? figures: sevk, iade, tuket, uret and uretiade each have one miktar field and
 * three numbered value fields from 0 to 2. The two maliyet figures come last, and no code computes
 * any field from another.
 */
using System.ComponentModel.DataAnnotations.Schema;

namespace GarmeLor.Models
{
    public class ISEMRI_MALZEME_DURUMLARI
    {
        /// <summary>
        /// This is the only non-nullable member, and a new instance holds the default Guid until
        /// one is assigned.
        /// </summary>
        public Guid ish_Guid { get; set; }
        public Int16? ish_DBCno { get; set; }
        public Int32? ish_SpecRecNo { get; set; }
        public Boolean? ish_iptal { get; set; }
        public Int16? ish_fileid { get; set; }
        public Boolean? ish_hidden { get; set; }
        public Boolean? ish_kilitli { get; set; }
        public Boolean? ish_degisti { get; set; }
        public Int32? ish_checksum { get; set; }
        public Int16? ish_create_user { get; set; }
        public DateTime? ish_create_date { get; set; }
        public Int16? ish_lastup_user { get; set; }
        public DateTime? ish_lastup_date { get; set; }
        /// <summary>
        /// These three are named ozelkod rather than special as in the other classes, so code that
        /// copies the common block by name has to map them.
        /// </summary>
        public string? ish_ozelkod1 { get; set; }
        public string? ish_ozelkod2 { get; set; }
        public string? ish_ozelkod3 { get; set; }
        public Int16? ish_MainProgramNo { get; set; }
        public string? ish_VersionNo { get; set; }
        public string? ish_MenuNo { get; set; }
        public string? ish_MikroSpecial1 { get; set; }
        public string? ish_MikroSpecial2 { get; set; }
        public string? ish_MikroSpecial3 { get; set; }
        public Byte? ish_ExternalProgramType { get; set; }
        public string? ish_ExternalProgramId { get; set; }
        public Int64? ish_Hash { get; set; }
        public Byte? ish_stok_hizm_gider { get; set; }
        public string? ish_stokhizm_gid_kod { get; set; }
        public string? ish_isemri { get; set; }
        public string? ish_fasoncu { get; set; }
        /// <summary>
        /// Double arithmetic is binary: 0.1 plus 0.2 yields 0.30000000000000004, so compare totals
        /// built from these fields with a tolerance.
        /// </summary>
        public Double? ish_sevk_miktar { get; set; }
        public Double? ish_sevk_deger0 { get; set; }
        public Double? ish_sevk_deger1 { get; set; }
        public Double? ish_sevk_deger2 { get; set; }
        public Double? ish_iade_miktar { get; set; }
        public Double? ish_iade_deger0 { get; set; }
        public Double? ish_iade_deger1 { get; set; }
        public Double? ish_iade_deger2 { get; set; }
        public Double? ish_tuket_miktar { get; set; }
        public Double? ish_tuket_deger0 { get; set; }
        public Double? ish_tuket_deger1 { get; set; }
        public Double? ish_tuket_deger2 { get; set; }
        public Double? ish_uret_miktar { get; set; }
        public Double? ish_uret_deger0 { get; set; }
        public Double? ish_uret_deger1 { get; set; }
        public Double? ish_uret_deger2 { get; set; }
        /// <summary>
        /// The uretiade group shortens deger to deg (ish_uretiade_deg0 to deg2) while the other
        /// groups spell it out, so mapping the groups by name must allow for this.
        /// </summary>
        public Double? ish_uretiade_miktar { get; set; }
        public Double? ish_uretiade_deg0 { get; set; }
        public Double? ish_uretiade_deg1 { get; set; }
        public Double? ish_uretiade_deg2 { get; set; }
        public Double? ish_plan_sevkmiktar { get; set; }
        public Double? ish_planuretim { get; set; }
        /// <summary>
        /// Each maliyet figure comes in _Ana, _Alt and _Orj variants, which are stored separately,
        /// and nothing derives one from another.
        /// </summary>
        public Double? ish_GenelUretimMaliyeti_Ana { get; set; }
        public Double? ish_GenelUretimMaliyeti_Alt { get; set; }
        public Double? ish_GenelUretimMaliyeti_Orj { get; set; }
        public Double? ish_DirektIscilikMaliyeti_Ana { get; set; }
        public Double? ish_DirektIscilikMaliyeti_Alt { get; set; }
        public Double? ish_DirektIscilikMaliyeti_Orj { get; set; }
    }
}
