/*
 * Plain data class with no behavior, describing one sth_-prefixed line along with the user,
 * terminal and license fields the other request models also carry. Its shape covers document
 * series and sequence, stock and account codes, quantities, six discount fields and tax values,
 * entry and exit depot numbers, currency, batch and lot. It also holds address, size, parcel,
 * barcode and ramp fields. Dates are held as strings, and every numeric amount is a double.
 */
using System.Data.SqlClient;

namespace GarmeLor.Models
{
    public class StokHar
    {
        public string Username { get; set; }
        public string Password { get; set; }

        public string TerminalNo { get; set; }

        public string TerminalLisansNumarasi { get; set; }

        /// <summary>
        /// kullaniciAdi and sifre sit alongside Username and Password. The class itself sets no
        /// rule for which pair a caller must fill.
        /// </summary>
        public string kullaniciAdi { get; set; }
        public string sifre { get; set; }
        public string sth_evrakno_seri { get; set; }
        public int sth_evrakno_sira { get; set; }
        public string sth_tarih { get; set; }
        public string sth_belgeno { get; set; }
        public int sth_satirno { get; set; }
        public string sth_belge_tarih { get; set; }
        public string sth_plasiyer_kodu { get; set; }
        public string sth_cari_kodu { get; set; }
        public string sth_stok_kod { get; set; }
        public double sth_b_fiyat { get; set; }
        public double sth_miktar { get; set; }
        public int sth_birim_pntr { get; set; }
        public double sth_tutar { get; set; }
        /// <summary>
        /// Six separate discount fields, sth_iskonto1 to sth_iskonto6, are carried as independent
        /// doubles. Nothing in the class relates them to sth_tutar.
        /// </summary>
        public double sth_iskonto1 { get; set; }
        public double sth_iskonto2 { get; set; }
        public double sth_iskonto3 { get; set; }
        public double sth_iskonto4 { get; set; }
        public double sth_iskonto5 { get; set; }
        public double sth_iskonto6 { get; set; }
        public double sth_vergi_pntr { get; set; }
        public double sth_vergi { get; set; }
        public string sth_aciklama { get; set; }
        public string sth_aciklama2 { get; set; }
        public int sth_giris_depo_no { get; set; }
        public int sth_cikis_depo_no { get; set; }
        public string sth_doviz_kodu { get; set; }
        public int sth_stok_doviz_cinsi { get; set; }
        public string sth_stok_sormerk { get; set; }
        public int sth_adres_no { get; set; }
        /// <summary>
        /// sip_Guid and ssip_Guid are strings, not Guid, so JSON binding accepts any text for them.
        /// </summary>
        public string sip_Guid { get; set; }
        public string ssip_Guid { get; set; }
        public string sth_parti_kodu { get; set; }
        public int sth_lot_no { get; set; }
        public int sth_disticaret_turu { get; set; }
        public string ChHar_SeriNo { get; set; }
        public string MiroliaTakipNoAna { get; set; }
        public string MiroliaTakipNoDetay { get; set; }
        public int sth_tip { get; set; }
        public int sth_cins { get; set; }
        public int sth_evraktip { get; set; }
        public int sth_normal_iade { get; set; }
        public int sth_fileid { get; set; }
        public int sth_nakliyedeposu { get; set; }
        public int sth_nakliyedurumu { get; set; }
        public string sth_exim_kodu { get; set; }
        public string BedenKodu { get; set; }
        public string BedenNumarasi { get; set; }
        public double BedenMiktar { get; set; }
        public string EvrakTipi { get; set; }
        public string GirisCikisTipi { get; set; }
        public string NormalIade { get; set; }
        public string ProjeKodu { get; set; }
        public string AdresKodu { get; set; }
        public string HedefAdresKodu { get; set; }
        public int KoliNo { get; set; }
        public string KoliAdi { get; set; }
        public string OkutulanBarkod { get; set; }
        /// <summary>
        /// BarkodTek is an int here but a string in SayimTablosu, so the same JSON field name
        /// expects a number in one model and text in the other.
        /// </summary>
        public int BarkodTek { get; set; }
        public string RampaKodu { get; set; }
    }
}
