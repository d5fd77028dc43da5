/*
 * Data holder: pak_kod text may be null, pak_Guid cannot.
 */
namespace GarmeLor.Models
{
    public class STOK_PAKET_TANIMLARI
    {
        public string? pak_kod { get; set; }
        public Guid pak_Guid { get; set; }
    }
}
