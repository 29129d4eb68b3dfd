/*
 * Extends IRepository<KuotaValas> with one lookup that returns a single KuotaValas for a long
 * RefId.
 */
using Dalrilin.DAL.Interface.Repositories;
using Dalrilin.Valas.DomainModel;
using Dalrilin.Valas.DomainModel.LocalTransaction;

namespace Dalrilin.Valas.DAL.Interface.LocalTransaction
{
    public interface IKuotaValasRepository : IRepository<KuotaValas>
    {
        KuotaValas FindByRefId(long RefId);
    }
}
