/*
 * Unit of work that callers finish with Commit or Rollback.
 */
namespace Dalrilin.DAL.Interface.UnitOfWork
{
    public interface IUnitOfWork
    {
        void Commit();

        void Rollback();
    }
}
