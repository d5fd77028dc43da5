/*
 * Holds one record of upper-case nullable columns without the prefix used by the other models;
 * Sanitize fills every null with an empty string, 0, 0.0 or 1899-01-01 according to the property
 * type.
 */
using System;
using System.Text.Json;
using System.ComponentModel.DataAnnotations;

namespace GarmeLor.Models
{
    /// <summary>
    /// No property here ends in "_fileid", so sanitizing only fills nulls and stamps nothing. The
    /// table number is still looked up under "ZZZ_MBTETIKETLERIMIZ", because the name does not
    /// start with "MIROLIA".
    /// </summary>
    public class ZZZ_MBTETIKETLERIMIZ
    {
        /// <summary>
        /// A null ID becomes 0 after sanitizing, like every other int? here, so 0 and a missing
        /// value can no longer be told apart.
        /// </summary>
        public int? ID { get; set; }
        public string EVRAKSERI { get; set; }
        public int? EVRAKSIRA { get; set; }
        public string STOKKODU { get; set; }
        public string STOKADI { get; set; }
        public string STOKYABANCIISMI { get; set; }
        public string STOKKISAISMI { get; set; }
        public string ISEMRINO { get; set; }
        public string PARTIKODU { get; set; }
        public int? LOTNO { get; set; }
        public string MARKAKODU { get; set; }
        /// <summary>
        /// double? columns such as this, MIKTAR and ORJINALMIKTAR become 0.0 when null.
        /// </summary>
        public double? KUTUMIKTARI { get; set; }
        public string OZELKOD3 { get; set; }
        public string OZELKOD4 { get; set; }
        public string OZELKOD5 { get; set; }
        public string OZELKOD6 { get; set; }
        public string OZELKOD7 { get; set; }
        public string OZELKOD8 { get; set; }
        public string OZELKOD9 { get; set; }
        public string OZELKOD10 { get; set; }
        public string MUSTERIKODU { get; set; }
        public string UNVAN { get; set; }
        public string DEPOKODU { get; set; }
        /// <summary>
        /// None of TARIH, KAYITZAMANI or GUNCELLEMEZAMANI ends in "_lastup_date", so a null in any
        /// of them becomes 1899-01-01, never DateTime.Now.
        /// </summary>
        public DateTime? TARIH { get; set; }
        public DateTime? KAYITZAMANI { get; set; }
        public DateTime? GUNCELLEMEZAMANI { get; set; }
        public string KULLANICIKODU { get; set; }
        public string MAKINAADI { get; set; }
        public double? MIKTAR { get; set; }
        public int? YAZDIRILDIMI { get; set; }
        public int? YAZDIRMASAYISI { get; set; }
        public int? USERID { get; set; }
        /// <summary>
        /// The mixed-case name does not affect Sanitize, which compares names only against
        /// lower-cased suffixes.
        /// </summary>
        public string aMBALAJSEKLI { get; set; }
        public string BARKOD { get; set; }
        public int? BARKODTEK { get; set; }
        public int? PALETNO { get; set; }
        public double? ORJINALMIKTAR { get; set; }
    }
}
