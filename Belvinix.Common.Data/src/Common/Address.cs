/*
 * Postal address entity whose data annotations set column lengths and required fields; Street1,
 * Zip, City and Country must be present.
 */
using System.ComponentModel.DataAnnotations;

namespace Belvinix.Common.Data.Common
{
    public class Address
    {
        public int Id { get; set; }
        [StringLength(40)]
        public string Additive { get; set; }
        [StringLength(20)]
        public string PoBox { get; set; }
        [Required]
        [StringLength(40)]
        public string Street1 { get; set; }
        [StringLength(40)]
        public string Street2 { get; set; }
        [StringLength(12)]
        [Required]
        public string Zip { get; set; }
        [Required]
        [StringLength(40)]
        public string City { get; set; }
        /// <summary>
        /// Country must be exactly two characters long, since the minimum and maximum length are
        /// both 2.
        /// </summary>
        [Required]
        [StringLength(2, MinimumLength = 2)]
        public string Country { get; set; }
    }
}
