using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Dalrilin.DomainModel
{
    /// <summary>
    /// Audit columns every entity carries: who created and last updated the row, and when.
    /// </summary>
    public class BaseEntity
    {
        [Column("USR_CRT")]
        [StringLength(50)]
        public string UsrCrt { get; set; }

        [Column("DTM_CRT")]
        public DateTime DtmCrt { get; set; }

        [Column("USR_UPD")]
        [StringLength(50)]
        public string UsrUpd { get; set; }

        [Column("DTM_UPD")]
        public DateTime DtmUpd { get; set; }
    }
}
