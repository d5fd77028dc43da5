/*
 * Plain data class whose upper-case properties mirror the columns that SayimController inserts
 * into MBTSAYIMLAR. It also adds ID and STOKADI, plus the same four credential and
 * terminal-license fields the other models carry. It contains no behavior, and SayimController
 * builds its MBTSAYIMLAR row from SayimTablosu rather than from this class.
 */
using System.Data.SqlClient;

namespace GarmeLor.Models
{
    public class AdresSayimTablosu
    {
        public string Username { get; set; }
        public string Password { get; set; }
        public string TerminalNo { get; set; }
        public string TerminalLisansNumarasi { get; set; }
        public int ID { get; set; }
        /// <summary>
        /// TERMINALNO is an int, separate from the string TerminalNo above. C# treats the two as
        /// distinct properties because names are case-sensitive.
        /// </summary>
        public int TERMINALNO { get; set; }
        public string KULLANICIADI { get; set; }
        public string EVRAKSERI { get; set; }
        public int EVRAKSIRA { get; set; }
        /// <summary>
        /// TARIH, KAYITZAMANI and GUNCELLEMEZAMANI are strings here, while the controller writes
        /// timestamps as "yyyy-MM-dd HH:mm:ss" text.
        /// </summary>
        public string TARIH { get; set; }
        public string KAYITZAMANI { get; set; }
        public string GUNCELLEMEZAMANI { get; set; }
        public int DEPONO { get; set; }
        public string STOKKODU { get; set; }
        public string STOKADI { get; set; }
        public string PARTIKODU { get; set; }
        public int LOTNO { get; set; }
        public string SERINUMARASI { get; set; }
        public double MIKTAR { get; set; }
        public int SIRANO { get; set; }
        public string BAGLISATIRID { get; set; }
        public string ADRESKODU { get; set; }
        public string OKUTULANBARKOD { get; set; }
        public string TAKIPNOANA { get; set; }
        public string TAKIPNO { get; set; }
        public string EVRAKTIPI { get; set; }
        public string GIRISCIKISTIPI { get; set; }
        public string NORMALIADE { get; set; }
        public int AKTIF { get; set; }
        public string BEDENKODU { get; set; }
        public string BEDENNUMARASI { get; set; }
        public int ONAY { get; set; }
        public string BARKODTEK { get; set; }
        public int PALETNO { get; set; }
    }
}
