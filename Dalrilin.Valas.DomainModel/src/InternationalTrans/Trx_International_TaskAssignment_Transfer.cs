/*
 * Standalone Entity Framework row linking a source and a target task assignment and carrier by
 * plain ids, for one country and currency quantity, with open and close user ids, dates and an
 * integer Status.
 */
using Dalrilin.DomainModel;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Dalrilin.Valas.DomainModel.InternationalTrans
{
    public class Trx_International_TaskAssignment_Transfer : BaseEntity
    {
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public long Id { get; set; }
        [StringLength(30)]
        [Index(IsUnique = true)]
        [Required]
        public string TransferNo { get; set; }
        /// <summary>
        /// Plain ids with no navigation properties, so Entity Framework creates no foreign keys for
        /// them and no referential check applies.
        /// </summary>
        public long Trx_TaskAssignment_Id_From { get; set; }
        public long Trx_TaskAssignment_Id_To { get; set; }
        public long CarrierId_From { get; set; }
        public long CarrierId_To { get; set; }
        public long CountryId { get; set; }
        [MaxLength(30)]
        public string Curr_Code { get; set; }
        public decimal QTY { get; set; }
        [MaxLength(500)]
        public string Note { get; set; }
        public long OpenBy { get; set; }
        public DateTime? OpenDate { get; set; }
        public long CloseBy { get; set; }
        public DateTime? CloseDate { get; set; }
        public int Status { get; set; }
    }
}
