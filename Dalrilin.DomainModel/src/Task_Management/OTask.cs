using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Dalrilin.DomainModel.Task_Management
{
    /// <summary>
    /// A workflow task of a transaction, waiting for a role at an office. Task_Status: 1 new,
    /// 2 open (taken by Taken_Id), 3 closed, 4 cancel.
    /// </summary>
    public class OTask : BaseEntity
    {
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public long Id { get; set; }

        [MaxLength(50)]
        public string Trx_Code { get; set; }

        public int Task_Status { get; set; }

        [MaxLength(20)]
        public string Next_Role_Code { get; set; }

        [MaxLength(20)]
        public string Next_Office_Code { get; set; }

        /// <summary>
        /// The user who took the task; null until taken.
        /// </summary>
        public long? Taken_Id { get; set; }

        /// <summary>
        /// The task this one follows; null for the first task of a transaction.
        /// </summary>
        public long? Prev_Task_Id { get; set; }
    }
}
