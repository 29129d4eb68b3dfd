/*
 * Hands out units of work that all wrap the same context, so a Rollback through one disposes it
 * for every other.
 */
using Dalrilin.DAL.Interface.UnitOfWork;

namespace Dalrilin.DAL.UnitOfWork
{
    public class EFUnitOfWorkFactory : IUnitOfWorkFactory
    {
        private readonly IDbContext _context;

        public EFUnitOfWorkFactory(IDbContext context)
        {
            _context = context;
        }

        public IUnitOfWork Create()
        {
            return new EFUnitOfWork(_context);
        }
    }
}
