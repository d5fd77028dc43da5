/*
 * Request body pairing the usual four credential and license fields with stock lookup keys (code,
 * name, barcode, batch, lot). Only StokKodu and Barkod are annotated as nullable.
 */
using System.Data.SqlClient;

namespace GarmeLor.Models
{
    public class StokRequest
    {
        public string Username { get; set; }
        public string Password { get; set; }
        public string TerminalNo { get; set; }
        public string TerminalLisansNumarasi { get; set; }
        public int ID { get; set; }
        public string? StokKodu { get; set; }
        public string StokAdi { get; set; }
        public string? Barkod { get; set; }
        public string PartiKodu { get; set; }
        public int DetayTakip { get; set; }
        public int LotNo { get; set; }
    }
}
