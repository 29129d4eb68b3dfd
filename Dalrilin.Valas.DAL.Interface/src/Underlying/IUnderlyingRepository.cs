using Dalrilin.DAL.Interface.Repositories;
using Dalrilin.Valas.DomainModel.Underlying;

namespace Dalrilin.Valas.DAL.Interface.Underlying
{
    /// <summary>
    /// Repository for underlying document headers; the base repository members only.
    /// </summary>
    public interface IUnderlyingRepository : IRepository<Underlyings>
    {
    }
}
