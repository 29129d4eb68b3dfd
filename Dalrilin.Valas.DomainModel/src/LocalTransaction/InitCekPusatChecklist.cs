/*
 * An entity recording, for an INIT_DATE, a transaction type code and a reference transaction code
 * of up to 60 characters each, with free-text notes.
 */
using Dalrilin.DomainModel;
using System;
using System.ComponentModel.DataAnnotations.Schema;
using System.ComponentModel.DataAnnotations;

namespace Dalrilin.Valas.DomainModel.LocalTransaction
{
    public class InitCekPusatChecklist : BaseEntity
    {
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public long Id { get; set; }

        public DateTime INIT_DATE { get; set; }

        [StringLength(60)]
        public string Trans_TypeCode { get; set; }

        [StringLength(60)]
        public string RefTrans_Code { get; set; }

        /// <summary>
        /// Notes has no StringLength, so its length is not limited here.
        /// </summary>
        public string Notes { get; set; }
    }
}
