/*
 * Data holder: dem_kod text may be null, dem_Guid cannot.
 */
namespace GarmeLor.Models
{
    public class DEMIRBASLAR
    {
        public string? dem_kod { get; set; }
        public Guid dem_Guid { get; set; }
    }
}
