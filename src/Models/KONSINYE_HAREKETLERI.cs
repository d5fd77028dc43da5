/*
 * Data holder: kon_stok_kod text may be null, kon_Guid cannot.
 */
namespace GarmeLor.Models
{
    public class KONSINYE_HAREKETLERI
    {
        public string? kon_stok_kod { get; set; }
        public Guid kon_Guid { get; set; }
    }
}
