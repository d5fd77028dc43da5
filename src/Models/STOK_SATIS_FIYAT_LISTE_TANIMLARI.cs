/*
 * Data holder with one non-nullable Guid property and no other members.
 */
namespace GarmeLor.Models
{
    public class STOK_SATIS_FIYAT_LISTE_TANIMLARI
    {
        public Guid sfl_Guid { get; set; }
    }
}
