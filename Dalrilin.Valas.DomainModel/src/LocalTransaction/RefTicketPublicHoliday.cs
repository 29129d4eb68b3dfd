/*
 * An entity mapped to REF_TICKET_PUBLIC_HOLIDAY that holds a nullable date and a name for each
 * row. Its key is declared with Key because TrxLocalHId does not follow the Id naming convention.
 */
using Dalrilin.DomainModel;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Dalrilin.Valas.DomainModel.LocalTransaction
{
    [Table("REF_TICKET_PUBLIC_HOLIDAY")]
    public class RefTicketPublicHoliday : BaseEntity
    {
        /// <summary>
        /// ID table
        /// </summary>
        [Key]
        [Column("ID")]
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public long TrxLocalHId { get; set; }

        /// <summary>
        /// TransportType holds the DATE column and is nullable, so a row can have a name and no
        /// date.
        /// </summary>
        [Column("DATE")]
        public DateTime? TransportType { get; set; }

        [StringLength(150)]
        [Column("NAME")]
        public string Name { get; set; }

    }
}
