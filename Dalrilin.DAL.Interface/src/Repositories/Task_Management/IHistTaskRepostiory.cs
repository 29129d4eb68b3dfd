/*
 * Generic repository over Hist_Task rows, with no members of its own.
 */
using Dalrilin.DomainModel.Task_Management;

namespace Dalrilin.DAL.Interface.Repositories.Task_Management
{
    public interface IHistTaskRepostiory : IRepository<Hist_Task>
    {
    }
}
