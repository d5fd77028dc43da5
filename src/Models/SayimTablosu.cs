/*
 * Request body that SaveSayim binds from JSON. The four credential and license fields drive
 * validation, the sym_ fields fill the SAYIM_SONUCLARI row, and AdresKodu, OkutulanBarkod,
 * BarkodTek, TakipNo and MiroliaTakipNoAna fill the MBTSAYIMLAR row.
 */
using System.Data.SqlClient;

namespace GarmeLor.Models
{
    public class SayimTablosu
    {
        public string? Username { get; set; }
        public string? Password { get; set; }
        public string? TerminalNo { get; set; }
        public string? TerminalLisansNumarasi { get; set; }
        public int ID { get; set; }
        /// <summary>
        /// SaveSayim writes the literal 28 for this column instead of this value.
        /// </summary>
        public int sym_fileid { get; set; }
        public string MiroliaTakipNoAna { get; set; }
        public string TakipNo { get; set; }
        public string AdresKodu { get; set; }
        public string OkutulanBarkod { get; set; }
        public string BarkodTek { get; set; }
        public string sym_Guid { get; set; }
        public string sym_tarihi { get; set; }
        public int sym_depono { get; set; }
        public int sym_evrakno { get; set; }
        /// <summary>
        /// SaveSayim replaces this with one more than the highest existing line number for the same
        /// date, depot and document number.
        /// </summary>
        public int sym_satirno { get; set; }
        public string sym_Stokkodu { get; set; }
        public string sym_StokAdi { get; set; }
        public double sym_miktar1 { get; set; }
        public double sym_miktar2 { get; set; }
        public double sym_miktar3 { get; set; }
        public double sym_miktar4 { get; set; }
        public double sym_miktar5 { get; set; }
        public int sym_birimpntr { get; set; }
        public string sym_barkod { get; set; }
        public int sym_renkno { get; set; }
        public int sym_bedenno { get; set; }
        public string sym_parti_kodu { get; set; }
        public int sym_lot_no { get; set; }
        public string sym_serino { get; set; }
    }
}
