using Dalrilin.DAL.Interface.Repositories;
using Dalrilin.Valas.DomainModel.InternationalTrans;

namespace Dalrilin.Valas.DAL.Interface.InternationalTrans
{
    /// <summary>
    /// Repository for the flight routes of an international task assignment; the base repository members only.
    /// </summary>
    public interface ITaskAssignment_RouteRepository : IRepository<TaskAssignment_RutePenerbangan>
    {
    }
}
