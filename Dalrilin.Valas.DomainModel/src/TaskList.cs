/*
 * An entity mapped to TASK_LIST that describes one task for a reference number. It holds the
 * TrxTypeCodePrev, TrxTypeCodeCurr and TrxTypeCodeAft codes, a form URL, start, open and close
 * times, the opening user's name, role and office, and a note of up to 4000 characters.
 */
using Dalrilin.DomainModel;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Dalrilin.Valas.DomainModel
{
    [Table("TASK_LIST")]
    public class TaskList : BaseEntity
    {
        /// <summary>
        /// TaskListId matches the class name plus Id convention, so it is the key without a Key
        /// attribute, and the database generates it on insert.
        /// </summary>
        [Column("TASK_LIST_ID")]
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public long TaskListId { get; set; }

        [Column("REF_NO")]
        [StringLength(20)]
        public string RefNo { get; set; }

        [Column("TRX_TYPE_CODE_PREV")]
        [StringLength(20)]
        public string TrxTypeCodePrev { get; set; }

        [Column("TRX_TYPE_CODE_AFT")]
        [StringLength(20)]
        public string TrxTypeCodeAft { get; set; }

        [Column("TRX_TYPE_CODE_CURR")]
        [StringLength(20)]
        public string TrxTypeCodeCurr { get; set; }

        [Column("FORM_URL")]
        [StringLength(200)]
        public string FormUrl { get; set; }

        /// <summary>
        /// StartDtm, OpenDtm and CloseDtm are each nullable, so any of them can be empty
        /// independently of the others.
        /// </summary>
        [Column("START_DTM")]
        public DateTime? StartDtm { get; set; }

        [Column("OPEN_DTM")]
        public DateTime? OpenDtm { get; set; }

        [Column("CLOSE_DTM")]
        public DateTime? CloseDtm { get; set; }

        /// <summary>
        /// The property is named Username but its column is OPEN_BY_USERNAME, so raw SQL has to use
        /// the column name.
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

    }
}
