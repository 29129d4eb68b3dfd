using Dalrilin.DAL.Interface.Repositories;
using Dalrilin.Valas.DomainModel.InternationalTrans;

namespace Dalrilin.Valas.DAL.Interface.InternationalTrans
{
    /// <summary>
    /// Repository for overseas rate changes; the base repository members only.
    /// </summary>
    public interface ITrx_ChangeRate_Repository : IRepository<Trx_Overseas_ChangeRate>
    {
    }
}
