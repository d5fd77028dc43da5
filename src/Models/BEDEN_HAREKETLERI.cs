/*
 * Data holder with one non-nullable Guid property and no other members.
 */
namespace GarmeLor.Models
{
    public class BEDEN_HAREKETLERI
    {
        public Guid BdnHar_Guid { get; set; }
    }
}
