/*
 * Header entity for a BN transaction between two offices. It carries a unique TrxBN_OFC_Code, a
 * related buy id, source and target office ids with their codes, the target's name, a
 * Trans_Office_Id and Office_Trans_Type, and the requesting user. One status record and a list of
 * TrxBN_OfficeD lines are linked through virtual navigation properties.
 */
using Dalrilin.DomainModel;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Dalrilin.Valas.DomainModel.LocalTransaction
{
    public class TrxBN_Office : BaseEntity
    {
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public long Id { get; set; }

        /// <summary>
        /// Required and unique, so every header needs its own code.
        /// </summary>
        [Required(), StringLength(25)]
        [Index(IsUnique = true)]
        public string TrxBN_OFC_Code { get; set; }

        public long TrxBNRelatedBuy_Id { get; set; }

        [Required]
        public long Office_From_Id { get; set; }
        /// <summary>
        /// The office codes and name sit beside the ids with no length cap, and nothing here keeps
        /// them in step with the ids.
        /// </summary>
        public string Office_From_Code { get; set; }
        [Required]
        public long Office_To_Id { get; set; }
        public string Office_To_Code { get; set; }
        public string Office_To_Name { get; set; }
        public long Trans_Office_Id { get; set; }
        public int Office_Trans_Type { get; set; }

        public long RequestBy { get; set; }

        public virtual TrxBN_OfficeStatus TrxBN_OFCStatus { get; set; }
        public virtual IList<TrxBN_OfficeD> TrxBN_OFCD { get; set; }

        [StringLength(10)]
        public string CompanyName { get; set; }
    }
}
