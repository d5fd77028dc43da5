/*
 * Data holder pairing an int ID with a non-nullable Guid, MBTGUID.
 */
namespace GarmeLor.Models
{
    public class MBTURETIM_DETAY
    {
        public int ID { get; set; }
        public Guid MBTGUID { get; set; }
    }
}
