/*
 * Data holder with one nullable string and no Guid or ID.
 */
namespace GarmeLor.Models
{
    public class SIPARISLER_OZET
    {
        public string? so_Kodu { get; set; }
    }
}
