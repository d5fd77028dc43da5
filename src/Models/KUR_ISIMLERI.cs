/*
 * Data holder whose sole Guid property the Key attribute marks as entity key.
 */
using System.ComponentModel.DataAnnotations;

namespace GarmeLor.Models
{
    public class KUR_ISIMLERI
    {
        [Key]
        public Guid Kur_Guid { get; set; }
    }
}
