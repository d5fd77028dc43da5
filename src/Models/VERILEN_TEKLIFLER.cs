/*
 * Data holder: tkl_stok_kod text may be null, tkl_Guid cannot.
 */
namespace GarmeLor.Models
{
    public class VERILEN_TEKLIFLER
    {
        public string? tkl_stok_kod { get; set; }
        public Guid tkl_Guid { get; set; }
    }
}
