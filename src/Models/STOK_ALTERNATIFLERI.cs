/*
 * Data holder: sa_kod text may be null, sa_Guid cannot.
 */
namespace GarmeLor.Models
{
    public class STOK_ALTERNATIFLERI
    {
        public string? sa_kod { get; set; }
        public Guid sa_Guid { get; set; }
    }
}
