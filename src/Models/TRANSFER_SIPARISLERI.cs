namespace GarmeLor.Models
{
    /// <summary>
    /// One transfer order line; its controller builds its INSERT and UPDATE from these properties.
    /// </summary>
    public class TRANSFER_SIPARISLERI
    {
        public Guid transsip_Guid { get; set; }
        public DateTime? transsip_create_date { get; set; }
        public DateTime? transsip_lastup_date { get; set; }
        public string? transsip_evrakno_seri { get; set; }
        public Int32? transsip_evrakno_sira { get; set; }
        public string? transsip_talepcarikodu { get; set; }
    }
}
