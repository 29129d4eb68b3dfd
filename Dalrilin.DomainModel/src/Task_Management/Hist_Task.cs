using System.ComponentModel.DataAnnotations.Schema;

namespace Dalrilin.DomainModel.Task_Management
{
    /// <summary>
    /// History of tasks (HistTaskReposistory adds no queries).
    /// </summary>
    public class Hist_Task : BaseEntity
    {
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public long Id { get; set; }
    }
}
