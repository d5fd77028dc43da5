/*
 * Data holder: sat_stok_kod text may be null, sat_Guid cannot.
 */
namespace GarmeLor.Models
{
    public class SATIS_SARTLARI
    {
        public string? sat_stok_kod { get; set; }
        public Guid sat_Guid { get; set; }
    }
}
