using Dalrilin.DAL.Interface.Repositories;
using Dalrilin.Valas.DomainModel.InternationalTrans;

namespace Dalrilin.Valas.DAL.Interface.InternationalTrans
{
    /// <summary>
    /// Repository for the countries of an international task assignment; the base repository members only.
    /// </summary>
    public interface ITrx_International_TaskAssignment_CountriesRepository : IRepository<Trx_International_TaskAssignment_Countries>
    {
    }
}
