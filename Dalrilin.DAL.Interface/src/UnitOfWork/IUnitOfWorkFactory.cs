/*
 * Hands out IUnitOfWork instances through Create, which callers then commit or roll back.
 */
namespace Dalrilin.DAL.Interface.UnitOfWork
{
    public interface IUnitOfWorkFactory
    {
        IUnitOfWork Create();
    }
}
