/*
 * Data holder with a single int ID property and nothing else.
 */
namespace GarmeLor.Models
{
    public class MBTADRESYERLESIM
    {
        public int ID { get; set; }
    }
}
