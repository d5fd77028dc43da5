/*
 * Data holder: sth_stok_kod text may be null, sth_Guid cannot.
 */
namespace GarmeLor.Models
{
    public class STOK_HAREKETLERI
    {
        public string? sth_stok_kod { get; set; }
        public Guid sth_Guid { get; set; }
    }
}
