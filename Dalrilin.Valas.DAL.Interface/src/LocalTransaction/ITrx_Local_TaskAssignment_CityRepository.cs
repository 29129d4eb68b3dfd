using Dalrilin.DAL.Interface.Repositories;
using Dalrilin.Valas.DomainModel.LocalTransaction;

namespace Dalrilin.Valas.DAL.Interface.LocalTransaction
{
    /// <summary>
    /// Repository for the cities of a local task assignment; the base repository members only.
    /// </summary>
    public interface ITrx_Local_TaskAssignment_CityRepository : IRepository<Trx_Local_TaskAssignment_City>
    {
    }
}
