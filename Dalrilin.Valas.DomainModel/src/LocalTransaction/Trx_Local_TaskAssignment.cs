/*
 * Maps a task assignment header for Entity Framework, with a unique number, three dates, carrier
 * and requester ids, and collections of detail and city rows. It has no Table attribute, so the
 * table name comes from the context's naming conventions.
 */
using Dalrilin.DomainModel;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Dalrilin.Valas.DomainModel.LocalTransaction
{
    public class Trx_Local_TaskAssignment : BaseEntity
    {
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public long Id { get; set; }

        /// <summary>
        /// Required and limited to 30 characters, with a unique index. Saving a second assignment
        /// with the same number therefore fails in the database.
        /// </summary>
        [Required]
        [MaxLength(30)]
        [Index(IsUnique = true)]
        public string TaskAssignment_Number { get; set; }

        [Required]
        public DateTime Tgl_TaskAssignment { get; set; }

        [Required]
        public DateTime Tgl_Berangkat { get; set; }

        [Required]
        public DateTime Tgl_Kembali { get; set; }

        [Required]
        public long Carrier_Id { get; set; }

        [Required]
        public long ReqBy_UserId { get; set; }

        [Required]
        public long ReqBy_RoleId { get; set; }

        [Required]
        public long ReqBy_OfficeId { get; set; }

        public string Note { get; set; }

        /// <summary>
        /// Virtual collections that Entity Framework can lazy-load; the detail and city classes
        /// point back through their TrxLocalTaskAssignment navigations.
        /// </summary>
        public virtual ICollection<Trx_Local_TaskAssignment_D> TrxLocalTaskAssignmentDs { get; set; }
        public virtual ICollection<Trx_Local_TaskAssignment_City> TrxLocalTaskAssignmentCities { get; set; }
    }
}
