/*
 * Maps rows of table TRX_LOCAL_STEP for Entity Framework. Each row records one activity step of a
 * local transaction header: a database-generated id, the header id it belongs to, an activity
 * code, three optional timestamps, and the username, role and office that opened it.
 */
using Dalrilin.DomainModel;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity;


namespace Dalrilin.Valas.DomainModel.LocalTransaction
{
    [Table("TRX_LOCAL_STEP")]
    public class TrxLocalStep : BaseEntity
    {
        /// <summary>
        /// Identity column: the database assigns the value on insert, so a value set before
        /// SaveChanges is not stored.
        /// </summary>
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        [Column("TRX_LOCAL_STEP_ID")]
        public long TrxLocalStepId { get; set; }

        [Column("TRX_LOCAL_H_ID")]
        public long TrxLocalHId { get; set; }

        [Column("TRX_ACTVITY_CODE")]
        [StringLength(20)]
        public string TrxActivityCode { get; set; }

        [Column("START_DTM")]
        public Nullable<DateTime> StartDtm { get; set; }
        
        [Column("OPEN_DTM")]
        public Nullable<DateTime> OpenDtm { get; set; }

        [Column("CLOSE_DTM")]
        public Nullable<DateTime> CloseDtm { get; set; }

        /// <summary>
        /// Maps to OPEN_BY_USERNAME even though the property is named just Username.
        /// </summary>
        [Column("OPEN_BY_USERNAME")]
        [StringLength(20)]
        public string Username { get; set; }

        [Column("ROLE_CODE")]
        [StringLength(20)]
        public string RoleCode { get; set; }

        [Column("OFFICE_CODE")]
        [StringLength(10)]
        public string OfficeCode { get; set; }

        [Column("NOTE")]
        [StringLength(4000)]
        public string Note { get; set; }

        public virtual TrxLocalH TrxLocalH { get; set; }

    }
}
