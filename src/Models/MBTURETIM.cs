/*
 * Data holder pairing an int ID with a non-nullable Guid, URETIMGUID.
 */
namespace GarmeLor.Models
{
    public class MBTURETIM
    {
        public int ID { get; set; }
        public Guid URETIMGUID { get; set; }
    }
}
