/*
 * Data holder pairing an int ID with a non-nullable Guid, KONTROLGUID.
 */
namespace GarmeLor.Models
{
    public class MBTNAKLIYEKONTROL
    {
        public int ID { get; set; }
        public Guid KONTROLGUID { get; set; }
    }
}
