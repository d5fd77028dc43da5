/*
 * Data holder: ryn_kod text may be null, ryn_Guid cannot.
 */
namespace GarmeLor.Models
{
    public class STOK_REYONLARI
    {
        public string? ryn_kod { get; set; }
        public Guid ryn_Guid { get; set; }
    }
}
