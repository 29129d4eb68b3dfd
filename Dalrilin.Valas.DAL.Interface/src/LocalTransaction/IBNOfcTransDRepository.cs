using Dalrilin.DAL.Interface.Repositories;
using Dalrilin.Valas.DomainModel.LocalTransaction;

namespace Dalrilin.Valas.DAL.Interface.LocalTransaction
{
    /// <summary>
    /// Repository for office bank-note buy/sell detail lines; the base repository members only.
    /// </summary>
    public interface IBNOfcTransDRepository : IRepository<TrxBN_OfficeD>
    {
    }
}
